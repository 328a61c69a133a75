/*
 * User filter whose Name, UserName and Email are each nullable and can be left unset.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;

public class UserSearchDto
{
    public string? Name { get; set; }
    public string? UserName { get; set; }
    public string? Email { get; set; }
}
