/*
 * Tests the home page and search through the running site. They cover the default school's enabled
 * shops and ads, switching school with the area repeater's buttons, a choice that lasts into a new
 * request, and search results for shops and items, including an empty query.
 */
using Xunit;

namespace NorriTo.Tests;

[Collection("Site")]
public class HomeTests
{
    /// <summary>
    /// UniqueID prefix of the area repeater. Each area row holds a nested school repeater.
    /// </summary>
    const string Area = "ctl00$Main$AreaChoose1$RepAreaList$";

    [Fact]
    public async Task HomePageListsTheEnabledShopsOfTheSchoolWithScoresAndAds()
    {
        var browser = new Browser();
        await browser.Get("/");
        Assert.Contains("当前学校： 东方大学", browser.Text);
        // Areas and their schools are listed in id order, which gives the repeater rows used
        // below.
        Assert.Contains("东区： 东方大学 东湖学院 西区： 西山大学 西林学院", browser.Text);
        Assert.Contains("好又多超市 0星", browser.Text);
        Assert.Contains("href='/Shop.aspx?id=1'>快乐餐厅", browser.Html);
        Assert.Contains("href='/Medium.aspx?id=3'", browser.Html);
        Assert.Contains("href='/Life.aspx?id=4'", browser.Html);
        // Disabled shops and shops of other schools are not rendered.
        Assert.DoesNotContain("歇业饭馆", browser.Html);
        Assert.DoesNotContain("西山小吃", browser.Html);
        Assert.Contains("blank.png?ad=1", browser.Html);
    }

    [Fact]
    public async Task SwitchingSchoolChangesTheShownSchoolAndItsShops()
    {
        var browser = new Browser();
        await browser.Get("/");
        // Area row ctl01 is 西区 and its school row ctl00 is 西山大学, following the order checked
        // above.
        await browser.Post(new(), Area + "ctl01$RepSchoolList$ctl00$ButtonSwitchSchool");
        Assert.Contains("当前学校： 西山大学", browser.Text);
        Assert.Contains("西山小吃", browser.Html);
        Assert.Contains("href='/Hotel.aspx?id=5'", browser.Html);
        Assert.DoesNotContain("好又多超市", browser.Html);
        // A fresh GET still shows the switched school, because Browser keeps its cookies between
        // requests.
        await browser.Get("/");
        Assert.Contains("当前学校： 西山大学", browser.Text);
    }

    [Fact]
    public async Task SearchGoesToTheResultsAndAnEmptySearchStaysOnThePage()
    {
        var browser = new Browser();
        await browser.Get("/");
        // With no keywords, the search button stays on the current page instead of going to the
        // results.
        await browser.Click("ctl00$SearchControl1$SiteSearchButton");
        Assert.DoesNotContain("SearchResult", browser.Url);
        Assert.Contains("当前学校", browser.Text);

        await browser.Click("ctl00$SearchControl1$SiteSearchButton", new() { ["ctl00$SearchControl1$KeyWords"] = "快乐" });
        Assert.Contains("/SearchResult.aspx?keywords=", browser.Url);
        Assert.Contains("href='/Shop.aspx?id=1'>快乐餐厅", browser.Html);
        Assert.DoesNotContain("没有找到", browser.Text);

        // Search also matches item names, and an unmatched word shows the "nothing found" text.
        await browser.Get("/SearchResult.aspx?keywords=" + Uri.EscapeDataString("煎饼"));
        Assert.Contains("href='/Item.aspx?id=12'>煎饼果子", browser.Html);
        await browser.Get("/SearchResult.aspx?keywords=" + Uri.EscapeDataString("火锅"));
        Assert.Contains("没有找到相关的商店或商品", browser.Text);
    }
}
