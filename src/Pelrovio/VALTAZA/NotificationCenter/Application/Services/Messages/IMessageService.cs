/*
 * Declares an asynchronous SendCode call taking a SendMessageRequestDto and a Send call taking a
 * Guid id. Both return ResponseDto and take an optional token.
 */
using Pelrovio.VALTAZA.Application.Dtos;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.NotificationCenter.Application.Services.Messages;

public interface IMessageService
{
    Task<ResponseDto> SendCode(SendMessageRequestDto sendMessageRequestDto, string? token = null);
    Task<ResponseDto> Send(Guid id, string? token = null);
}
