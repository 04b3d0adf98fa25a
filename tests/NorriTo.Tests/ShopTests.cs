/*
 * Tests the shop, item and comment pages through the running site. They cover the shop header,
 * notice, ads and items on sale, pages for other shop types, and the redirects for a bad or
 * missing id. They also cover the favourite toggle and back link, and paged comments that change a
 * shop's score and delivery time.
 */
using Xunit;

namespace NorriTo.Tests;

[Collection("Site")]
public class ShopTests
{
    /// <summary>
    /// UniqueID prefix of the comment control on a shop or item page.
    /// </summary>
    const string Comment = "ctl00$Main$CommentbyItem1$";

    [Fact]
    public async Task ShopPageShowsTheShopItsNoticeAdsAndItemsOnSaleWithHotOnesApart()
    {
        var browser = new Browser();
        await browser.Get("/Shop.aspx?id=1");
        string text = browser.Text;
        // A shop without comments shows 0 stars, 0 raters and 0 minutes, along with the schools it
        // serves.
        Assert.Contains("快乐餐厅 评分： 0星(0人评价) 服务学校： 东方大学，东湖学院 平均送达时间： 0分钟 电话： 13800000001 地址： 东方大学北门", text);
        Assert.Contains("公告： 本周全场九折", text);
        Assert.Contains("blank.png?ad=1", browser.Html);
        Assert.DoesNotContain("blank.png?ad=3", browser.Html);
        // Hot items are listed first and are listed again under all items. An item that is not on
        // sale never appears.
        Assert.Contains("热销 宫保鸡丁 12元 加入购物车 鱼香肉丝 11元 加入购物车 全部商品 番茄炒蛋 8元 加入购物车 米饭 1.5元", text);
        Assert.DoesNotContain("红烧肉", text);
        Assert.Contains("href='/Order/ShoppingCart.aspx?addItem=1'", browser.Html);
    }

    [Fact]
    public async Task ShopPagesOfOtherTypesListTheShopsItems()
    {
        var browser = new Browser();
        await browser.Get("/Hotel.aspx?id=5");
        Assert.Contains("西山宾馆", browser.Text);
        Assert.Contains("标准间 150元 两张单人床 大床房 168元 一张双人床 标准间 150元", browser.Text);
        Assert.Contains("blank.png?ad=7", browser.Html);
        await browser.Get("/Life.aspx?id=4");
        Assert.Contains("洗衬衫 6元 每件", browser.Text);
    }

    [Fact]
    public async Task ABadShopIdGoesToPageNotFoundAndNoIdToTheHomePage()
    {
        var browser = new Browser();
        await browser.Get("/Shop.aspx?id=abc");
        // An id that is not a number goes to PageNotFound, a missing id goes to the home page, and
        // an unknown numeric item id also goes to PageNotFound.
        Assert.EndsWith("/ErrorPage/PageNotFound.aspx", browser.Url);
        await browser.Get("/Shop.aspx");
        Assert.EndsWith("/Default.aspx", browser.Url);
        await browser.Get("/Item.aspx?id=999");
        Assert.EndsWith("/ErrorPage/PageNotFound.aspx", browser.Url);
    }

    [Fact]
    public async Task ItemPageTogglesTheFavouriteAndGoesBackToTheShopOfItsType()
    {
        var browser = new Browser();
        await browser.Get("/Item.aspx?id=8");
        Assert.Contains("黑白打印 原价： 0.5元 现价： 0.3元 每页", browser.Text);
        // Item 8 has no add-to-cart link, while item 6 below has one.
        Assert.DoesNotContain("加入购物车", browser.Text);
        Assert.Contains("value=\"加入收藏\"", browser.Html);
        // Each press flips the favourite, so the button text alternates between "加入收藏" and "已收藏".
        await browser.Click("ctl00$Main$ItemDetail1$Button_Add_To_Favorite");
        await browser.Get("/Item.aspx?id=8");
        Assert.Contains("value=\"已收藏\"", browser.Html);
        await browser.Click("ctl00$Main$ItemDetail1$Button_Add_To_Favorite");
        Assert.Contains("value=\"加入收藏\"", browser.Html);
        // BackToShop goes to the page for the item's shop type, here Medium.aspx of shop 3.
        await browser.Click("ctl00$Main$ItemDetail1$BackToShop");
        Assert.EndsWith("/Medium.aspx?id=3", browser.Url);

        await browser.Get("/Item.aspx?id=6");
        Assert.Contains("href=\"/Order/ShoppingCart.aspx?addItem=6\"", browser.Html);
    }

    [Fact]
    public async Task PostedCommentsShowFiveAPageAndMoveTheShopsScoreAndShipTime()
    {
        var browser = new Browser();
        await browser.Get("/Shop.aspx?id=6");
        // A visitor sees a sign-in prompt instead of the comment form.
        Assert.Contains("登录 后发表评论", browser.Text);
        await browser.SignIn("zhangsan");
        await browser.Get("/Shop.aspx?id=6");
        // Posts six comments through the hidden score and time fields. The first five give score 5
        // and time code 3, and the sixth gives score 2 and time code 1.
        for (int i = 1; i <= 6; i++)
        {
            await browser.Click(Comment + "LoginViewComment$Button_upload", new()
            {
                [Comment + "LoginViewComment$Hidden_Comment_Score"] = i == 6 ? "2" : "5",
                [Comment + "LoginViewComment$Hidden_Comment_Time"] = i == 6 ? "1" : "3",
                [Comment + "LoginViewComment$TextBox_Comment"] = "第" + i + "条"
            });
        }
        // Score average (5 × 5 + 2) / 6 = 27 / 6 = 4.5 over 6 raters.
        Assert.Contains("评分： 4.5星(6人评价)", browser.Text);
        Assert.Contains("平均送达时间： 38分钟", browser.Text);
        Assert.Contains("zhangsan 2星", browser.Text);
        Assert.Contains("第6条", browser.Text);
        // Comments show newest first, five per page, so page 1 holds comments 6 to 2 and comment 1
        // moves to page 2.
        Assert.DoesNotContain("第1条", browser.Text);
        Assert.Contains("第 1 / 2 页", browser.Text);

        await browser.Get("/SearchResult.aspx?keywords=" + Uri.EscapeDataString("西山小吃"));
        // The new score also shows in search results and in the home page list for that school.
        Assert.Contains("西山小吃 4.5星", browser.Text);
        await browser.Get("/");
        await browser.Post(new(), "ctl00$Main$AreaChoose1$RepAreaList$ctl01$RepSchoolList$ctl00$ButtonSwitchSchool");
        Assert.Contains("西山小吃 4.5星", browser.Text);

        await browser.Get("/Shop.aspx?id=6");
        await browser.Post(new(), Comment + "NextButton");
        Assert.Contains("第1条", browser.Text);
        Assert.DoesNotContain("第6条", browser.Text);
        Assert.Contains("第 2 / 2 页", browser.Text);

        await browser.Get("/Shop.aspx?id=6");
        // A score of 6 is outside the accepted range, so this comment leaves both the score and
        // the rater count unchanged.
        await browser.Click(Comment + "LoginViewComment$Button_upload", new()
        {
            [Comment + "LoginViewComment$Hidden_Comment_Score"] = "6",
            [Comment + "LoginViewComment$TextBox_Comment"] = "超出范围"
        });
        await browser.Get("/Shop.aspx?id=6");
        Assert.Contains("评分： 4.5星(6人评价)", browser.Text);
    }
}
