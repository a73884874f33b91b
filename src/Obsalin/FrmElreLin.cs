/*
 * Turns a saved list of targets into leads, and keeps its work in a session object stored as a
 * JSON file named after the session code. On start or continue, it takes the queued targets one at
 * a time and fetches each user's record from the site's user API. It then normalizes the phone
 * number and adds a lead when the filters allow. The session holds the shared state: its Targets
 * list shrinks as each target is handled, IsProcessing is the stop flag the loop checks, and
 * LastProcess tells whether a detail run can be resumed. SetIdleState restores the controls and
 * saves after every run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using MiniExcelLibs;
using Newtonsoft.Json;

namespace Obsalin;

public partial class FrmElreLin : FrmWithCallBack
{
    readonly string OlxUrl = Environment.GetEnvironmentVariable("OLX_URL") ?? "https://www.olx.co.id";
    readonly Random Rnd = new Random();
    AppSession Session = new AppSession("olx", "OLX", new AppSettings());
    List<Log> Logs;

    public FrmElreLin()
    {
        InitializeComponent();
        if (File.Exists(SessionFile))
            Session = JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(SessionFile));
        // A session saved while processing by timerSaveSetting has no scrape running any more.
        Session.IsProcessing = false;
        // The grid and the log work on the session's own lists, and SaveSession writes them back
        // through SetData before serializing.
        Result.Datas = Session.Results;
        Result.ShowDatas();
        Logs = Session.Logs;
        LimitResults.Text = Session.TargetLimit.ToString();
        BtnProses.Text = TranslationTexts.Current.Start;
        BtnExportToExcel.Visible = Result.Datas.Count > 0;
        ShowContinue();

        // The WebView2 core must be ready before the URL filter is installed and navigation
        // starts. The waiting overlay hides on the first of navigation completion or the timer
        // tick.
        Load += async (sender, e) =>
        {
            await Browser.EnsureCoreWebView2Async();
            ApplyUrlFilter();
            Waiting.Visible = true;
            TimerWaiting.Start();
            Browser.CoreWebView2.Navigate(OlxUrl);
        };
        Browser.NavigationCompleted += (sender, e) => HideWaiting();
        TimerWaiting.Tick += (sender, e) => HideWaiting();
        timerSaveSetting.Tick += (sender, e) => SaveSession(false);
        LimitResults.TextChanged += (sender, e) =>
        {
            // Non-numeric text leaves the previous limit in place.
            if (int.TryParse(LimitResults.Text, out int limit)) Session.TargetLimit = limit;
        };
        BtnContinue.Click += (sender, e) => ResumeDetailScrape();
        BtnProses.Click += (sender, e) =>
        {
            if (Session.IsProcessing)
            {
                // GetDetail reads no further target and ends in SetIdleState.
                Session.IsProcessing = false;
                // Stays disabled until the loop sees the cleared flag and SetIdleState re-enables
                // it, so a second click cannot start another run during a pending delay.
                BtnProses.Enabled = false;
            }
            else
            {
                // Sets the marker that ResumeDetailScrape requires before it starts a run.
                Session.LastProcess = Module1.SERT("ꚫꚉꚘꚨꚉꚘꚍꚅꚀ", 1178380012);
                ResumeDetailScrape();
            }
        };
        BtnOtherOptions.Click += (sender, e) =>
        {
            using var options = new FrmElreLinSetting(Session);
            // The dialog receives the session, and only an OK result saves it with errors shown.
            if (options.ShowDialog(this) == DialogResult.OK) SaveSession(true);
        };
        BtnExportToExcel.Click += (sender, e) =>
        {
            using var dialog = new SaveFileDialog { Filter = "Excel|*.xlsx", DefaultExt = "xlsx" };
            if (dialog.ShowDialog(this) == DialogResult.OK) ExportToExcel(dialog.FileName);
        };
        FormClosing += (sender, e) =>
        {
            // Clearing the flag first makes a running loop stop at its next check, and the saved
            // file records no run in progress.
            Session.IsProcessing = false;
            SaveSession(true);
        };
    }

    string SessionFile => Session.Code + ".json";

    void SaveSession(bool showError)
    {
        Session.SetData(Result.Datas, Logs);
        try
        {
            // Failures are logged and shown only when showError is set, so the timer's periodic
            // save fails silently.
            File.WriteAllText(SessionFile, JsonConvert.SerializeObject(Session, Formatting.Indented));
        }
        catch (Exception ex)
        {
            App.Debug(ex.Message);
            if (showError) MessageBox.Show(this, ex.Message, Text);
        }
    }

    void ShowContinue()
    {
        // GetDetail clears the marker once every target is handled, which hides Continue.
        BtnContinue.Visible = Session.LastProcess == Module1.SERT("ꚫꚉꚘꚨꚉꚘꚍꚅꚀ", 1178380012);
    }

    /// <summary>
    /// async void runs on the UI thread between awaits. Each pass takes the first target, removes
    /// it whether the fetch succeeded or failed, and then waits. The loop ends on stop, on no
    /// targets left, or on results reaching TargetLimit. For example, a limit of 50 with 50 leads
    /// stops even if targets remain.
    /// </summary>
    async void GetDetail()
    {
        // The maximum is the number of targets left at start, so a resumed run counts only the
        // remainder.
        Progres.Maximum = Session.Targets.Count;
        Progres.Value = 0;
        var cfg = Session.Cfg;
        while (Session.IsProcessing && Session.Targets.Count > 0 && Result.Datas.Count < Session.TargetLimit)
        {
            var target = Session.Targets[0];
            try
            {
                using var web = new WebClient { Encoding = Encoding.UTF8 };
                var user = JsonConvert.DeserializeObject<OlxUser>(await web.DownloadStringTaskAsync($"{OlxUrl}/api/users/{target.Id}")).data;
                // Keeps digits only, then strips a leading 62 or 0: "+62 812-345" and "0812345"
                // both become "812345".
                var phone = new string((user.phone ?? "").Where(char.IsDigit).ToArray());
                if (phone.StartsWith("62")) phone = phone.Substring(2);
                else if (phone.StartsWith("0")) phone = phone.Substring(1);
                // An empty phone is skipped only when IsSaveOnlyHasPhone is set. A non-empty phone
                // is kept when no prefix filter is set or it starts with one of the
                // comma-separated prefixes; with "81,85", 812345 is kept and 778899 dropped.
                bool skip = phone == "" ? cfg.IsSaveOnlyHasPhone
                    : !string.IsNullOrEmpty(cfg.FilterPhoneInitial) && !cfg.FilterPhoneInitial.Split(',').Any(phone.StartsWith);
                if (!skip)
                {
                    // Prepends what GetBetween takes from PhoneFormat between "-" and "*", while
                    // empty phones stay empty.
                    if (phone != "") phone = StringHelper.GetBetween(cfg.PhoneFormat, "-", "*") + phone;
                    Result.Datas.Add(new Lead { Id = user.id.ToString(), Name = user.name, Phone = phone, Url = target.Url });
                    Result.ShowDatas();
                }
            }
            catch (Exception ex)
            {
                // A failed download or parse is logged with the target id, and the target is still
                // removed below.
                var msg = $"Target:{target.Id}, Error:{ex.Message}";
                Logs.Add(new Log { Time = DateTime.Now, Message = msg });
                App.Debug(msg);
            }
            Session.Targets.Remove(target);
            StepProgress();
            // Next excludes its upper bound, hence +1: min 2 and max 5 wait 2 to 5 whole seconds.
            await Task.Delay(Rnd.Next(cfg.IntervalDetailMin, cfg.IntervalDetailMax + 1) * 1000);
        }
        // A stop or a reached limit keeps the marker, so Continue remains offered for the leftover
        // targets.
        if (Session.Targets.Count == 0) Session.LastProcess = "";
        SetIdleState();
        ShowContinue();
    }

    void ExportToExcel(string fileName)
    {
        // Writes the current leads, replacing any existing file.
        MiniExcel.SaveAs(fileName, Result.Datas, overwriteFile: true);
    }

    void ResumeDetailScrape()
    {
        BtnContinue.Visible = false;
        // Without the marker nothing starts, and Continue only hides itself.
        if (Session.LastProcess == Module1.SERT("ꚫꚉꚘꚨꚉꚘꚍꚅꚀ", 1178380012))
        {
            Category.Enabled = false;
            LimitResults.Enabled = false;
            SaveToList.Enabled = false;
            BtnOtherOptions.Enabled = false;
            BtnActions.Enabled = false;
            Progres.Visible = true;
            BtnExportToExcel.Visible = false;
            Session.IsProcessing = true;
            Session.IsStopScroll = true;
            BtnProses.Text = TranslationTexts.Current.Stop;
            BtnProses.Enabled = true;
            // Periodic saving runs only while processing, and SetIdleState turns both timers off.
            timerSaveSetting.Enabled = true;
            timerSaveToDb.Enabled = true;
            GetDetail();
        }
    }

    void HideWaiting()
    {
        TimerWaiting.Stop();
        Waiting.Visible = false;
    }

    void ApplyUrlFilter()
    {
        if (string.IsNullOrEmpty(Session.Cfg.FilterUrls) == false)
        {
            // Every piece, including empty ones kept by StringSplitOptions.None, goes to the
            // browser's request filter.
            var blockList = Session.Cfg.FilterUrls.Split(Module1.SERT("톛", 1786040807),
                                                          StringSplitOptions.None);
            Browser.InitFilterUrl(blockList, CoreWebView2WebResourceContext.All);
        }
    }

    void SetIdleState()
    {
        Session.IsStopScroll = true;
        Session.IsProcessing = false;

        Category.Enabled = true;
        LimitResults.Enabled = true;
        SaveToList.Enabled = true;
        BtnAddList.Enabled = true;
        BtnRefreshList.Enabled = true;
        BtnOtherOptions.Enabled = true;
        BtnActions.Enabled = true;

        BtnProses.Text = TranslationTexts.Current.Start;
        BtnProses.Enabled = true;
        Progres.Visible = false;
        BtnExportToExcel.Visible = (Result.Datas.Count > 0);
        timerSaveSetting.Enabled = false;
        timerSaveToDb.Enabled = false;
        // Stamps the stop time in UTC, then saves without showing errors.
        Session.LastUpdate = DateTime.UtcNow;
        SaveSession(false);
    }

    void StepProgress()
    {
        // Advances one step per removed target, matching the maximum set from the starting count.
        Progres.Value = Progres.Value + 1;
    }
}
