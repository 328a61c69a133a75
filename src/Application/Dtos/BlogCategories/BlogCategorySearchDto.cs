/*
 * Category filter with one nullable Title, so it can be left unset.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.BlogCategories;

public class BlogCategorySearchDto
{
    public string? Title { get; set; }
}
