/*
 * Declares asynchronous insert of a document and delete by Guid id; both return
 * ResponseDto<string> and accept an optional token that defaults to null.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Documents;
using Pelrovio.Library.Application.Dto.Response;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Documents;

public interface IDocumentService
{
    Task<ResponseDto<string>> Insert(InsertDocumentDto insertDocumentDto, string? token = null);
    Task<ResponseDto<string>> Delete(Guid Id, string? token = null);
}
