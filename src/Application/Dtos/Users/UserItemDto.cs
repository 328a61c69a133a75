/*
 * Full user view: inherits Id, Name, UserName, Email and IsActive from UserListDto, and adds phone
 * number, Mahaleh and roles.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;

namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class UserItemDto : UserListDto
{
    public string PhoneNumber { get; set; } = string.Empty;
    public string Mahaleh { get; set; } = string.Empty;
    public List<RoleDto> Roles { get; set; } = new();
}
