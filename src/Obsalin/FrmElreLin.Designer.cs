using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Sunny.UI;

namespace Obsalin;

partial class FrmElreLin
{
    private IContainer components;
    private UIComboBox Category, SaveToList;
    private UITextBox LimitResults;
    private UISymbolButton BtnAddList, BtnRefreshList, BtnOtherOptions, BtnActions, BtnProses, BtnContinue, BtnExportToExcel;
    private ProgressBar Progres;
    private Label Waiting;
    private Timer TimerWaiting, timerSaveSetting, timerSaveToDb;
    private WebView2 Browser;
    private LeadGrid Result;

    private void InitializeComponent()
    {
        components = new Container();
        Category = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        SaveToList = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        LimitResults = new UITextBox { Width = 60 };
        BtnAddList = new UISymbolButton { Text = "Add list", AutoSize = true };
        BtnRefreshList = new UISymbolButton { Text = "Refresh", AutoSize = true };
        BtnProses = new UISymbolButton { AutoSize = true };
        BtnContinue = new UISymbolButton { Text = "Continue", AutoSize = true };
        BtnOtherOptions = new UISymbolButton { Text = "Options", AutoSize = true };
        BtnActions = new UISymbolButton { Text = "Actions", AutoSize = true };
        BtnExportToExcel = new UISymbolButton { Text = "Export to Excel", AutoSize = true };
        Progres = new ProgressBar { Visible = false };
        Waiting = new Label { Text = "Loading...", AutoSize = true, Visible = false };
        TimerWaiting = new Timer(components) { Interval = 30000 };
        timerSaveSetting = new Timer(components) { Interval = 60000 };
        timerSaveToDb = new Timer(components) { Interval = 60000 };
        Browser = new WebView2 { Dock = DockStyle.Fill };
        Result = new LeadGrid { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        var tools = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        tools.Controls.AddRange(new Control[] { Category, SaveToList, BtnAddList, BtnRefreshList, LimitResults, BtnProses,
            BtnContinue, BtnOtherOptions, BtnActions, BtnExportToExcel, Progres, Waiting });
        var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
        split.Panel1.Controls.Add(Browser);
        split.Panel2.Controls.Add(Result);
        Controls.Add(split);
        Controls.Add(tools);

        Text = "Obsalin";
        ClientSize = new System.Drawing.Size(1000, 700);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing) components?.Dispose();
        base.Dispose(disposing);
    }
}
