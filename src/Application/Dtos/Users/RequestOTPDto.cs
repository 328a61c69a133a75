/*
 * Phone number for RequestOTP plus a RegistrationCheckTypeEnum value, serialized together as one
 * JSON object.
 */
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.OTP;

namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class RequestOTPDto
{
    public string PhoneNumber { get; set; } = string.Empty;
    public RegistrationCheckTypeEnum RegistrationCheckType { get; set; }
}
