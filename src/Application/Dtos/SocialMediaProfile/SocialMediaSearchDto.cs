/*
 * Profile filter with one nullable Title that may be left unset.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.SocialMediaProfile;

public class SocialMediaSearchDto
{
    public string? Title { get; set; }
}
