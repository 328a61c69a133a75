/*
 * Body for changing a category: the Guid Id of the category to change and its new Title.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.BlogCategories;

public class UpdateBlogCategoryDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
}
