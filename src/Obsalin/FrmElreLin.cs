using System;
using Microsoft.Web.WebView2.Core;

namespace Obsalin;

public partial class FrmElreLin : FrmWithCallBack
{
    void ResumeDetailScrape()
    {
        // The continue button is hidden on every call, even when the last process does not match
        // and nothing resumes.
        BtnContinue.Visible = false;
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
            // StringSplitOptions.None keeps empty entries, so adjacent separators put empty
            // strings into the block list.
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
        // Export is offered only when at least one result has been collected.
        BtnExportToExcel.Visible = (Result.Datas.Count > 0);
        timerSaveSetting.Enabled = false;
        timerSaveToDb.Enabled = false;
        // LastUpdate is set before SaveSession so the saved session includes it.
        Session.LastUpdate = DateTime.Now;
        SaveSession(false);
    }

    void StepProgress()
    {
        Progres.Value = Progres.Value + 1;
    }
}
