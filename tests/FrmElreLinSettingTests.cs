/*
 * Tests the settings dialog opened from the main window. Each test writes a session file, opens
 * the form, fills in the dialog from a timer, and checks what OK, Cancel or Reset leave in memory
 * and on disk. The timer is needed because the click on Options does not return while the dialog
 * is open.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

public partial class FrmElreLinTests
{
    // Opens the dialog from the main window's Options button, lets change fill it in, and presses OK.
    static void Options(FrmElreLin form, Action<FrmElreLinSetting> change)
    {
        // An exception thrown inside a Tick handler would not reach the test, so it is caught here
        // and rethrown after the dialog closes.
        Exception failure = null;
        var timer = new Timer { Interval = 50, Enabled = true };
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.OfType<FrmElreLinSetting>().FirstOrDefault();
            if (dialog == null) return;
            // Disposing the timer on the first tick that finds the dialog makes change run only
            // once.
            timer.Dispose();
            try { change(dialog); } catch (Exception ex) { failure = ex; }
            // OK is pressed even after a failure, so the dialog closes and the PerformClick below
            // can return.
            Get<Button>(dialog, "btnOK").PerformClick();
        };
        Get<Button>(form, "BtnOtherOptions").PerformClick();
        if (failure != null) throw failure;
    }

    static string Text(Form dialog, string name) => Get<Control>(dialog, name).Text;
    static void Type(Form dialog, string name, string text) => Get<Control>(dialog, name).Text = text;

    [Fact]
    public void OkStoresTheSettingsAndSavesTheSession()
    {
        using var form = Open(new { Cfg = new { Username = "budi", PhoneFormat = "Local-0*", IntervalDetailMax = 7 } });

        Options(form, dialog =>
        {
            // The dialog is expected to show the stored values, with the interval number shown as
            // text.
            Assert.Equal(("budi", "Local-0*", "7"), (Text(dialog, "Username"), Text(dialog, "PhoneFormat"), Text(dialog, "IntervalDetailMax")));
            Assert.NotEqual(Text(dialog, "LblIntervalList"), Text(dialog, "LblIntervalDetail"));
            Type(dialog, "Username", "ani");
            Type(dialog, "Password", "secret");
            // An empty interval is expected to be saved as 500, and the trailing comma in the
            // filters to be dropped.
            Type(dialog, "IntervalListMin", "");
            Type(dialog, "IntervalDetailMin", "3");
            Type(dialog, "FilterUrls", "a*,b*,");
        });

        var cfg = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText("olx.json")).Cfg;
        Assert.Equal(("ani", 500, 3, "a*,b*"), (cfg.Username, cfg.IntervalListMin, cfg.IntervalDetailMin, cfg.FilterUrls));
        // The password is not saved as typed, yet reopening the dialog shows it in clear again.
        Assert.NotEqual("secret", cfg.Password);
        Options(form, dialog => Assert.Equal("secret", Text(dialog, "Password")));
    }

    [Fact]
    public void OkWithANonNumericIntervalShowsTheErrorAndKeepsTheSettings()
    {
        using var form = Open(new { Cfg = new { Username = "budi", IntervalListMin = 2 } });
        var shown = false;
        using var closer = new Timer { Interval = 50, Enabled = true };
        closer.Tick += (sender, e) =>
        {
            // Any open form other than the two app windows is taken to be the error box.
            var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => !(f is FrmElreLin || f is FrmElreLinSetting));
            // Once the box has closed, a later tick presses Cancel on the dialog, because a failed
            // OK leaves the dialog open.
            if (box != null) { shown = true; box.Close(); }
            else if (shown) { closer.Stop(); Get<Button>(Application.OpenForms.OfType<FrmElreLinSetting>().Single(), "btnCancel").PerformClick(); }
        };

        Options(form, dialog =>
        {
            Type(dialog, "Username", "ani");
            Type(dialog, "IntervalListMin", "3");
            Type(dialog, "IntervalDetailMax", "x");
        });

        Assert.True(shown);
        // Neither the valid username nor the valid interval is kept when another field fails.
        Assert.Equal(("budi", 2), (Session(form).Cfg.Username, Session(form).Cfg.IntervalListMin));
    }

    [Fact]
    public void ResetShowsTheDefaultsAndPhoneFormatPreviewsTheInitials()
    {
        using var form = Open(new { Cfg = new { IntervalListMax = 9, FilterUrls = "x*" } });
        var defaults = new AppSettings();

        Options(form, dialog =>
        {
            Get<Button>(dialog, "BtnReset").PerformClick();
            Assert.Equal((defaults.IntervalListMax.ToString(), defaults.FilterUrls), (Text(dialog, "IntervalListMax"), Text(dialog, "FilterUrls")));

            // Index 1 is the country-code format, so initials 8,9 preview as 628- and 629-, each
            // followed by a tab.
            Get<ComboBox>(dialog, "PhoneFormat").SelectedIndex = 1;
            Type(dialog, "FilterPhoneInitial", "8,9");
            Assert.StartsWith("628-\t629-\t", Text(dialog, "FilterPhoneInitialInfo"));
        });
    }
}
