// Starts the stand-ins for the remote gRPC services that the program calls (API, FileManager,
// BasicInformation and SSO), all on one plain HTTP/2 address.
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace Stubs;

public static class StubServer
{
    public static WebApplication Build(params string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
        builder.WebHost.UseUrls(builder.Configuration["BaseURLs:API"] ?? throw new Exception("API URL Not Found"));
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureEndpointDefaults(endpoint => endpoint.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        var app = builder.Build();
        app.MapGrpcService<BlogStub>();
        app.MapGrpcService<BlogCategoryStub>();
        app.MapGrpcService<FileStub>();
        app.MapGrpcService<SocialMediaProfileStub>();
        app.MapGrpcService<UserStub>();
        app.MapGrpcService<TokenStub>();
        return app;
    }

    public static void Main(string[] args) => Build(args).Run();
}
