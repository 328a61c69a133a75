/*
 * One page of results: its index, size, a Count and the Data items. Data starts as an empty list.
 */
namespace Pelrovio.Library.Application.Dto.Pagination;

public class PaginatedItemsDto<T>
{
    public int PageIndex { get; set; }
    public int PageSize { get; set; }
    public int Count { get; set; }
    public List<T> Data { get; set; } = new();
}
