/*
 * Phone number, received code and new password, sent together by UserService.ResetPassword.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class ResetPasswordDto
{
    public string PhoneNumber { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    public string NewPassword { get; set; } = string.Empty;
}
