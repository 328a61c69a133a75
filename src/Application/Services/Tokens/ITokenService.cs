/*
 * Declares token operations: SSO key generation where both arguments may be omitted, token
 * generation from GenerateTokenDto, renewal from a refresh token string, a revocation check and
 * revocation.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tokens;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Tokens;

public interface ITokenService
{
    Task<ResponseDto<string>> GenerateSSOKey(GenerateSSOKeyDto? generateSSOKeyDto=null,string? token=null);

    Task<ResponseDto<TokenDto>> GenerateToken(GenerateTokenDto generateTokenDto, string? token = null);

    Task<ResponseDto<TokenDto>> GenerateRefreshToken(string refreshToken, string? token = null);

    /// <summary>
    /// Here the token is a required argument rather than an optional trailing one.
    /// </summary>
    Task<ResponseDto> CheckTokenRevoked(string token);
    Task<ResponseDto> Revoke(RevokeTokenDto revokeTokenDto, string? token = null);
}
