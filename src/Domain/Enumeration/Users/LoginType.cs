/*
 * Login methods numbered from 1; the default value 0 names no member.
 */
namespace Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Users;

public enum LoginType
{
    UserNameAndPassword = 1,
    OTP = 2,
    Combine = 3,
}
