/*
 * Forwards social media profile create, read, update, delete and list calls to a remote gRPC
 * service. Each public method serializes its argument to a string, wraps it in a DynamicModel
 * message, sends it with headers from GetHeaders, and deserializes the reply's Message string into
 * the expected DTO. One client, built in the constructor from configuration, is shared by every
 * call.
 */
using Grpc.Core;
using Grpc.Net.Client;
using Pelrovio.VALTAZA.BasicInformation;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.SocialMediaProfile;
using Pelrovio.VALTAZA.EndPoint.Application.Services.SocialMediaProfile;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.Library.Application.Heplers;
using Microsoft.Extensions.Configuration;

namespace Pelrovio.VALTAZA.EndPoint.Application.Services.SocialMediaProfiles
{
    public class SocialMediaProfileService : ISocialMediaProfileService
    {
        private readonly SocialMediaProfileGRPCService.SocialMediaProfileGRPCServiceClient _grpcClient;

        public SocialMediaProfileService(IConfiguration configuration)
        {
            // If the configuration key is missing, construction throws straight away instead of
            // failing on the first call.
            var channel = GrpcChannel.ForAddress(configuration["BaseURLs:BasicInformation"] ?? throw new Exception("BasicInformation URL Not Found"));
            _grpcClient = new SocialMediaProfileGRPCService.SocialMediaProfileGRPCServiceClient(channel);
        }

        public async Task<ResponseDto<bool>> Delete(int id, string? token = null)
        {
            // Delete and GetItem send only the id, wrapped in the same IdRequestDto shape.
            string requestStr = MappingHelper.Serialize(new IdRequestDto{ Id = id});
            var headers = GetHeaders(token);
            DynamicModel response = await _grpcClient.DeleteSocialMediaProfileAsync(new DynamicModel { Message = requestStr }, headers);
            // A gRPC error status surfaces as an exception from the await. Otherwise, success or
            // failure comes from the deserialized ResponseDto's contents.
            return MappingHelper.Deserialize<ResponseDto<bool>>(response.Message);
        }

        public async Task<ResponseDto<SocialMediaProfilesDto>> GetItem(int id, string? token = null)
        {
            string requestStr = MappingHelper.Serialize(new IdRequestDto { Id = id});
            var headers = GetHeaders(token);
            DynamicModel response = await _grpcClient.ReadSocialMediaProfileAsync(new DynamicModel { Message = requestStr }, headers);
            return MappingHelper.Deserialize<ResponseDto<SocialMediaProfilesDto>>(response.Message);
        }

        public async Task<PaginatedItemsDto<SocialMediaProfilesDto>> GetList(PaginationRequestDto<SocialMediaSearchDto> paginationRequestDto, string? token = null)
        {
            // The whole request, search filters included, is serialized as is. This class does no
            // paging of its own.
            string requestStr = MappingHelper.Serialize(paginationRequestDto);
            var headers = GetHeaders(token);
            DynamicModel response = await _grpcClient.GetSocialMediaProfilesListAsync(new DynamicModel { Message = requestStr }, headers);
            // List replies are read as PaginatedItemsDto directly, not wrapped in ResponseDto like
            // the other methods.
            return MappingHelper.Deserialize<PaginatedItemsDto<SocialMediaProfilesDto>>(response.Message);
        }

        public async Task<ResponseDto<SocialMediaProfilesDto>> Insert(SocialMediaProfilesDto input, string? token = null)
        {
            string requestStr = MappingHelper.Serialize(input);
            var headers = GetHeaders(token);
            DynamicModel response = await _grpcClient.CreateSocialMediaProfileAsync(new DynamicModel { Message = requestStr }, headers);
            return MappingHelper.Deserialize<ResponseDto<SocialMediaProfilesDto>>(response.Message);
        }

        public async Task<ResponseDto<SocialMediaProfilesDto>> Update(SocialMediaProfilesDto input, string? token = null)
        {
            // Update sends the same DTO shape as Insert. Only the RPC that is called differs.
            string requestStr = MappingHelper.Serialize(input);
            var headers = GetHeaders(token);
            DynamicModel response = await _grpcClient.UpdateSocialMediaProfileAsync(new DynamicModel { Message = requestStr }, headers);
            return MappingHelper.Deserialize<ResponseDto<SocialMediaProfilesDto>>(response.Message);
        }

        /// <summary>
        /// Builds new metadata for each call. With a null token, the call carries no Authorization
        /// header.
        /// </summary>
        private Metadata GetHeaders(string? token)
        {
            var headers = new Metadata();
            // An empty token is not null, so it still produces the header value "Bearer " with
            // nothing after it.
            if (token is not null)
            {
                headers.Add("Authorization", "Bearer " + token);
            }
            return headers;
        }
    }
}
