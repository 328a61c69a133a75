/*
 * Body for creating a category: only a Title, with no Id, unlike the update form.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.BlogCategories;

public class InsertBlogCategoryDto
{
    public string Title { get; set; } = string.Empty;
}
