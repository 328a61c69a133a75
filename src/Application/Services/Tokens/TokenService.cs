/*
 * Wraps the token calls of a gRPC service whose address is read from the configuration key
 * BaseURLs:SSO. Every public method follows one path: it turns its argument into a string (JSON
 * through MappingHelper, or a raw string as is), attaches an optional bearer header from
 * GetHeaders, awaits the matching unary call, and parses the reply's Message as a ResponseDto. The
 * client is built once in the constructor and shared by all calls on the instance; nothing else is
 * kept between calls, so they can be made in any order.
 */
using Pelrovio.VALTAZA.SSO;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tokens;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.Library.Application.Heplers;
using Grpc.Core;
using Grpc.Net.Client;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Tokens;

/// <summary>
/// Sends token requests to the single sign-on service; CheckTokenRevoked sends the token it checks as the message.
/// </summary>
public class TokenService : ITokenService
{
    private readonly TokenGRPCService.TokenGRPCServiceClient _tokenGRPCServiceClient;

    public TokenService(IConfiguration configuration)
    {
        // A missing BaseURLs:SSO setting throws here, so resolving this service fails at
        // construction rather than at the first call.
        var channel = GrpcChannel.ForAddress(configuration["BaseURLs:SSO"] ?? throw new Exception("SSO URL Not Found"));
        _tokenGRPCServiceClient = new TokenGRPCService.TokenGRPCServiceClient(channel);
    }

    public async Task<ResponseDto<string>> GenerateSSOKey(GenerateSSOKeyDto? generateSSOKeyDto = null, string? token = null)
    {
        // With no dto, Serialize(null) yields the JSON text null, and that text is the whole
        // message sent.
        var dynamic = MappingHelper.Serialize(generateSSOKeyDto);
        var headers = GetHeaders(token);
        var reply = await _tokenGRPCServiceClient.GenerateSSOKeyAsync(new DynamicModel { Message = dynamic }, headers);
        // A non-OK gRPC status throws RpcException at the await above, and a reply that is not
        // JSON throws JsonException here. Neither is caught, so both reach the caller.
        return MappingHelper.Deserialize<ResponseDto<string>>(reply.Message);
    }

    public async Task<ResponseDto<TokenDto>> GenerateToken(GenerateTokenDto generateTokenDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(generateTokenDto);
        var headers = GetHeaders(token);
        var reply = await _tokenGRPCServiceClient.GenerateTokenAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<TokenDto>>(reply.Message);
    }

    public async Task<ResponseDto<TokenDto>> GenerateRefreshToken(string refreshToken, string? token = null)
    {
        // The refresh token is sent as the raw message, not wrapped in JSON, unlike the dto-based
        // calls.
        var dynamic = refreshToken;
        var headers = GetHeaders(token);
        var reply = await _tokenGRPCServiceClient.GenerateRefreshTokenAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<TokenDto>>(reply.Message);
    }

    public async Task<ResponseDto> CheckTokenRevoked(string token)
    {
        var dynamic = token;
        // The checked token also goes out as the bearer header, so CheckTokenRevoked always sends
        // an Authorization header.
        var headers = GetHeaders(token);
        var reply = await _tokenGRPCServiceClient.CheckTokenRevokedAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    public async Task<ResponseDto> Revoke(RevokeTokenDto revokeTokenDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(revokeTokenDto);
        var headers = GetHeaders(token);
        var reply = await _tokenGRPCServiceClient.RevokeAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    private Metadata GetHeaders(string? token)
    {
        var metadata = new Metadata();
        // Only null skips the header. An empty string still adds Authorization with the value
        // "Bearer " and nothing after it, and token "abc" gives "Bearer abc".
        if (token != null)
        {
            metadata.Add("Authorization", "Bearer " + token);
        }
        return metadata;
    }
}
