/*
 * Role as read back: Guid Id, Name and AccessEnum list. The user DTOs nest this type in their
 * Roles lists.
 */
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Roles;

namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;

public class RoleDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public List<AccessEnum> Accesses { get; set; } = new();
}
