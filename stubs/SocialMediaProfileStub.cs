// Stand-in for the remote BasicInformation service: SocialMediaProfileGRPCService, with int ids.
using Grpc.Core;
using Pelrovio.VALTAZA.BasicInformation;

namespace Stubs;

public class SocialMediaProfileStub : SocialMediaProfileGRPCService.SocialMediaProfileGRPCServiceBase
{
    private static readonly Store Profiles = new([]);

    public override Task<DynamicModel> GetSocialMediaProfilesList(DynamicModel request, ServerCallContext context) => Reply(Profiles.List(request.Message));
    public override Task<DynamicModel> ReadSocialMediaProfile(DynamicModel request, ServerCallContext context) => Reply(Profiles.Get(Id(request)));
    public override Task<DynamicModel> CreateSocialMediaProfile(DynamicModel request, ServerCallContext context) => Reply(Store.Response(Profiles.Insert(Store.Parse(request.Message), intId: true)));
    public override Task<DynamicModel> UpdateSocialMediaProfile(DynamicModel request, ServerCallContext context) => Reply(Profiles.Update(request.Message));
    public override Task<DynamicModel> DeleteSocialMediaProfile(DynamicModel request, ServerCallContext context) => Reply(Profiles.Delete(Id(request), true));

    private static string Id(DynamicModel request) => Store.Parse(request.Message)["Id"]!.ToString();

    private static Task<DynamicModel> Reply(string message) => Task.FromResult(new DynamicModel { Message = message });
}
