/*
 * Names, by Guid, the user for whom TokenService.GenerateSSOKey requests a key.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tokens;

public class GenerateSSOKeyDto
{
    public Guid UserId { get; set; }
}
