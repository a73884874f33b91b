/*
 * Drives the main window end to end, with files in a fresh temp folder serving as the site.
 * Profiles are written under api/users and the session is written to the session file. Each test
 * then runs a scrape, a continue, an export or a navigation, and checks the grid, progress bar,
 * buttons and saved session. Helpers read private fields by reflection and wait by pumping the
 * message loop.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using MiniExcelLibs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obsalin;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public partial class FrmElreLinTests
{
    /// <summary>
    /// xUnit builds one instance per test, so each test gets its own folder and shares no files.
    /// </summary>
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    public FrmElreLinTests()
    {
        // The working folder and the environment variable are process-wide, which is why parallel
        // runs are turned off above.
        Environment.CurrentDirectory = dir;
        Environment.SetEnvironmentVariable("OLX_URL", new Uri(dir).AbsoluteUri);
        Directory.CreateDirectory(Path.Combine(dir, "api", "users"));
        // With this context, awaits started on the test thread resume through the Windows Forms
        // message loop, which Until pumps.
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
    }

    /// <summary>
    /// NonPublic with Instance also finds protected fields of base classes, such as the dialog's OK
    /// button.
    /// </summary>
    static T Get<T>(object owner, string name) =>
        (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy).GetValue(owner);

    static void Until(Func<bool> done)
    {
        var watch = Stopwatch.StartNew();
        while (!done())
        {
            Assert.True(watch.Elapsed.TotalSeconds < 20, "timed out");
            // DoEvents lets timers, awaits and clicks run while the test waits; after 20 seconds
            // the test fails.
            Application.DoEvents();
            Thread.Sleep(10);
        }
    }

    /// <summary>
    /// Writes the raw profile body to a file named by the bare id under api/users.
    /// </summary>
    void Profile(int id, string json) => File.WriteAllText(Path.Combine(dir, "api", "users", id.ToString()), json);

    FrmElreLin Open(object session)
    {
        var json = JObject.FromObject(session);
        json["Code"] = "olx";
        File.WriteAllText("olx.json", json.ToString());
        var form = new FrmElreLin();
        form.Show();
        // The form is taken to be ready once its loading label is hidden.
        Until(() => !Get<Label>(form, "Waiting").Visible);
        return form;
    }

    static AppSession Session(Form form) => Get<AppSession>(form, "Session");

    void Scrape(Form form, bool stopAfterFirst = false)
    {
        Get<Button>(form, "BtnProses").PerformClick();
        // A second click right away stops the run, which the tests expect to end after the first
        // target.
        if (stopAfterFirst) Get<Button>(form, "BtnProses").PerformClick();
        Until(() => !Session(form).IsProcessing && Get<Button>(form, "BtnProses").Enabled);
    }

    /// <summary>
    /// Detail intervals of zero keep the scrape from pausing between profiles.
    /// </summary>
    static object Cfg(string initials = "", bool onlyPhone = false) => new
    {
        PhoneFormat = "Local-0*", FilterPhoneInitial = initials, IsSaveOnlyHasPhone = onlyPhone, IntervalDetailMin = 0, IntervalDetailMax = 0,
    };

    [Fact]
    public void ScrapeKeepsFilteredLeadsLogsFailuresAndEndsIdle()
    {
        Profile(1, "{\"data\":{\"id\":1,\"name\":\"Budi\",\"phone\":\"+62 812-345\"}}");
        Profile(2, "{\"data\":{\"id\":2,\"name\":\"No phone\"}}");
        Profile(3, "{\"data\":{\"id\":3,\"name\":\"Other\",\"phone\":\"0777\"}}");
        Profile(4, "not json");
        // Profile 1 passes; 2 has no phone while only leads with a phone are kept; 3 starts with
        // 07, outside the initials 8 and 9; 4 is not JSON and is logged.
        using var form = Open(new { Cfg = Cfg("8,9", true), Targets = new[] { new { Id = "1", Url = "u1" }, new { Id = "2", Url = "u2" }, new { Id = "3", Url = "u3" }, new { Id = "4", Url = "u4" } } });

        Scrape(form);

        var lead = Assert.Single(Get<LeadGrid>(form, "Result").Datas);
        // +62 812-345 becomes 0812345 in the local format: the country code turns into 0, and
        // spaces and dashes are removed.
        Assert.Equal(("1", "Budi", "0812345", "u1"), (lead.Id, lead.Name, lead.Phone, lead.Url));
        Assert.Contains("4", Assert.Single(Session(form).Logs).Message);
        // All four targets count toward progress, including the dropped and failed ones.
        Assert.Equal(4, Get<ProgressBar>(form, "Progres").Value);
        Assert.Equal("", Session(form).LastProcess);
        Assert.False(Get<Button>(form, "BtnContinue").Visible);
        var saved = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText("olx.json"));
        Assert.Empty(saved.Targets);
        Assert.Equal("0812345", Assert.Single(saved.Results).Phone);
    }

    [Fact]
    public void ScrapeStopsAtTargetLimit()
    {
        Profile(1, "{\"data\":{\"id\":1,\"phone\":\"0812\"}}");
        // The limit of one stops the run with the second target left and Continue shown.
        using var form = Open(new { TargetLimit = 1, Cfg = Cfg(), Targets = new[] { new { Id = "1" }, new { Id = "1" } } });

        Scrape(form);

        Assert.Single(Get<LeadGrid>(form, "Result").Datas);
        Assert.Single(Session(form).Targets);
        Assert.True(Get<Button>(form, "BtnContinue").Visible);
    }

    [Fact]
    public void StopThenContinueAfterReopeningGoesOnWithTheRest()
    {
        Profile(1, "{\"data\":{\"id\":1,\"phone\":\"0812\"}}");
        Profile(2, "{\"data\":{\"id\":2,\"phone\":\"0813\"}}");
        var form = Open(new { Cfg = Cfg(), Targets = new[] { new { Id = "1" }, new { Id = "2" } } });

        Scrape(form, stopAfterFirst: true);

        Assert.Equal("1", Assert.Single(Get<LeadGrid>(form, "Result").Datas).Id);
        Assert.True(Get<Button>(form, "BtnContinue").Visible);
        // Closing disposes the shown form; the new form reads the same session file and offers to
        // continue.
        form.Close();
        using var reopened = new FrmElreLin();
        reopened.Show();
        Assert.True(Get<Button>(reopened, "BtnContinue").Visible);
        Get<Button>(reopened, "BtnContinue").PerformClick();
        Until(() => !Session(reopened).IsProcessing);
        // Leads from both runs end up in the grid, in order.
        Assert.Equal(new[] { "1", "2" }, Get<LeadGrid>(reopened, "Result").Datas.Select(l => l.Id));
        Assert.Empty(Session(reopened).Targets);
        Assert.False(Get<Button>(reopened, "BtnContinue").Visible);
    }

    [Fact]
    public void ExportWritesTheLeadsToExcel()
    {
        using var form = Open(new { Results = new[] { new Lead { Id = "1", Name = "Budi", Phone = "0812", Url = "u1" }, new Lead { Id = "2", Name = "Ani" } } });
        var file = Path.Combine(dir, "leads.xlsx");

        // ExportToExcel is private, so it is called by reflection with the output path.
        typeof(FrmElreLin).GetMethod("ExportToExcel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { file });

        var rows = MiniExcel.Query<Lead>(file).ToList();
        Assert.Equal(new[] { "Budi", "Ani" }, rows.Select(r => r.Name));
        Assert.Equal("0812", rows[0].Phone);
    }

    [Fact]
    public void BlockedUrlDoesNotLoadWhileAnotherDoes()
    {
        File.WriteAllText(Path.Combine(dir, "page.txt"), "hello");
        File.WriteAllText(Path.Combine(dir, "ads.txt"), "advert");
        // The filter is the folder's URI followed by /ad*, so ads.txt matches and page.txt does
        // not.
        using var form = Open(new { Cfg = new { FilterUrls = new Uri(dir).AbsoluteUri + "/ad*" } });
        var browser = Get<WebView2>(form, "Browser");
        CoreWebView2NavigationCompletedEventArgs done = null;
        browser.NavigationCompleted += (sender, e) => done = e;

        // Navigate returns before the page loads, so completion is observed through the event.
        browser.CoreWebView2.Navigate(new Uri(Path.Combine(dir, "ads.txt")).AbsoluteUri);
        Until(() => done != null);
        Assert.False(done.IsSuccess);
        Assert.DoesNotContain("advert", browser.Text);

        // Cleared so the wait sees the second navigation's event, not the first.
        done = null;
        browser.CoreWebView2.Navigate(new Uri(Path.Combine(dir, "page.txt")).AbsoluteUri);
        Until(() => done != null);
        Assert.True(done.IsSuccess);
        Assert.Equal("hello", browser.Text);
    }
}
