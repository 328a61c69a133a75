/*
 * Publish states for a blog; Waiting is 0, so it is the enum's default value.
 */
namespace Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;

public enum BlogPublishStatusEnum
{
    Waiting = 0,
    Published = 1,
    Rejected = 2,
}
