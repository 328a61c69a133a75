/*
 * Blog sort keys; Title is 0 and so is the default sort value.
 */
namespace Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;

public enum BlogSortEnum
{
    Title = 0,
    PublishDate = 1,
    UpdateDate = 2
}
