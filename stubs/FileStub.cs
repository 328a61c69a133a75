// Stand-in for the remote FileManager service: FileGRPCService keeps each file's name and bytes in memory.
using Grpc.Core;
using Pelrovio.VALTAZA.FileManager;

namespace Stubs;

public class FileStub : FileGRPCService.FileGRPCServiceBase
{
    private static readonly Store Files = new([]);

    public override Task<DynamicModel> Insert(DynamicModel request, ServerCallContext context) =>
        Reply(Store.Response(Files.Insert(Store.Parse(request.Message))["Id"]));

    public override Task<DynamicModel> Delete(DynamicModel request, ServerCallContext context) => Reply(Files.Delete(request.Message));

    private static Task<DynamicModel> Reply(string message) => Task.FromResult(new DynamicModel { Message = message });
}
