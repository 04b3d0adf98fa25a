/*
 * Tests the shopping cart and checkout end to end. Lines are added through the addItem query
 * string, then changed, checked out, or made to fail with an SQLite trigger. Because the site and
 * its database are shared by the "Site" collection, order totals are compared with counts read
 * from the statistics page before each action.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace NorriTo.Tests;

[Collection("Site")]
public class CartTests
{
    /// <summary>
    /// Prefix of the cart control's UniqueIDs. Row adds the repeater, whose rows are named ctl01,
    /// ctl02 and so on, in cart order.
    /// </summary>
    const string Cart = "ctl00$Main$ShoppingCartControl1$";
    const string Row = Cart + "repShoppingCart$";

    /// <summary>Today's, this month's and all orders of a shop, as the statistics page shows them.</summary>
    static async Task<int[]> OrderCounts(string areaId, string shopId)
    {
        var browser = new Browser();
        await browser.Get("/Order/Count.aspx");
        // The statistics page opens on area 1, so only another area needs the AutoPostBack that
        // reloads the shop list before a shop is picked.
        if (areaId != "1")
            await browser.Post(new() { ["ctl00$Main$SearchOrderCount1$AreaIdDropDownList"] = areaId }, "ctl00$Main$SearchOrderCount1$AreaIdDropDownList");
        await browser.Click("ctl00$Main$SearchOrderCount1$Button1", new() { ["ctl00$Main$SearchOrderCount1$ShopNameDropDownList"] = shopId });
        // Reads each "订单： n" figure in page order, giving today, this month and all time.
        return Regex.Matches(browser.Text, @"订单： (\d+)").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
    }

    [Fact]
    public async Task CartLinesChangeWithPlusMinusTypedQuantitiesAndDeleteAndSurviveAReload()
    {
        var browser = new Browser();
        await browser.Get("/Order/ShoppingCart.aspx");
        Assert.Contains("购物车里没东西了", browser.Text);
        await browser.Get("/Order/ShoppingCart.aspx?addItem=1");
        await browser.Get("/Order/ShoppingCart.aspx?addItem=6");
        await browser.Get("/Order/ShoppingCart.aspx?addItem=1");
        // Adding item 1 twice gives one line of 2 × 12 = 24. With item 6 at 1.5, the total is
        // 25.50.
        Assert.Contains("宫保鸡丁 12元 － ＋ 24元 矿泉水 1.5元 － ＋ 1.5元 总计：￥25.50", browser.Text);

        await browser.Post(new(), Row + "ctl02$btnAdd");
        await browser.Post(new(), Row + "ctl01$btnReduce");
        Assert.Contains("宫保鸡丁 12元 － ＋ 12元 矿泉水 1.5元 － ＋ 3.0元 总计：￥15.00", browser.Text);

        // btnTotal applies the typed quantities, 3 × 12 = 36, and a quantity of 0 removes that
        // line.
        await browser.Click(Cart + "btnTotal", new() { [Row + "ctl01$txtQuantity"] = "3", [Row + "ctl02$txtQuantity"] = "0" });
        await browser.Get("/Order/ShoppingCart.aspx");
        Assert.Contains("宫保鸡丁 12元 － ＋ 36元 总计：￥36.00", browser.Text);
        Assert.DoesNotContain("矿泉水", browser.Text);

        await browser.Click(Row + "ctl01$btnDelete");
        Assert.Contains("购物车里没东西了", browser.Text);
        await browser.Get("/Order/ShoppingCart.aspx");
        Assert.Contains("购物车里没东西了", browser.Text);
    }

    [Fact]
    public async Task CheckingOutTheWholeCartMakesAnOrderForEachShopAndEmptiesIt()
    {
        // Counts for shop 2 of area 1 and shop 6 of area 2, taken first so the test holds whatever
        // orders earlier tests stored.
        int[] market = await OrderCounts("1", "2"), snack = await OrderCounts("2", "6");
        var browser = new Browser();
        await browser.Get("/Order/ShoppingCart.aspx?addItem=7");
        await browser.Get("/Order/ShoppingCart.aspx?addItem=6");
        await browser.Get("/Order/ShoppingCart.aspx?addItem=12");
        // Caculate checks out the whole cart. Items 7 and 6 go to one shop and item 12 to the
        // other, so each shop's counts grow by exactly one.
        await browser.Click(Cart + "Caculate");
        Assert.Contains("购物车里没东西了", browser.Text);
        Assert.Equal(market.Select(count => count + 1), await OrderCounts("1", "2"));
        Assert.Equal(snack.Select(count => count + 1), await OrderCounts("2", "6"));
    }

    [Fact]
    public async Task CheckoutThatFailsForOneShopSaysSoAndKeepsItsLinesAndStoresTheOthersWithTheirTotals()
    {
        var browser = new Browser();
        foreach (int item in new[] { 7, 7, 6, 12 })
            await browser.Get("/Order/ShoppingCart.aspx?addItem=" + item);
        // The trigger aborts every insert of an order for shop 6, so only that shop's part of the
        // checkout fails.
        Site.Sql("CREATE TRIGGER SnackClosed BEFORE INSERT ON Orders WHEN NEW.ShopId = 6 BEGIN SELECT RAISE(ABORT, 'closed'); END");
        try
        {
            await browser.Click(Cart + "Caculate");
            // The failure shows as a script alert. The failing shop's line stays in the cart, and
            // the other shop's lines are gone.
            Assert.Contains("alert('写入失败')", browser.Html);
            Assert.Contains("煎饼果子 5元 － ＋ 5元 总计：￥5.00", browser.Text);
            Assert.DoesNotContain("方便面", browser.Text);
            // sqlite3 prints columns joined by "|". The newest order is shop 2's, with total 9.5 =
            // 2 × 4 + 1.5 for items 7, 7 and 6, and an empty phone.
            Assert.Equal("2|9.5|", Site.Sql("SELECT ShopId, Total, Phone FROM Orders ORDER BY OrderId DESC LIMIT 1"));

            // Items 1 and 4 cost 12 + 1.5, so shop 1's stored total below is 13.5, while shop 6
            // fails again.
            await browser.Get("/Order/ShoppingCart.aspx?addItem=1");
            await browser.Get("/Order/ShoppingCart.aspx?addItem=4");
            await browser.Get("/Shop.aspx?id=1");
            await browser.Click("ctl00$Main$ShoppingCart1$Caculate");
            Assert.Contains("alert('写入失败')", browser.Html);
            Assert.Equal("1|13.5|", Site.Sql("SELECT ShopId, Total, Phone FROM Orders ORDER BY OrderId DESC LIMIT 1"));
        }
        finally
        {
            // Drops the trigger even when an assertion above fails, so later tests can store shop
            // 6 orders.
            Site.Sql("DROP TRIGGER SnackClosed");
        }
        await browser.Get("/Order/ShoppingCart.aspx");
        Assert.Contains("煎饼果子 5元 － ＋ 5元 总计：￥5.00", browser.Text);
        Assert.DoesNotContain("宫保鸡丁", browser.Text);
    }

    [Fact]
    public async Task CompletingAShopsCartAsksToSignInAndBindAPhoneThenStoresTheOrder()
    {
        int[] before = await OrderCounts("1", "1");
        var browser = new Browser();
        await browser.Get("/Shop.aspx?id=1");
        // A visitor who completes a shop's cart is sent to the login page with a ReturnUrl.
        await browser.Click("ctl00$Main$ShoppingCart1$complete_button");
        Assert.Contains("/Account/Login.aspx?ReturnUrl=", browser.Url);
        await browser.Click("ctl00$Main$Login1$LoginButton", new() { ["ctl00$Main$Login1$UserName"] = "lisi", ["ctl00$Main$Login1$Password"] = "wrong" });
        Assert.Contains("用户名或密码不正确", browser.Text);
        await browser.Click("ctl00$Main$Login1$LoginButton", new() { ["ctl00$Main$Login1$UserName"] = "lisi", ["ctl00$Main$Login1$Password"] = "123456" });
        // A wrong password keeps the visitor on the login page. The right one returns to the shop
        // through ReturnUrl.
        Assert.EndsWith("/Shop.aspx?id=1", browser.Url);
        Assert.Contains("你好， lisi", browser.Text);

        await browser.Get("/Order/ShoppingCart.aspx?addItem=2");
        await browser.Get("/Order/ShoppingCart.aspx?addItem=2");
        await browser.Get("/Order/ShoppingCart.aspx?addItem=4");
        await browser.Get("/Order/ShoppingCart.aspx?addItem=6");
        await browser.Get("/Shop.aspx?id=1");
        // The shop page lists only its own lines: item 2 twice at 11 each and item 4 once. Item 6
        // of another shop is not shown.
        Assert.Contains("快乐餐厅 的购物车 鱼香肉丝 × 2，11元 米饭 × 1，1.5元 订餐电话： 13800000001", browser.Text);
        await browser.Click("ctl00$Main$ShoppingCart1$complete_button");
        // A signed-in user with no phone bound is sent to Bind before the order is stored.
        Assert.Contains("/Account/Bind.aspx?ReturnUrl=", browser.Url);
        await browser.Click("ctl00$Main$ButtonBind", new() { ["ctl00$Main$TextBoxPhone"] = "13911112222" });
        Assert.EndsWith("/Shop.aspx?id=1", browser.Url);
        await browser.Click("ctl00$Main$ShoppingCart1$complete_button");
        Assert.EndsWith("/BuySuccess.aspx", browser.Url);
        Assert.Contains("购买成功", browser.Text);

        // Completing removes only shop 1's lines, and the water from another shop stays in the
        // cart.
        await browser.Get("/Order/ShoppingCart.aspx");
        Assert.Contains("矿泉水", browser.Text);
        Assert.DoesNotContain("鱼香肉丝", browser.Text);
        await browser.Get("/Order/Default.aspx");
        // Each order line shows price × quantity = subtotal: 11 × 2 = 22 and 1.5 × 1 = 1.5.
        Assert.Contains("快乐餐厅 购买人：lisi 电话：13911112222 鱼香肉丝：11元 × 2 = 22 元 米饭：1.5元 × 1 = 1.5 元", browser.Text);
        Assert.Contains("Shop.aspx?id=1\">快乐餐厅", browser.Html);
        Assert.Equal(before.Select(count => count + 1), await OrderCounts("1", "1"));
    }

    [Fact]
    public async Task StatisticsCountAnOrderOfLastYearInAllButNotInTodayOrThisMonth()
    {
        int[] before = await OrderCounts("1", "2");
        // Inserts an order dated one year back straight into Orders. The values follow the table's
        // column order.
        Site.Sql("INSERT INTO Orders VALUES (NULL, 'zhangsan', 2, datetime('now', '-1 year'), 'zhangsan', 1, '', 1, 110, 1, '')");
        // Only the all-time figure grows. Today's and this month's figures must be unchanged.
        Assert.Equal(new[] { before[0], before[1], before[2] + 1 }, await OrderCounts("1", "2"));
    }

    [Fact]
    public async Task OrderPagesAskAVisitorToSignInFirst()
    {
        var browser = new Browser();
        await browser.Get("/Order/Default.aspx");
        // The ReturnUrl keeps the requested path, encoded with lowercase "%2f".
        Assert.Contains("/Account/Login.aspx?ReturnUrl=%2fOrder%2fDefault.aspx", browser.Url);
    }
}
