/*
 * Wraps a remote gRPC blog-category service: each method puts its argument into the Message string
 * of a DynamicModel, attaches headers from GetHeaders, awaits the matching client call and turns
 * the reply's Message back into a result DTO through MappingHelper. Ids and titles are sent as
 * plain strings, while DTOs and paging requests are serialized first. The only shared state is the
 * client built in the constructor from the BaseURLs:API setting, so every call from one instance
 * goes to that address.
 */
using Pelrovio.VALTAZA.API;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.BlogCategories;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.Library.Application.Heplers;
using Grpc.Core;
using Grpc.Net.Client;

using Pelrovio.Library.Application.Dto.Pagination;
using Microsoft.Extensions.Configuration;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.BlogCategories;

public class BlogCategoryService : IBlogCategoryService
{
    private readonly BlogCategoryGRPCService.BlogCategoryGRPCServiceClient _blogCategoryGRPCServiceClient;

    public BlogCategoryService(IConfiguration configuration, string? token = null)
    {
        // A missing BaseURLs:API key throws a plain Exception here, so a misconfigured service
        // fails when it is constructed rather than on its first call.
        var channel = GrpcChannel.ForAddress(configuration["BaseURLs:API"] ?? throw new Exception("API URL Not Found"));
        _blogCategoryGRPCServiceClient = new BlogCategoryGRPCService.BlogCategoryGRPCServiceClient(channel);
    }


    public async Task<ResponseDto> Delete(Guid guid, string? token = null)
    {
        // Guid.ToString() gives the hyphenated 36-character form, and that text is what is sent as
        // Message.
        var dynamic = guid.ToString();
        var headers = GetHeaders(token);
        var reply = await _blogCategoryGRPCServiceClient.DeleteAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto>(reply.Message);
    }

    public async Task<ResponseDto<BlogCategoryDto>> GetItemById(Guid id, string? token = null)
    {
        var dynamic = id.ToString();
        var headers = GetHeaders(token);
        var reply = await _blogCategoryGRPCServiceClient.GetItemByIdAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogCategoryDto>>(reply.Message);
    }

    public async Task<ResponseDto<BlogCategoryDto>> GetItemByTitle(string title, string? token = null)
    {
        // The title is passed through unchanged, with no serialization, unlike the DTO-based
        // calls.
        var dynamic = title;
        var headers = GetHeaders(token);
        var reply = await _blogCategoryGRPCServiceClient.GetItemByTitleAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogCategoryDto>>(reply.Message);

    }

    public async Task<PaginatedItemsDto<BlogCategoryDto>> GetList(PaginationRequestDto<BlogCategorySearchDto> paginationRequestDto, string? token = null)
    {
        // The whole paging request, search filter included, is serialized into one string because
        // the request carries a single Message.
        var dynamic = MappingHelper.Serialize(paginationRequestDto);
        var headers = GetHeaders(token);
        var reply = await _blogCategoryGRPCServiceClient.GetListAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<PaginatedItemsDto<BlogCategoryDto>>(reply.Message);
    }

    public async Task<ResponseDto<BlogCategoryDto>> Insert(InsertBlogCategoryDto insertBlogCategoryDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(insertBlogCategoryDto);
        var headers = GetHeaders(token);
        var reply = await _blogCategoryGRPCServiceClient.InsertAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogCategoryDto>>(reply.Message);
    }

    public async Task<ResponseDto<BlogCategoryDto>> Update(UpdateBlogCategoryDto updateBlogCategoryDto, string? token = null)
    {
        var dynamic = MappingHelper.Serialize(updateBlogCategoryDto);
        var headers = GetHeaders(token);
        var reply = await _blogCategoryGRPCServiceClient.UpdateAsync(new DynamicModel { Message = dynamic }, headers);
        return MappingHelper.Deserialize<ResponseDto<BlogCategoryDto>>(reply.Message);
    }
    /// <summary>
    /// Returns new metadata for each call. Only a null token skips the header, so the call goes out
    /// without authorization; a token such as "abc" adds Authorization: Bearer abc.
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
