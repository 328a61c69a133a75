/*
 * Declares one asynchronous call that returns all provinces as a plain, unpaged list, with an
 * optional token.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Loactions;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Provinces;
public interface IProvinceService
{
    Task<ResponseDto<List<ProvinceDto>>> GetList(string? token = null);
}
