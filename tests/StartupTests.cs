/*
 * Checks that the program's host cannot be built when JWTConfig has an issuer and an audience but
 * no key.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace Tests;

public class StartupTests
{
    [Fact]
    public void MissingJwtKeyStopsStartup()
    {
        // A content root without appsettings.json, given every JWTConfig value but the key.
        using var program = new WebApplicationFactory<Program>().WithWebHostBuilder(host => host
            .UseContentRoot(Directory.CreateTempSubdirectory().FullName)
            .UseSetting("JWTConfig:issuer", "issuer")
            .UseSetting("JWTConfig:audience", "audience"));

        // Reading Services starts the host, so the missing key surfaces there as an
        // ArgumentNullException that names the configuration path.
        var error = Assert.Throws<ArgumentNullException>(() => program.Services);
        Assert.Equal("JWTConfig:key", error.ParamName);
    }
}
