/*
 * Declares asynchronous martyr operations keyed by Guid: single-item reads, a paged search, and
 * insert, update and delete that report a bool result. Its six signatures match the first six of
 * IMartyrService.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Martyrs;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.KeyValue;
public interface IKeyValueService
{
    Task<ResponseDto<MartyrDto>> GetItem(Guid id, string? token = null);
    /// <summary>
    /// Unlike GetItem, this returns the item as UpdateMartyrDto, the type that Insert and Update
    /// take.
    /// </summary>
    Task<ResponseDto<UpdateMartyrDto>> GetItemNew(Guid id, string? token = null);
    Task<PaginatedItemsDto<MartyrDto>> GetList(
        PaginationRequestDto<MartyrSearchDto> paginationRequestDto,
        string? token = null);
    Task<ResponseDto<bool>> Insert(UpdateMartyrDto input, string? token = null);
    Task<ResponseDto<bool>> Update(UpdateMartyrDto input, string? token = null);
    Task<ResponseDto<bool>> Delete(Guid id, string? token = null);
}
