/*
 * Body for changing a blog: the Id to change plus title, content, type, publish status and tags.
 * The publish and update dates of BlogDto are not part of it.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tags;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;

namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Blogs;

public class UpdateBlogDto
{
    public Guid Id { get; set; }
    public string Title { get; set; } = string.Empty;
    public string Content { get; set; } = string.Empty;
    public BlogTypeEnum Type { get; set; }
    public BlogPublishStatusEnum PublishStatus { get; set; }
    public List<TagDto> Tags { get; set; } = new();
}
