/*
 * Short user view, the item type of UserService.GetList pages. IsActive defaults to false when the
 * JSON omits it.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class UserListDto
{
    public Guid Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string UserName { get; set; } = string.Empty;
    public string Email { get; set; } = string.Empty;
    public bool IsActive { get; set; }
}
