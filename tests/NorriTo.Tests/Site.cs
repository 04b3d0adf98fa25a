using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using Xunit;

namespace NorriTo.Tests;

/// <summary>
/// Starts the site through the README's start.sh on its own port, with a fresh copy of src/ and its database,
/// and stops it after the tests. Fails with the host's compile error when the first page does not come up.
/// </summary>
public sealed class Site : IDisposable
{
    /// <summary>
    /// The port must match the argument passed to start.sh in the constructor.
    /// </summary>
    public const string Address = "http://127.0.0.1:8090";
    static readonly string runDir = Path.Combine(Path.GetTempPath(), "norrito-tests");
    readonly Process process;

    /// <summary>Runs SQL on the started site's database and gives back what it prints.</summary>
    public static string Sql(string sql)
    {
        // Reads the database file directly, so sqlite3 must be on PATH.
        var sqlite = Process.Start(new ProcessStartInfo("sqlite3", new[] { Path.Combine(runDir, "site/App_Data/NorriTo.db"), sql }) { RedirectStandardOutput = true });
        string output = sqlite.StandardOutput.ReadToEnd();
        sqlite.WaitForExit();
        return output.Trim();
    }

    public Site()
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "start.sh"))) root = Path.GetDirectoryName(root);
        var start = new ProcessStartInfo("bash", "start.sh 8090") { WorkingDirectory = root };
        start.Environment["FRESH"] = "1";
        start.Environment["RUN_DIR"] = runDir;
        process = Process.Start(start);
        // The first request can take long while the site compiles, hence the three-minute timeout.
        using var client = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };
        for (var deadline = DateTime.Now.AddMinutes(3); ; Thread.Sleep(1000))
        {
            try
            {
                var response = client.GetAsync(Address + "/").Result;
                if (response.IsSuccessStatusCode) return;
                // Past the deadline a 502 falls through and is reported as a failure.
                if (response.StatusCode == HttpStatusCode.BadGateway && DateTime.Now < deadline) continue; // nginx is up before Mono
                string body = response.Content.ReadAsStringAsync().Result;
                // A constructor that throws yields no instance to dispose, so the started host is
                // stopped here.
                Dispose();
                throw new InvalidOperationException("The home page failed: " + WebUtility.HtmlDecode(string.Join("\n",
                    Regex.Matches(body, @"exceptionMessage"">([^<]*)|(\S+\(\d+,\d+\): error [^<]*)").Select(m => m.Groups[1].Value + m.Groups[2].Value))));
            }
            catch (AggregateException) when (DateTime.Now < deadline && !process.HasExited) { }
        }
    }

    public void Dispose()
    {
        // Kills the whole tree, since bash's child processes would otherwise keep the port.
        if (!process.HasExited) process.Kill(true);
    }
}

[CollectionDefinition("Site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>
/// A visitor's browser: keeps cookies, follows redirects, and posts a page's form back with its fields as a browser would.
/// </summary>
public class Browser
{
    /// <summary>
    /// Each Browser has its own cookies, so each is a separate visitor session.
    /// </summary>
    readonly HttpClient client = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(Site.Address) };
    public string Url;
    public string Html;

    public async Task<string> Get(string path) => Read(await client.GetAsync(path));

    /// <summary>Posts the current page's form with the given fields changed; eventTarget for link buttons and AutoPostBack lists.</summary>
    public async Task<string> Post(Dictionary<string, string> changes, string eventTarget = null, (string Name, byte[] Data, string FileName)? file = null)
    {
        var fields = FormFields(Html);
        // Given fields override those scraped from the page.
        foreach (var change in changes) fields[change.Key] = change.Value;
        if (eventTarget != null) fields["__EVENTTARGET"] = eventTarget;
        // Multipart so an uploaded file can go with the fields.
        var form = new MultipartFormDataContent();
        foreach (var field in fields) form.Add(new StringContent(field.Value), field.Key);
        if (file is { } f)
        {
            var content = new ByteArrayContent(f.Data);
            content.Headers.ContentType = new MediaTypeHeaderValue("image/png");
            form.Add(content, f.Name, f.FileName);
        }
        return Read(await client.PostAsync(Url, form));
    }

    /// <summary>Presses a button of the form (a plain or an image button).</summary>
    public Task<string> Click(string button, Dictionary<string, string> changes = null)
    {
        changes = new Dictionary<string, string>(changes ?? new());
        // The name suits a plain button, the .x/.y pair an image button. Sending all three works
        // for either.
        changes[button] = "x";
        changes[button + ".x"] = "1";
        changes[button + ".y"] = "1";
        return Post(changes);
    }

    string Read(HttpResponseMessage response)
    {
        // After redirects this is the final address, which is why tests compare Url with EndsWith.
        Url = response.RequestMessage.RequestUri.ToString();
        Html = response.Content.ReadAsStringAsync().Result;
        Assert.True(response.IsSuccessStatusCode, Url + "\n" + Html);
        return Html;
    }

    /// <summary>The page's text without tags, scripts and field values, its spaces collapsed.</summary>
    public string Text => Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(Html, @"(?s)<script.*?</script>|<style.*?</style>", ""), "<[^>]+>", " ")), @"\s+", " ");

    static Dictionary<string, string> FormFields(string html)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(html, "<input[^>]*>"))
        {
            string Attribute(string name) => WebUtility.HtmlDecode(Regex.Match(input.Value, $@"\b{name}=""([^""]*)""").Groups[1].Value);
            string type = Attribute("type");
            // Buttons are left out so only the one pressed through Click is sent.
            if (Attribute("name") == "" || type is "submit" or "image" or "button" or "file") continue;
            if (type is "radio" or "checkbox" && !input.Value.Contains("checked")) continue;
            fields[Attribute("name")] = Attribute("value");
        }
        foreach (Match select in Regex.Matches(html, @"(?s)<select[^>]*name=""([^""]*)""[^>]*>(.*?)</select>"))
        {
            var options = Regex.Matches(select.Groups[2].Value, @"<option([^>]*)value=""([^""]*)""");
            // Like a browser, a list with no selected option sends its first option.
            var chosen = options.FirstOrDefault(o => o.Groups[1].Value.Contains("selected")) ?? options.FirstOrDefault();
            if (chosen != null) fields[WebUtility.HtmlDecode(select.Groups[1].Value)] = WebUtility.HtmlDecode(chosen.Groups[2].Value);
        }
        foreach (Match area in Regex.Matches(html, @"(?s)<textarea[^>]*name=""([^""]*)""[^>]*>(.*?)</textarea>"))
            fields[WebUtility.HtmlDecode(area.Groups[1].Value)] = WebUtility.HtmlDecode(area.Groups[2].Value).TrimStart('\n');
        return fields;
    }

    public async Task SignIn(string user)
    {
        await Get("/Account/Login.aspx");
        await Click("ctl00$Main$Login1$LoginButton", new() { ["ctl00$Main$Login1$UserName"] = user, ["ctl00$Main$Login1$Password"] = "123456" });
    }
}
