/*
 * Registers the user and token services as transient and configures JWT bearer authentication as
 * both the default authenticate and challenge scheme. Issuer, audience and signing key come from
 * the JWTConfig section. Incoming tokens are checked for issuer, audience, lifetime and signing
 * key.
 */
using Pelrovio.VALTAZA.EndPoint.Application.Services.Tokens;
using Pelrovio.VALTAZA.EndPoint.Application.Services.Users;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.IdentityModel.Tokens;
using System.Text;

namespace Pelrovio.VALTAZA.EndPoint.Activator
{
    public static class SSOActivator
    {
        public static IServiceCollection AddSSOService(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddTransient<IUserService, UserService>();
            services.AddTransient<ITokenService, TokenService>();

            // These throws run during registration, not inside the bearer options callback, so a
            // missing setting stops startup with an exception naming that key.
            string issuer = configuration["JWTConfig:issuer"] ?? throw new ArgumentNullException("JWTConfig:issuer");
            string audience = configuration["JWTConfig:audience"] ?? throw new ArgumentNullException("JWTConfig:audience");
            string key = configuration["JWTConfig:key"] ?? throw new ArgumentNullException("JWTConfig:key");

            services.AddAuthentication(options =>
            {
                options.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
                options.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
            })
            .AddJwtBearer(options =>
            {
                options.TokenValidationParameters = new()
                {
                    ValidateIssuer = true,
                    ValidateAudience = true,
                    ValidateLifetime = true,
                    ValidateIssuerSigningKey = true,
                    ValidIssuer = issuer,
                    ValidAudience = audience,
                    IssuerSigningKey = new SymmetricSecurityKey(Encoding.ASCII.GetBytes(key)),
                };
            });

            return services;
        }
    }
}
