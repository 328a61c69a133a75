/*
 * Token pair returned by GenerateToken and GenerateRefreshToken, with an ExpireDate that is
 * DateTime.MinValue when unset.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tokens;

public class TokenDto
{
    public string AccessToken { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
    public DateTime ExpireDate { get; set; }
}
