/*
 * Registration requirements numbered from 1; the default value 0 names no member.
 */
namespace Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.OTP;

public enum RegistrationCheckTypeEnum
{
    UserMustRegister = 1,
    UserMustNotRegister = 2,
    NotImportant = 3,
}
