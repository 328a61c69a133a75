/*
 * Forwards user listing, lookup, login, one-time code, password reset, role and enable/disable
 * calls to UserGRPCService at the BaseURLs:SSO address. Each method builds a message string (its
 * dto as JSON, a Guid or plain string, or empty text), adds a bearer header when a token is given,
 * awaits the unary call, and deserializes reply.Message into the expected type. The only state is
 * the client made in the constructor. Nothing on this side links RequestOTP to ValidateOTPCode or
 * ResetPassword; each call sends its phone number and code afresh.
 */
using Pelrovio.VALTAZA.SSO;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Users;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.Library.Application.Heplers;
using Grpc.Core;
using Grpc.Net.Client;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Users;

/// <summary>
/// Sends user requests to the single sign-on service in the same DynamicModel JSON message pattern as blogs.
/// </summary>
public class UserService : IUserService
{
    private readonly UserGRPCService.UserGRPCServiceClient _userGRPCServiceClient;

    public UserService(IConfiguration configuration)
    {
        // Throws at construction when BaseURLs:SSO is missing. Each UserService instance builds
        // its own GrpcChannel to that address.
        var channel = GrpcChannel.ForAddress(configuration["BaseURLs:SSO"] ?? throw new Exception("SSO URL Not Found"));
        _userGRPCServiceClient = new UserGRPCService.UserGRPCServiceClient(channel);
    }

    public async Task<PaginatedItemsDto<UserListDto>> GetList(PaginationRequestDto<UserSearchDto, UserSortEnum> paginationRequestDto, string? token = null)
    {
        // The whole request, meaning PageIndex, PageSize, SearchDto and SortType, is sent as one
        // JSON object. An unset SearchDto is written as null, and the enum SortType as a number, 0
        // when left at its default.
        var dynamic = MappingHelper.Serialize(paginationRequestDto);
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.GetListAsync(new DynamicModel { Message = dynamic }, headers);
        // This call alone returns PaginatedItemsDto directly rather than inside ResponseDto, so
        // the reply must be a bare page object or deserialization gives wrong or empty fields.
        return MappingHelper.Deserialize<PaginatedItemsDto<UserListDto>>(reply.Message);
    }

    public async Task<ResponseDto<UserItemDto>> GetUserById(Guid id, string? token = null)
    {
        // Guid.ToString() gives the 36-character hyphenated D format, sent as the bare message
        // rather than as JSON.
        var dynamic = id.ToString();
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.GetUserByIdAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<UserItemDto>>(reply.Message);
    }

    public async Task<ResponseDto<UserItemDto>> GetUserByUserName(string userName, string? token = null)
    {
        // User name and email lookups send the string itself, unquoted, not as a JSON value.
        var dynamic = userName;
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.GetUserByUserNameAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<UserItemDto>>(reply.Message);
    }

    public async Task<ResponseDto<UserItemDto>> GetUserByEmail(string email, string? token = null)
    {
        var dynamic = email;
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.GetUserByEmailAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<UserItemDto>>(reply.Message);
    }

    public async Task<ResponseDto<UserItemDto>> ValidateUser(ValidateUserDto loginDto, string? token = null)
    {
        // Every ValidateUserDto field is written to the JSON, with unused ones as null and the
        // password as given.
        var dynamic = MappingHelper.Serialize(loginDto);
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.ValidateUserAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<UserItemDto>>(reply.Message);
    }

    public async Task<ResponseDto> RequestOTP(RequestOTPDto requestOTPDto, string? token = null)
    {
        // With default serializer settings RegistrationCheckType is written as its numeric enum
        // value, not its name.
        var dynamic = MappingHelper.Serialize(requestOTPDto);
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.RequestOTPAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    public async Task<ResponseDto<List<string>>> GetMahaleh()
    {
        var dynamic = string.Empty;
        // Always anonymous: there is no token parameter, so GetHeaders(null) adds no header, and
        // the message is empty text rather than JSON.
        var headers = GetHeaders(null);
        var reply = await _userGRPCServiceClient.GetMahalehAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<List<string>>>(reply.Message);
    }

    public async Task<ResponseDto> ResetPassword(ResetPasswordDto resetPasswordDto, string? token = null)
    {
        // NewPassword travels inside the same JSON object as the phone number and code.
        var dynamic = MappingHelper.Serialize(resetPasswordDto);
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.ResetPasswordAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    public async Task<ResponseDto> ValidateOTPCode(ValidateCodeDto validateCodeDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(validateCodeDto);
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.ValidateOTPCodeAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    public async Task<ResponseDto<List<RoleDto>>> GetCurrentUserRoles(string? token = null)
    {
        // The message is empty, so the bearer header is the only input that can identify the user;
        // with a null token no identity is sent.
        var dynamic = string.Empty;
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.GetCurrentUserRolesAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<List<RoleDto>>>(reply.Message);
    }

    public async Task<ResponseDto<UserItemDto>> Insert(InsertUserDto insertUserDto, string? token = null)
    {
        // The Password field is part of this JSON, unlike Update, whose dto has no password field.
        var dynamic = MappingHelper.Serialize(insertUserDto);
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.InsertAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<UserItemDto>>(reply.Message);
    }

    public async Task<ResponseDto<UserItemDto>> Update(UpdateUserDto updateUserDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(updateUserDto);
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.UpdateAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<UserItemDto>>(reply.Message);
    }

    public async Task<ResponseDto> Disable(Guid id, string? token = null)
    {
        // Disable and Enable send the same bare Guid string and differ only in the RPC they call.
        var dynamic = id.ToString();
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.DisableAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    public async Task<ResponseDto> Enable(Guid id, string? token = null)
    {
        var dynamic = id.ToString();
        var headers = GetHeaders(token);
        var reply = await _userGRPCServiceClient.EnableAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    private Metadata GetHeaders(string? token)
    {
        var metadata = new Metadata();
        // A null token leaves the metadata empty. Any other string, even an empty one, is prefixed
        // with "Bearer ", so "abc" becomes "Bearer abc".
        if (token != null)
        {
            metadata.Add("Authorization", "Bearer " + token);
        }
        return metadata;
    }
}
