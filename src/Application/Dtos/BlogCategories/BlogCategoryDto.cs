/*
 * Category as read back: a Guid Id and a Title that starts empty, not null.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.BlogCategories;

public class BlogCategoryDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
}
