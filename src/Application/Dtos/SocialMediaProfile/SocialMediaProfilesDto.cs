/*
 * Profile as read back, keyed by an int Id rather than the Guid used elsewhere.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.SocialMediaProfile;

public class SocialMediaProfilesDto
{
    public int Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Url { get; set; } = string.Empty;
}
