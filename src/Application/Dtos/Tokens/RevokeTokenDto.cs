/*
 * Carries the Token string that TokenService.Revoke sends serialized as JSON.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tokens;

public class RevokeTokenDto
{
    public string Token { get; set; } = string.Empty;
}
