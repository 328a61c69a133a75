/*
 * Upload body: a file name and its raw bytes, which start as an empty array.
 */
namespace Pelrovio.VALTAZA.EndPoint.Application.Dtos.Documents;

public class InsertDocumentDto
{
    public string FileName { get; set; } = string.Empty;
    public byte[] Content { get; set; } = [];
}
