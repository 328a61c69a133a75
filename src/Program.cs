/*
 * Builds and runs the web host: it passes the configuration to AddSSOService, registers the blog,
 * category, document and social media profile services as transient, then adds authentication
 * middleware and starts serving.
 */
using Pelrovio.VALTAZA.EndPoint.Activator;
using Pelrovio.VALTAZA.EndPoint.Application.Services.BlogCategories;
using Pelrovio.VALTAZA.EndPoint.Application.Services.Blogs;
using Pelrovio.VALTAZA.EndPoint.Application.Services.Documents;
using Pelrovio.VALTAZA.EndPoint.Application.Services.SocialMediaProfile;
using Pelrovio.VALTAZA.EndPoint.Application.Services.SocialMediaProfiles;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddSSOService(builder.Configuration);
builder.Services.AddTransient<IBlogService, BlogService>();
builder.Services.AddTransient<IBlogCategoryService, BlogCategoryService>();
builder.Services.AddTransient<IDocumentService, DocumentService>();
builder.Services.AddTransient<ISocialMediaProfileService, SocialMediaProfileService>();

// All registrations must come before Build, because the service collection becomes read-only after
// it.
var app = builder.Build();

app.UseAuthentication();

app.Run();
