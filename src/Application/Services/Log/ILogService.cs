/*
 * Declares a paged log listing driven by GetLogDto and a total count returned as an int; neither
 * method takes a token parameter.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Log;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Log;
public interface ILogService
{
    Task<PaginatedItemsDto<LogDto>> GetList(GetLogDto getLogDto);
    Task<ResponseDto<int>> GetCount();
}
