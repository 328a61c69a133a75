/*
 * Blog types numbered from 1, where BackPack and Academy each split into Sound, Image, Video,
 * MultiMedia and Text. The default value 0 names no member.
 */
namespace Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;

public enum BlogTypeEnum
{
    News = 1,
    Festival = 2,
    Events = 3,
    Pooyesh = 4,
    BackPack_Sound = 5,
    BackPack_Image = 6,
    BackPack_Video = 7,
    BackPack_MultiMedia = 8,
    BackPack_Text = 9,
    Academy_Sound = 10,
    Academy_Image = 11,
    Academy_Video = 12,
    Academy_MultiMedia = 13,
    Academy_Text = 14
}
