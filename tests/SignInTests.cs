extern alias stubs;

using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.Library.Application.Dto.Response;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Roles;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Tokens;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Users;
using Pelrovio.VALTAZA.EndPoint.Application.Services.Tokens;
using Pelrovio.VALTAZA.EndPoint.Application.Services.Users;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.OTP;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Roles;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Users;
using stubs::Stubs;

namespace Tests;

[Collection("stubs")]
public class SignInTests(StubsFixture stubs)
{
    private readonly IUserService _users = stubs.Get<IUserService>();

    // Each test's users have their own user names, phone numbers and email domain.
    private async Task<UserItemDto> NewUser(string userName, string phoneNumber, string mahaleh = "North") =>
        (await _users.Insert(new InsertUserDto
        {
            Name = userName.ToUpperInvariant(), UserName = userName, Email = userName + "@" + phoneNumber[..3] + ".test", PhoneNumber = phoneNumber,
            Mahaleh = mahaleh, Password = "secret",
            Roles = [new RoleDto { Id = Guid.NewGuid(), Name = "Editor", Accesses = [AccessEnum.EditNews] }],
        })).Data!;

    private Task<ResponseDto<UserItemDto>> SignIn(string userName, string password) =>
        _users.ValidateUser(new ValidateUserDto { LoginType = LoginType.UserNameAndPassword, UserName = userName, Password = password });

    [Fact]
    public async Task Users()
    {
        // NewUser builds the email from the first three digits of the phone number, so "0911" and
        // "0912" both give the domain "@091.test".
        var zoe = await NewUser("zoe", "0911", "North");
        await NewUser("adam", "0912", "South");

        // Searching for "@091.test" finds zoe and adam, so Count is 2; ordered by user name they
        // run adam, zoe, and page 1 of size 1 holds zoe alone.
        var page = await _users.GetList(new PaginationRequestDto<UserSearchDto, UserSortEnum>
        {
            PageIndex = 1, PageSize = 1, SortType = UserSortEnum.UserName, SearchDto = new UserSearchDto { Email = "@091.test" },
        });
        Assert.Equal(2, page.Count);
        Assert.Equal("zoe", Assert.Single(page.Data).UserName);
        Assert.Equal("zoe", (await _users.GetUserById(zoe.Id)).Data!.UserName);
        Assert.Equal(zoe.Id, (await _users.GetUserByUserName("zoe")).Data!.Id);
        Assert.Equal(zoe.Id, (await _users.GetUserByEmail("zoe@091.test")).Data!.Id);
        // Users from other tests add their own Mahaleh values, so this only requires North and
        // South to be present.
        Assert.Superset(new HashSet<string> { "North", "South" }, (await _users.GetMahaleh()).Data!.ToHashSet());

        // Update carries every field, repeating zoe's current values so that only Mahaleh changes.
        await _users.Update(new UpdateUserDto { Id = zoe.Id, Name = "Zoe", UserName = "zoe", Email = "zoe@091.test", PhoneNumber = "0911", Mahaleh = "East" });
        Assert.Equal("East", (await _users.GetUserById(zoe.Id)).Data!.Mahaleh);

        // A disabled user must fail sign-in even with the right password; enabling restores
        // sign-in, and a wrong password still fails.
        await _users.Disable(zoe.Id);
        Assert.False((await SignIn("zoe", "secret")).IsSuccess);
        await _users.Enable(zoe.Id);
        Assert.True((await SignIn("zoe", "secret")).Data!.IsActive);
        Assert.False((await SignIn("zoe", "wrong")).IsSuccess);
    }

    [Fact]
    public async Task OneTimeCodes()
    {
        await NewUser("olga", "0921");
        // UserMustRegister succeeds here because olga's number already belongs to a user; the code
        // that was sent is then read back from the stub's Outbox by phone number.
        Assert.True((await _users.RequestOTP(new RequestOTPDto { PhoneNumber = "0921", RegistrationCheckType = RegistrationCheckTypeEnum.UserMustRegister })).IsSuccess);
        var code = UserStub.Outbox["0921"];

        // The wrong code is chosen so it always differs from the real one: "654321" when the real
        // code is "123456", otherwise "123456".
        Assert.False((await _users.ValidateOTPCode(new ValidateCodeDto { PhoneNumber = "0921", Code = code == "123456" ? "654321" : "123456" })).IsSuccess);
        Assert.True((await _users.ValidateOTPCode(new ValidateCodeDto { PhoneNumber = "0921", Code = code })).IsSuccess);
        Assert.True((await _users.ResetPassword(new ResetPasswordDto { PhoneNumber = "0921", Code = code, NewPassword = "renewed" })).IsSuccess);
        Assert.True((await SignIn("olga", "renewed")).IsSuccess);
        // UserMustNotRegister must fail, since the number is registered.
        Assert.False((await _users.RequestOTP(new RequestOTPDto { PhoneNumber = "0921", RegistrationCheckType = RegistrationCheckTypeEnum.UserMustNotRegister })).IsSuccess);
    }

    [Fact]
    public async Task TokensAndBearerSignIn()
    {
        var tokens = stubs.Get<ITokenService>();
        await NewUser("tara", "0931");
        var user = (await SignIn("tara", "secret")).Data!;
        // Sign-in yields the user's Id, which is exchanged for an SSO key, which in turn is
        // exchanged for an access and refresh token pair.
        var ssoKey = (await tokens.GenerateSSOKey(new GenerateSSOKeyDto { UserId = user.Id })).Data!;
        var pair = (await tokens.GenerateToken(new GenerateTokenDto { SSOKey = ssoKey })).Data!;

        Assert.True(await Authenticates(pair.AccessToken));
        // The index points at the fifth character after the last dot, inside the signature.
        // Swapping it for A or B, whichever differs, keeps the token's shape but breaks the
        // signature; for example, a signature starting "abcdEf" becomes "abcdAf".
        var signature = pair.AccessToken.LastIndexOf('.') + 5;
        var forged = pair.AccessToken[..signature] + (pair.AccessToken[signature] == 'A' ? 'B' : 'A') + pair.AccessToken[(signature + 1)..];
        Assert.False(await Authenticates(forged));
        // The roles read from the token are those NewUser gave: one role granting only EditNews.
        Assert.Equal(AccessEnum.EditNews, (await _users.GetCurrentUserRoles(pair.AccessToken)).Data!.Single().Accesses.Single());

        var renewed = (await tokens.GenerateRefreshToken(pair.RefreshToken)).Data!;
        Assert.NotEqual(pair.AccessToken, renewed.AccessToken);
        // CheckTokenRevoked succeeds for a live token and fails once Revoke has run on it.
        Assert.True((await tokens.CheckTokenRevoked(renewed.AccessToken)).IsSuccess);
        await tokens.Revoke(new RevokeTokenDto { Token = renewed.AccessToken });
        Assert.False((await tokens.CheckTokenRevoked(renewed.AccessToken)).IsSuccess);
    }

    // Authenticates a request carrying the token through the program's own bearer scheme.
    private async Task<bool> Authenticates(string accessToken)
    {
        // Each call gets a fresh scope, so the authentication handler has its own scoped services.
        // AuthenticateAsync with a null scheme uses the default authenticate scheme, which reads
        // the Authorization header set on the request.
        using var scope = stubs.Services.CreateScope();
        var context = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
        context.Request.Headers.Authorization = "Bearer " + accessToken;
        return (await scope.ServiceProvider.GetRequiredService<IAuthenticationService>().AuthenticateAsync(context, null)).Succeeded;
    }
}
