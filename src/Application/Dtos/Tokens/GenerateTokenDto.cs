/*
 * Carries the SSOKey string that TokenService.GenerateToken sends to get a TokenDto.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tokens;

public class GenerateTokenDto
{
    public string SSOKey { get; set; } = string.Empty;
}
