/*
 * Declares asynchronous user operations: a paged search sorted by UserSortEnum, lookups by Guid
 * id, user name or email, credential validation, OTP request and validation, password reset,
 * listing the current user's roles, insert, update, and enable and disable by id. Every method
 * except GetMahaleh takes a token that defaults to null. GetMahaleh takes no arguments and returns
 * a list of strings.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Services.Roles;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Users;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Users;

public interface IUserService
{
    Task<PaginatedItemsDto<UserListDto>> GetList(
        PaginationRequestDto<UserSearchDto, UserSortEnum> paginationRequestDto,
        string? token = null);
    Task<ResponseDto<UserItemDto>> GetUserById(Guid id,string? token = null);
    Task<ResponseDto<UserItemDto>> GetUserByUserName(string userName,string? token = null);
    Task<ResponseDto<UserItemDto>> GetUserByEmail(string email,string? token = null);
    Task<ResponseDto<UserItemDto>> ValidateUser(ValidateUserDto loginDto, string token = null);
    Task<ResponseDto> RequestOTP(RequestOTPDto requestOTPDto, string? token = null);
    Task<ResponseDto<List<string>>> GetMahaleh();
    Task<ResponseDto> ResetPassword(ResetPasswordDto resetPasswordDto, string? token = null);
    Task<ResponseDto> ValidateOTPCode(ValidateCodeDto validateCodeDto,string?token=null);
    Task<ResponseDto<List<RoleDto>>> GetCurrentUserRoles(string token = null);
    Task<ResponseDto<UserItemDto>> Insert(InsertUserDto insertUserDto, string? token = null);
    Task<ResponseDto<UserItemDto>> Update(UpdateUserDto updateUserDto, string? token = null);
    /// <summary>
    /// Disable and Enable take only the user's Guid and return the non-generic ResponseDto.
    /// </summary>
    Task<ResponseDto> Disable(Guid id, string? token = null);
    Task<ResponseDto> Enable(Guid id, string? token = null);
}
