/*
 * Gives blog operations as async calls to a gRPC service reached at the BaseURLs:API address. Each
 * method follows the same path: it turns the input into a string (an id as its text, a title as
 * is, a DTO or paging request through MappingHelper.Serialize), sends it as a DynamicModel with
 * headers from GetHeaders, and deserializes the reply's Message into the declared return type. No
 * state is shared between calls except the client, which is created once per instance.
 */
using Pelrovio.VALTAZA.API;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Blogs;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.Library.Application.Heplers;
using Grpc.Core;
using Grpc.Net.Client;

using Pelrovio.Library.Application.Dto.Pagination;
using Microsoft.Extensions.Configuration;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.Blogs;

public class BlogService : IBlogService
{
    private readonly BlogGRPCService.BlogGRPCServiceClient _blogGRPCServiceClient;

    public BlogService(IConfiguration configuration)
    {
        // Throws a plain Exception at construction if the API address setting is absent; nothing
        // else in this class checks the address.
        var channel = GrpcChannel.ForAddress(configuration["BaseURLs:API"] ?? throw new Exception("API URL Not Found"));
        _blogGRPCServiceClient = new BlogGRPCService.BlogGRPCServiceClient(channel);
    }



    /// <summary>
    /// A delete result carries no typed payload, which is why only the plain ResponseDto is
    /// deserialized here.
    /// </summary>
    public async Task<ResponseDto> Delete(Guid id, string? token = null)
    {
        var dynamic = id.ToString();
        var headers = GetHeaders(token);
        var reply = await _blogGRPCServiceClient.DeleteAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    public async Task<ResponseDto<BlogDto>> GetItemById(Guid id, string? token = null)
    {
        var dynamic = id.ToString();
        var headers = GetHeaders(token);
        var reply = await _blogGRPCServiceClient.GetItemByIdAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogDto>>(reply.Message);
    }

    public async Task<ResponseDto<BlogDto>> GetItemByTitle(string title, string? token = null)
    {
        var dynamic = title;
        var headers = GetHeaders(token);
        var reply = await _blogGRPCServiceClient.GetItemByTitleAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogDto>>(reply.Message);

    }

    /// <summary>
    /// Unlike the category list, this paging request also carries a BlogSortEnum sort choice, and
    /// it is serialized together with the search DTO.
    /// </summary>
    public async Task<PaginatedItemsDto<BlogDto>> GetList(PaginationRequestDto<BlogSearchDto, BlogSortEnum> paginationRequestDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(paginationRequestDto);
        var headers = GetHeaders(token);
        var reply = await _blogGRPCServiceClient.GetListAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<PaginatedItemsDto<BlogDto>>(reply.Message);
    }

    public async Task<ResponseDto<BlogDto>> Insert(InsertBlogDto insertBlogDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(insertBlogDto);
        var headers = GetHeaders(token);
        var reply = await _blogGRPCServiceClient.InsertAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogDto>>(reply.Message);
    }

    public async Task<ResponseDto<BlogDto>> Update(UpdateBlogDto updateBlogDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(updateBlogDto);
        var headers = GetHeaders(token);
        var reply = await _blogGRPCServiceClient.UpdateAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogDto>>(reply.Message);
    }

    /// <summary>
    /// Builds fresh metadata on every call. A non-null token becomes "Bearer " + token under
    /// Authorization, for example "Bearer abc" for token "abc"; a null token leaves the metadata
    /// empty.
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
