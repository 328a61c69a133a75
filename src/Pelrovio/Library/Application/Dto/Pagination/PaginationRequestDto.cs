/*
 * Paging request: PageIndex, PageSize and an optional search object. The subclass adds a SortType
 * that starts at its type's default.
 */
namespace Pelrovio.Library.Application.Dto.Pagination;

public class PaginationRequestDto<TSearch>
{
    public int PageIndex { get; set; }
    public int PageSize { get; set; }
    public TSearch? SearchDto { get; set; }
}

public class PaginationRequestDto<TSearch, TSort> : PaginationRequestDto<TSearch>
{
    public TSort SortType { get; set; } = default!;
}
