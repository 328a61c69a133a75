/*
 * Declares blog category operations: a paged list filtered by a search object, create, update,
 * delete, and single lookups by id or title. Every method takes an optional token that defaults to
 * null.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.BlogCategories;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.BlogCategories
{
    public interface IBlogCategoryService
    {
        Task<PaginatedItemsDto<BlogCategoryDto>> GetList(PaginationRequestDto<BlogCategorySearchDto> paginationRequestDto, string? token = null);

        Task<ResponseDto<BlogCategoryDto>> Insert(InsertBlogCategoryDto insertBlogCategoryDto, string? token = null);

        Task<ResponseDto<BlogCategoryDto>> Update(UpdateBlogCategoryDto updateBlogCategoryDto, string? token = null);

        /// <summary>
        /// Delete returns a response with no category payload, reporting only the outcome.
        /// </summary>
        Task<ResponseDto> Delete(Guid guid, string? token = null);

        Task<ResponseDto<BlogCategoryDto>> GetItemById(Guid id, string? token = null);

        Task<ResponseDto<BlogCategoryDto>> GetItemByTitle(string title, string? token = null);
    }
}
