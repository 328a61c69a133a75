// Stand-in for the remote API service: BlogGRPCService and BlogCategoryGRPCService.
using System.Text.Json;
using System.Text.Json.Nodes;
using Grpc.Core;
using Pelrovio.VALTAZA.API;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;

namespace Stubs;

public class BlogStub : BlogGRPCService.BlogGRPCServiceBase
{
    private static readonly Store Blogs = new(Enum.GetNames<BlogSortEnum>(), blog =>
    {
        blog["PublishStatus"] ??= (int)BlogPublishStatusEnum.Waiting;
        blog["UpdateDate"] = DateTime.UtcNow;
        if (blog["PublishStatus"].Deserialize<BlogPublishStatusEnum>() == BlogPublishStatusEnum.Published)
            blog["PublishDate"] ??= DateTime.UtcNow;
    });

    public override Task<DynamicModel> GetList(DynamicModel request, ServerCallContext context) => Reply(Blogs.List(request.Message));
    public override Task<DynamicModel> GetItemById(DynamicModel request, ServerCallContext context) => Reply(Blogs.Get(request.Message));
    public override Task<DynamicModel> GetItemByTitle(DynamicModel request, ServerCallContext context) => Reply(Blogs.GetBy("Title", request.Message));
    public override Task<DynamicModel> Insert(DynamicModel request, ServerCallContext context) => Reply(Store.Response(Blogs.Insert(Store.Parse(request.Message))));
    public override Task<DynamicModel> Update(DynamicModel request, ServerCallContext context) => Reply(Blogs.Update(request.Message));
    public override Task<DynamicModel> Delete(DynamicModel request, ServerCallContext context) => Reply(Blogs.Delete(request.Message));

    internal static Task<DynamicModel> Reply(string message) => Task.FromResult(new DynamicModel { Message = message });
}

public class BlogCategoryStub : BlogCategoryGRPCService.BlogCategoryGRPCServiceBase
{
    private static readonly Store Categories = new([]);

    public override Task<DynamicModel> GetList(DynamicModel request, ServerCallContext context) => BlogStub.Reply(Categories.List(request.Message));
    public override Task<DynamicModel> GetItemById(DynamicModel request, ServerCallContext context) => BlogStub.Reply(Categories.Get(request.Message));
    public override Task<DynamicModel> GetItemByTitle(DynamicModel request, ServerCallContext context) => BlogStub.Reply(Categories.GetBy("Title", request.Message));
    public override Task<DynamicModel> Insert(DynamicModel request, ServerCallContext context) => BlogStub.Reply(Store.Response(Categories.Insert(Store.Parse(request.Message))));
    public override Task<DynamicModel> Update(DynamicModel request, ServerCallContext context) => BlogStub.Reply(Categories.Update(request.Message));
    public override Task<DynamicModel> Delete(DynamicModel request, ServerCallContext context) => BlogStub.Reply(Categories.Delete(request.Message));
}
