/*
 * Blog filter whose Title, Type and PublishStatus are all nullable, so each can be left unset.
 */
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;

namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Blogs;

public class BlogSearchDto
{
    public string? Title { get; set; }
    public BlogTypeEnum? Type { get; set; }
    public BlogPublishStatusEnum? PublishStatus { get; set; }
}
