/*
 * Declares asynchronous social media profile operations keyed by int id, not Guid: a paged search,
 * a single read, insert and update that take and return SocialMediaProfilesDto, and a
 * bool-reporting delete. Each accepts an optional token.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.SocialMediaProfile;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.SocialMediaProfile;

public interface ISocialMediaProfileService
{
    Task<PaginatedItemsDto<SocialMediaProfilesDto>> GetList(
PaginationRequestDto<SocialMediaSearchDto> paginationRequestDto,
string? token = null);

    Task<ResponseDto<SocialMediaProfilesDto>> GetItem(int id, string? token = null);
    Task<ResponseDto<SocialMediaProfilesDto>> Insert(SocialMediaProfilesDto input, string? token = null);
    Task<ResponseDto<SocialMediaProfilesDto>> Update(SocialMediaProfilesDto input, string? token = null);
    Task<ResponseDto<bool>> Delete(int id, string? token = null);

}
