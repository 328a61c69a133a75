/*
 * Phone number and code pair that UserService.ValidateOTPCode sends for checking.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class ValidateCodeDto
{
    public string PhoneNumber { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
}
