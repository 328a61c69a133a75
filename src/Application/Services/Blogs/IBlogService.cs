/*
 * Declares asynchronous blog operations: a paged list filtered by BlogSearchDto and sorted by
 * BlogSortEnum, lookup by title or by Guid id, and insert, update and delete. Each method takes an
 * optional token that defaults to null.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Blogs;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Blogs;

public interface IBlogService
{
    Task<PaginatedItemsDto<BlogDto>> GetList(PaginationRequestDto<BlogSearchDto, BlogSortEnum> paginationRequestDto, string? token = null);
    Task<ResponseDto<BlogDto>> Insert(InsertBlogDto insertBlogDto, string? token = null);
    Task<ResponseDto<BlogDto>> GetItemByTitle(string title, string? token = null);
    Task<ResponseDto<BlogDto>> GetItemById(Guid id, string? token = null);
    Task<ResponseDto<BlogDto>> Update(UpdateBlogDto updateBlogDto, string? token = null);
    /// <summary>
    /// Returns the non-generic ResponseDto, with no BlogDto payload type.
    /// </summary>
    Task<ResponseDto> Delete(Guid id, string? token = null);
}
