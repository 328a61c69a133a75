/*
 * Role filter with a nullable Name that can be left unset.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;

public class RoleSearchDto
{
    public string? Name { get; set; }
}
