/*
 * Holds only a tag's title, with no id, starting as an empty string.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tags;

public class TagDto
{
    public string Title { get; set; } = string.Empty;
}
