/*
 * Drives the running site through Browser to test the account page. It checks that the page needs
 * a sign-in, that the area list reloads the school list by postback, and that a saved profile and
 * its uploaded avatar show again after a reload and beside the user's comments.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace NorriTo.Tests;

[Collection("Site")]
public class AccountTests
{
    /// <summary>
    /// Prefix of the UniqueIDs of the account form's controls. The tests append a control ID to it
    /// to post that control or find it in the markup.
    /// </summary>
    const string Form = "ctl00$Main$AccountForm1$";

    /// <summary>
    /// Cuts the named select's markup out of the page and joins the text of its options with
    /// commas, e.g. "东区,西区". When the select is absent, no options match and the result is an empty
    /// string.
    /// </summary>
    static string Options(Browser browser, string list) =>
        string.Join(",", Regex.Matches(Regex.Match(browser.Html, $@"(?s)name=""{Regex.Escape(Form + list)}"".*?</select>").Value, ">([^<]+)</option>").Select(m => m.Groups[1].Value));

    [Fact]
    public async Task AccountPageAsksToSignInFirst()
    {
        var browser = new Browser();
        await browser.Get("/Account/Default.aspx");
        Assert.Contains("/Account/Login.aspx?ReturnUrl=", browser.Url);
    }

    [Fact]
    public async Task ChangingSchoolListsTheChosenAreasSchoolsAndShowsTheChosenOne()
    {
        var browser = new Browser();
        await browser.SignIn("zhangsan");
        await browser.Get("/Account/Default.aspx");
        // The area and school lists are rendered only after ChangeSchoolButton is pressed.
        Assert.DoesNotContain(Form + "DropList_Area", browser.Html);
        await browser.Click(Form + "ChangeSchoolButton");
        Assert.Equal("东区,西区", Options(browser, "DropList_Area"));
        Assert.Equal("东方大学,东湖学院", Options(browser, "DropList_School"));
        // Naming the area list as the event target fires its AutoPostBack, which reloads the
        // school list with the schools of area 2.
        await browser.Post(new() { [Form + "DropList_Area"] = "2" }, Form + "DropList_Area");
        Assert.Equal("西山大学,西林学院", Options(browser, "DropList_School"));
        // Choosing a school writes its name into the school text box and hides both lists again.
        await browser.Post(new() { [Form + "DropList_School"] = "4" }, Form + "DropList_School");
        Assert.Contains("value=\"西林学院\"", browser.Html);
        Assert.DoesNotContain(Form + "DropList_Area", browser.Html);

        await browser.Click(Form + "BindPhoneNumber");
        Assert.EndsWith("/Account/Bind.aspx", browser.Url);
    }

    [Fact]
    public async Task SavedAccountWithItsAvatarShowsAfterAReloadAndInComments()
    {
        var browser = new Browser();
        await browser.SignIn("wangwu");
        await browser.Get("/Item.aspx?id=9");
        await browser.Click("ctl00$Main$CommentbyItem1$LoginViewComment$Button_upload",
            new() { ["ctl00$Main$CommentbyItem1$LoginViewComment$TextBox_Comment"] = "洗得干净" });
        Assert.Contains("wangwu 5星", browser.Text);

        await browser.Get("/Account/Default.aspx");
        await browser.Click(Form + "ChangeSchoolButton");
        await browser.Post(new() { [Form + "DropList_Area"] = "2" }, Form + "DropList_Area");
        // Bytes from the inline Base64 string, uploaded below as "me.png". The stored file is
        // later fetched and compared with them byte for byte.
        byte[] avatar = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR4nGNgYGD4DwABBAEAX+XDSwAAAABJRU5ErkJggg==");
        await browser.Post(new()
        {
            ["ctl00$Main$ButtonSave"] = "保存",
            [Form + "DropList_School"] = "3",
            [Form + "TextBox_Name"] = "王五",
            [Form + "Sex"] = "RadioButton_Sex_Female",
            [Form + "TextBox_Phone"] = "13700001111",
            [Form + "TextBox_Email"] = "wangwu@example.com",
            [Form + "TextBox_Addr_Detail"] = "3号楼"
        }, file: (Form + "FileUploadUserIcon", avatar, "me.png"));

        await browser.Get("/Account/Default.aspx");
        foreach (string value in new[] { "王五", "13700001111", "wangwu@example.com", "3号楼", "西山大学" })
            Assert.Contains($"value=\"{value}\"", browser.Html);
        Assert.Matches("value=\"RadioButton_Sex_Female\" checked", browser.Html);
        // Takes the avatar path as the page renders it, without leading dots and slashes. It can
        // then be fetched from the site root and looked for on later pages.
        string image = Regex.Match(browser.Html, @"src=""[./]*(Upload/UserImg/\w+\.png)""").Groups[1].Value;
        Assert.Equal(avatar, await new HttpClient().GetByteArrayAsync(Site.Address + "/" + image));

        // A non-image upload must not give a successful response. Browser.Read then fails its
        // assertion with the page in the message, so the refusal text is read from the exception.
        var refused = await Assert.ThrowsAnyAsync<Exception>(() => browser.Post(new() { ["ctl00$Main$ButtonSave"] = "保存" }, file: (Form + "FileUploadUserIcon", "笔记"u8.ToArray(), "notes.txt")));
        Assert.Contains("只能上传图片", refused.Message);
        await browser.Get("/Account/Default.aspx");
        // Saving again without a new file must keep both the chosen school and the earlier avatar.
        await browser.Click("ctl00$Main$ButtonSave");
        Assert.Contains("value=\"西山大学\"", browser.Html);
        Assert.Contains(image, browser.Html);

        await browser.Get("/Item.aspx?id=9");
        Assert.Contains("王五 5星", browser.Text);
        Assert.Contains(image, browser.Html);
    }
}
