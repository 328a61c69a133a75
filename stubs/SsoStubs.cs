// Stand-in for the single sign-on service (UserGRPCService and TokenGRPCService). It is no real
// sign-in service: users, one-time codes and tokens are kept in memory, enough for the program's
// user and token calls to run.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Grpc.Core;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.OTP;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Users;
using Pelrovio.VALTAZA.SSO;

namespace Stubs;

public class UserStub(IConfiguration configuration, ILogger<UserStub> logger) : UserGRPCService.UserGRPCServiceBase
{
    internal static readonly Store Users = new(Enum.GetNames<UserSortEnum>());
    private static readonly ConcurrentDictionary<string, string?> Passwords = new();
    // The last one-time code sent to each phone number, standing in for the SMS gateway.
    public static readonly ConcurrentDictionary<string, string> Outbox = new();

    public override Task<DynamicModel> GetList(DynamicModel request, ServerCallContext context) => Reply(Users.List(request.Message));
    public override Task<DynamicModel> GetUserById(DynamicModel request, ServerCallContext context) => Reply(Users.Get(request.Message));
    public override Task<DynamicModel> GetUserByUserName(DynamicModel request, ServerCallContext context) => Reply(Users.GetBy("UserName", request.Message));
    public override Task<DynamicModel> GetUserByEmail(DynamicModel request, ServerCallContext context) => Reply(Users.GetBy("Email", request.Message));
    public override Task<DynamicModel> Update(DynamicModel request, ServerCallContext context) => Reply(Users.Update(request.Message));
    public override Task<DynamicModel> Disable(DynamicModel request, ServerCallContext context) => SetActive(request.Message, false);
    public override Task<DynamicModel> Enable(DynamicModel request, ServerCallContext context) => SetActive(request.Message, true);

    public override Task<DynamicModel> GetMahaleh(DynamicModel request, ServerCallContext context) =>
        Reply(Store.Response(JsonSerializer.SerializeToNode(Users.Items.Values.Select(user => user["Mahaleh"]?.ToString()).OfType<string>().Distinct())));

    public override Task<DynamicModel> Insert(DynamicModel request, ServerCallContext context)
    {
        var user = Store.Parse(request.Message);
        var password = user["Password"]?.ToString();
        user.Remove("Password");
        user["IsActive"] = true;
        Passwords[Users.Insert(user)["Id"]!.ToString()] = password;
        return Reply(Store.Response(user));
    }

    public override Task<DynamicModel> ValidateUser(DynamicModel request, ServerCallContext context)
    {
        var login = Store.Parse(request.Message);
        var type = login["LoginType"].Deserialize<LoginType>();
        var user = Users.Items.Values.FirstOrDefault(user => Enum.IsDefined(type)
            && (type == LoginType.OTP || Same(user["UserName"]?.ToString(), login["UserName"]) && Same(Passwords.GetValueOrDefault(user["Id"]!.ToString()), login["Password"]))
            && (type == LoginType.UserNameAndPassword || Same(user["PhoneNumber"]?.ToString(), login["PhoneNumber"]) && CodeMatches(login)));
        if (user == null)
            return Reply(Store.Response(error: "Wrong user name, password or code"));
        return Reply(user["IsActive"]!.GetValue<bool>() ? Store.Response(user) : Store.Response(error: "User is disabled"));
    }

    public override Task<DynamicModel> RequestOTP(DynamicModel request, ServerCallContext context)
    {
        var otp = Store.Parse(request.Message);
        var phoneNumber = otp["PhoneNumber"]!.ToString();
        var registered = Users.Find("PhoneNumber", phoneNumber) != null;
        var check = otp["RegistrationCheckType"].Deserialize<RegistrationCheckTypeEnum>();
        if (check == RegistrationCheckTypeEnum.UserMustRegister && !registered || check == RegistrationCheckTypeEnum.UserMustNotRegister && registered)
            return Reply(Store.Response(error: registered ? "Phone number is already registered" : "Phone number is not registered"));
        var code = RandomNumberGenerator.GetInt32(100000, 1000000).ToString();
        Outbox[phoneNumber] = code;
        logger.LogInformation("SMS to {PhoneNumber}: {Code}", phoneNumber, code);
        return Reply(Store.Response());
    }

    public override Task<DynamicModel> ValidateOTPCode(DynamicModel request, ServerCallContext context) =>
        Reply(CodeMatches(Store.Parse(request.Message)) ? Store.Response() : Store.Response(error: "Wrong code"));

    public override Task<DynamicModel> ResetPassword(DynamicModel request, ServerCallContext context)
    {
        var reset = Store.Parse(request.Message);
        var user = Users.Find("PhoneNumber", reset["PhoneNumber"]?.ToString());
        if (user == null || !CodeMatches(reset))
            return Reply(Store.Response(error: "Wrong code"));
        Passwords[user["Id"]!.ToString()] = reset["NewPassword"]?.ToString();
        return Reply(Store.Response());
    }

