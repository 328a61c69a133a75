/*
 * Drives the blog, blog-category, document and social-media-profile services from the shared
 * fixture through insert, lookup, listing, update and delete, checking each reply's IsSuccess and
 * Data. One StubsFixture instance serves every test in the collection, so each test searches only
 * by titles it inserts itself and works with the Ids its own inserts return.
 */
using Pelrovio.Library.Application.Dto.Pagination;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.BlogCategories;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Blogs;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.Documents;
using Pelrovio.VALTAZA.EndPoint.Application.Dtos.SocialMediaProfile;
using Pelrovio.VALTAZA.EndPoint.Application.Services.BlogCategories;
using Pelrovio.VALTAZA.EndPoint.Application.Services.Blogs;
using Pelrovio.VALTAZA.EndPoint.Application.Services.Documents;
using Pelrovio.VALTAZA.EndPoint.Application.Services.SocialMediaProfile;
using Pelrovio.VALTAZA.EndPoint.Domain.Enumeration.Blogs;

namespace Tests;

/// <summary>
/// Joining this collection gives the class the same StubsFixture instance as SignInTests, and xUnit
/// runs the tests of one collection one at a time rather than in parallel.
/// </summary>
[Collection("stubs")]
public class ContentTests(StubsFixture stubs)
{
    [Fact]
    public async Task Blogs()
    {
        var blogs = stubs.Get<IBlogService>();
        var zeta = (await blogs.Insert(new InsertBlogDto { Title = "Zeta festival", Content = "z", Type = BlogTypeEnum.Festival })).Data!;
        await blogs.Insert(new InsertBlogDto { Title = "Alpha festival", Content = "a", Type = BlogTypeEnum.Festival });
        await blogs.Insert(new InsertBlogDto { Title = "Beta festival", Content = "b", Type = BlogTypeEnum.News });

        // The title filter "FESTIVAL" should match all three blogs regardless of case, and the
        // Festival type drops Beta, so Count is 2. Sorted by title the order is Alpha, Zeta, and
        // page 1 of size 1 skips Alpha, leaving only Zeta.
        var page = await blogs.GetList(new PaginationRequestDto<BlogSearchDto, BlogSortEnum>
        {
            PageIndex = 1, PageSize = 1, SortType = BlogSortEnum.Title,
            SearchDto = new BlogSearchDto { Title = "FESTIVAL", Type = BlogTypeEnum.Festival },
        });
        Assert.Equal(2, page.Count);
        Assert.Equal("Zeta festival", Assert.Single(page.Data).Title);

        Assert.Equal("z", (await blogs.GetItemById(zeta.Id)).Data!.Content);
        Assert.Equal(zeta.Id, (await blogs.GetItemByTitle("Zeta festival")).Data!.Id);
        // A blog inserted without a publish status has no PublishDate; the update below sets
        // Published and expects the date to be filled, and after the rename the old title must no
        // longer resolve.
        Assert.Null(zeta.PublishDate);

        var updated = await blogs.Update(new UpdateBlogDto { Id = zeta.Id, Title = "Zeta", Content = "new", Type = BlogTypeEnum.News, PublishStatus = BlogPublishStatusEnum.Published });
        Assert.Equal("new", updated.Data!.Content);
        Assert.NotNull(updated.Data.PublishDate);
        Assert.False((await blogs.GetItemByTitle("Zeta festival")).IsSuccess);

        Assert.True((await blogs.Delete(zeta.Id)).IsSuccess);
        Assert.False((await blogs.GetItemById(zeta.Id)).IsSuccess);
    }

    [Fact]
    public async Task BlogCategories()
    {
        var categories = stubs.Get<IBlogCategoryService>();
        var sport = (await categories.Insert(new InsertBlogCategoryDto { Title = "Sport" })).Data!;
        await categories.Insert(new InsertBlogCategoryDto { Title = "Art" });

        Assert.Equal(sport.Id, (await categories.GetItemByTitle("Sport")).Data!.Id);
        // The search "spo" should match "Sport" regardless of case but not "Art", leaving exactly
        // one item.
        var page = await categories.GetList(new PaginationRequestDto<BlogCategorySearchDto> { PageSize = 10, SearchDto = new BlogCategorySearchDto { Title = "spo" } });
        Assert.Equal(sport.Id, Assert.Single(page.Data).Id);

        await categories.Update(new UpdateBlogCategoryDto { Id = sport.Id, Title = "Sports" });
        Assert.Equal("Sports", (await categories.GetItemById(sport.Id)).Data!.Title);
        Assert.True((await categories.Delete(sport.Id)).IsSuccess);
        Assert.False((await categories.GetItemByTitle("Sports")).IsSuccess);
    }

    [Fact]
    public async Task Documents()
    {
        var documents = stubs.Get<IDocumentService>();
        var id = (await documents.Insert(new InsertDocumentDto { FileName = "a.txt", Content = [1, 2, 3] })).Data!;

        // Insert replies with the new Id as a string, which Delete takes as a Guid; a second
        // delete of the same Id must fail because the record is already gone.
        Assert.True((await documents.Delete(Guid.Parse(id))).IsSuccess);
        Assert.False((await documents.Delete(Guid.Parse(id))).IsSuccess);
    }

    [Fact]
    public async Task SocialMediaProfiles()
    {
        var profiles = stubs.Get<ISocialMediaProfileService>();
        var profile = (await profiles.Insert(new SocialMediaProfilesDto { Title = "Channel", Url = "https://example.org/a" })).Data!;

        var page = await profiles.GetList(new PaginationRequestDto<SocialMediaSearchDto> { PageSize = 10, SearchDto = new SocialMediaSearchDto { Title = "chan" } });
        Assert.Equal(profile.Id, Assert.Single(page.Data).Id);
        Assert.Equal("Channel", (await profiles.GetItem(profile.Id)).Data!.Title);

        // The profile returned by Insert is edited and sent back whole as the update, and Delete
        // replies with a boolean in Data rather than an Id.
        profile.Url = "https://example.org/b";
        Assert.Equal(profile.Url, (await profiles.Update(profile)).Data!.Url);
        Assert.True((await profiles.Delete(profile.Id)).Data);
        Assert.False((await profiles.GetItem(profile.Id)).IsSuccess);
    }
}
