/*
 * Declares asynchronous martyr operations: a paged search by MartyrSearchDto, reads by Guid id
 * returning either MartyrDto or UpdateMartyrDto, bool-reporting insert, update, delete and image
 * upload, and per-province chart data. Each takes an optional token that defaults to null.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Martyrs;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Martyr;
public interface IMartyrService
{
    Task<PaginatedItemsDto<MartyrDto>> GetList(
        PaginationRequestDto<MartyrSearchDto> paginationRequestDto,
        string? token = null);

    Task<ResponseDto<MartyrDto>> GetItem(Guid id, string? token = null);
    /// <summary>
    /// Returns UpdateMartyrDto, the same shape that Insert and Update accept.
    /// </summary>
    Task<ResponseDto<UpdateMartyrDto>> GetItemNew(Guid id, string? token = null);
    Task<ResponseDto<bool>> Insert(UpdateMartyrDto input, string? token = null);
    Task<ResponseDto<bool>> Update(UpdateMartyrDto input, string? token = null);
    Task<ResponseDto<bool>> Delete(Guid id, string? token = null);
    Task<PaginatedItemsDto<MartyrProvinceDto>> GetChartMartysWithProvince(string? token = null);
    Task<ResponseDto<bool>> UploadImage(UploadImageInput input, string? token = null);
}
