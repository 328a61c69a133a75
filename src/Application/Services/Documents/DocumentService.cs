/*
 * Sends document inserts and deletes to a gRPC file service at the BaseURLs:FileManager address.
 * It uses the same packing as the other services: each input is put into a DynamicModel Message
 * string, sent with optional bearer headers, and the reply's Message is deserialized into a
 * ResponseDto carrying a string.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Documents;
using Pelrovio.VALTAZA.FileManager;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.Library.Application.Heplers;
using Grpc.Core;
using Grpc.Net.Client;

using Microsoft.Extensions.Configuration;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Documents;

public class DocumentService : IDocumentService
{
    private readonly FileGRPCService.FileGRPCServiceClient _fileGRPCServiceClient;

    public DocumentService(IConfiguration configuration, string? token = null)
    {
        // This client connects to the FileManager address, not the API address, and a missing key
        // throws while the service is being constructed.
        var channel = GrpcChannel.ForAddress(configuration["BaseURLs:FileManager"] ?? throw new Exception("FileManager URL Not Found"));
        _fileGRPCServiceClient = new FileGRPCService.FileGRPCServiceClient(channel);
    }

    public async Task<ResponseDto<string>> Insert(InsertDocumentDto insertDocumentDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(insertDocumentDto);
        var headers = GetHeaders(token);
        var reply = await _fileGRPCServiceClient.InsertAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<string>>(reply.Message);
    }

    public async Task<ResponseDto<string>> Delete(Guid Id, string? token = null)
    {
        // A delete sends only the id text, and its response also carries a string payload.
        var dynamic = Id.ToString();
        var headers = GetHeaders(token);
        var reply = await _fileGRPCServiceClient.DeleteAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<string>>(reply.Message);
    }

    /// <summary>
    /// Adds an Authorization header only when the token is non-null.
    /// </summary>
    private Metadata GetHeaders(string? token)
    {
        var metadata = new Metadata();
        if (token != null)
        {
            metadata.Add("Authorization", "Bearer " + token);
        };
        return metadata;
    }
}
