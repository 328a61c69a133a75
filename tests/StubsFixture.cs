extern alias stubs;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using stubs::Stubs;

namespace Tests;

/// <summary>
/// The stand-in servers on a free loopback port, and the program with every BaseURLs entry pointed at them.
/// </summary>
public class StubsFixture : IAsyncLifetime
{
    /// <summary>
    /// Port 0 lets the system choose a free port, so the real address is known only from Urls after
    /// StartAsync.
    /// </summary>
    private readonly WebApplication _stubs = StubServer.Build("--BaseURLs:API=http://127.0.0.1:0");
    private WebApplicationFactory<Program> _program = null!;

    public async Task InitializeAsync()
    {
        await _stubs.StartAsync();
        var url = _stubs.Urls.First();
        _program = new WebApplicationFactory<Program>().WithWebHostBuilder(host =>
        {
            foreach (var name in new[] { "API", "FileManager", "BasicInformation", "SSO" })
                host.UseSetting("BaseURLs:" + name, url);
        });
    }

    /// <summary>
    /// The program's host starts on the first use of Services, not during InitializeAsync.
    /// </summary>
    public IServiceProvider Services => _program.Services;

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    public async Task DisposeAsync()
    {
        await _program.DisposeAsync();
        await _stubs.DisposeAsync();
    }
}

[CollectionDefinition("stubs")]
public class StubsCollection : ICollectionFixture<StubsFixture>;
