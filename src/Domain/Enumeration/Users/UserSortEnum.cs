/*
 * User sort keys; Name is 0 and so is the default sort.
 */
namespace Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Users;

public enum UserSortEnum
{
    Name=0,
    UserName=1,
    Email=2,
}
