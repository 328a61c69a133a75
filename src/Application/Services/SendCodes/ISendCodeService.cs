/*
 * Declares a single asynchronous SendCode call that takes only a phone number string and no token.
 */
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.SendCodes;

public interface ISendCodeService
{
    Task<ResponseDto> SendCode(string phoneNumber);
}