    public override async Task<DynamicModel> GetCurrentUserRoles(DynamicModel request, ServerCallContext context) =>
        new() { Message = Users.Items.TryGetValue(await TokenStub.BearerUser(context, configuration) ?? string.Empty, out var user)
            ? Store.Response(user["Roles"]) : Store.Response(error: "Not signed in") };

    private static Task<DynamicModel> SetActive(string id, bool active)
    {
        if (!Users.Items.TryGetValue(id, out var user))
            return Reply(Store.Response(error: "Item not found"));
        user["IsActive"] = active;
        return Reply(Store.Response());
    }

    private static bool CodeMatches(JsonObject request) =>
        Same(Outbox.GetValueOrDefault(request["PhoneNumber"]?.ToString() ?? string.Empty), request["Code"]);

    private static bool Same(string? expected, JsonNode? given) => !string.IsNullOrEmpty(expected) && expected == given?.ToString();

    internal static Task<DynamicModel> Reply(string message) => Task.FromResult(new DynamicModel { Message = message });
}

public class TokenStub(IConfiguration configuration) : TokenGRPCService.TokenGRPCServiceBase
{
    private static readonly ConcurrentDictionary<string, string> SSOKeys = new(), RefreshTokens = new(), Revoked = new();

    public override async Task<DynamicModel> GenerateSSOKey(DynamicModel request, ServerCallContext context)
    {
        // With no GenerateSSOKeyDto the key is for the user of the bearer token.
        var userId = JsonNode.Parse(request.Message)?["UserId"]?.ToString() ?? await BearerUser(context, configuration);
        if (userId == null || !UserStub.Users.Items.ContainsKey(userId))
            return new() { Message = Store.Response(error: "Unknown user") };
        var key = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
        SSOKeys[key] = userId;
        return new() { Message = Store.Response(key) };
    }

    public override Task<DynamicModel> GenerateToken(DynamicModel request, ServerCallContext context) =>
        UserStub.Reply(SSOKeys.TryRemove(Store.Parse(request.Message)["SSOKey"]?.ToString() ?? string.Empty, out var userId)
            ? NewTokens(userId) : Store.Response(error: "Unknown SSO key"));

    public override Task<DynamicModel> GenerateRefreshToken(DynamicModel request, ServerCallContext context) =>
        UserStub.Reply(!Revoked.ContainsKey(request.Message) && RefreshTokens.TryRemove(request.Message, out var userId)
            ? NewTokens(userId) : Store.Response(error: "Unknown or revoked refresh token"));

    public override Task<DynamicModel> Revoke(DynamicModel request, ServerCallContext context)
    {
        Revoked[Store.Parse(request.Message)["Token"]!.ToString()] = string.Empty;
        return UserStub.Reply(Store.Response());
    }

    public override Task<DynamicModel> CheckTokenRevoked(DynamicModel request, ServerCallContext context) =>
        UserStub.Reply(Revoked.ContainsKey(request.Message) ? Store.Response(error: "Token is revoked") : Store.Response());

    private string NewTokens(string userId)
    {
        var expireDate = DateTime.UtcNow.AddHours(1);
        var accessToken = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
        {
            Issuer = configuration["JWTConfig:issuer"],
            Audience = configuration["JWTConfig:audience"],
            Expires = expireDate,
            Claims = new Dictionary<string, object> { ["sub"] = userId, ["jti"] = Guid.NewGuid().ToString() },
            SigningCredentials = new SigningCredentials(SigningKey(configuration), SecurityAlgorithms.HmacSha256),
        });
        var refreshToken = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
        RefreshTokens[refreshToken] = userId;
        return Store.Response(new JsonObject { ["AccessToken"] = accessToken, ["RefreshToken"] = refreshToken, ["ExpireDate"] = expireDate });
    }

    // The user id of a valid, unrevoked access token in the Authorization header.
    internal static async Task<string?> BearerUser(ServerCallContext context, IConfiguration configuration)
    {
        var token = context.RequestHeaders.GetValue("authorization")?.Replace("Bearer ", string.Empty) ?? string.Empty;
        var result = await new JsonWebTokenHandler().ValidateTokenAsync(token, new TokenValidationParameters
        {
            ValidIssuer = configuration["JWTConfig:issuer"],
            ValidAudience = configuration["JWTConfig:audience"],
            IssuerSigningKey = SigningKey(configuration),
        });
        return result.IsValid && !Revoked.ContainsKey(token) ? result.ClaimsIdentity.FindFirst("sub")?.Value : null;
    }

    // Read as the program's SSOActivator reads it.
    private static SymmetricSecurityKey SigningKey(IConfiguration configuration) => new(Encoding.ASCII.GetBytes(configuration["JWTConfig:key"]!));
}
