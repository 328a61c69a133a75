/*
 * Login request: a LoginType plus nullable user name, password, phone number and code. Fields that
 * a given login leaves out can stay null.
 */
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Users;

namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class ValidateUserDto
{
    public LoginType LoginType { get; set; }
    public string? UserName { get; set; }
    public string? Password { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Code { get; set; }
}
