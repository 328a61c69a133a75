/*
 * Body for changing a user: the Id plus the same profile fields and roles as InsertUserDto. It has
 * no Password, so an update never carries one.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;

namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class UpdateUserDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public string PhoneNumber { get; set; } = string.Empty;
    public string Mahaleh { get; set; } = string.Empty;
    public List<RoleDto> Roles { get; set; } = new();
}
