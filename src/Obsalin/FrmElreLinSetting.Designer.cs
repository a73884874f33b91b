using Sunny.UI;
using System.Windows.Forms;

namespace Obsalin
{
	partial class FrmElreLinSetting
	{
		private void InitializeComponent()
		{
			Tab1 = new UITabControl { Dock = DockStyle.Fill };
			TabOptions = new TabPage();
			TabFilters = new TabPage();
			LblLogin = new UILabel { AutoSize = true };
			LblUsername = new UILabel { AutoSize = true };
			Username = new UITextBox();
			LblPassword = new UILabel { AutoSize = true };
			Password = new UITextBox { UseSystemPasswordChar = true };
			LblOptions = new UILabel { AutoSize = true };
			LblPhoneFormat = new UILabel { Text = "Phone format", AutoSize = true };
			PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 140 };
			PhoneFormat.Items.AddRange(new object[] { "Local-0*", "Country code-62*", "International-+62*" });
			LblFilterPhoneInitial = new UILabel { Text = "Phone initials", AutoSize = true };
			FilterPhoneInitial = new UITextBox();
			FilterPhoneInitialInfo = new UILabel { AutoSize = true };
			IsSaveOnlyHasPhone = new UICheckBox { AutoSize = true };
			LblInterval = new UILabel { AutoSize = true };
			LblIntervalList = new UILabel { AutoSize = true };
			IntervalListMin = new UITextBox();
			uiLabel11 = new UILabel { Text = "-", AutoSize = true };
			IntervalListMax = new UITextBox();
			LblSecond1 = new UILabel { AutoSize = true };
			LblIntervalNextPage = new UILabel { AutoSize = true };
			IntervalNextPageMin = new UITextBox();
			uiLabel7 = new UILabel { Text = "-", AutoSize = true };
			IntervalNextPageMax = new UITextBox();
			LblSecond2 = new UILabel { AutoSize = true };
			LblIntervalDetail = new UILabel { AutoSize = true };
			IntervalDetailMin = new UITextBox();
			uiLabel1 = new UILabel { Text = "-", AutoSize = true };
			IntervalDetailMax = new UITextBox();
			LblSecond3 = new UILabel { AutoSize = true };
			BtnReset = new UISymbolButton { AutoSize = true };
			LblFilterUrls = new UILabel { Dock = DockStyle.Top, AutoSize = true };
			FilterUrls = new UITextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

			var options = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, ColumnCount = 5 };
			Control[][] rows =
			{
				new Control[] { LblLogin },
				new Control[] { LblUsername, Username, LblPassword, Password },
				new Control[] { LblOptions },
				new Control[] { LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo },
				new Control[] { IsSaveOnlyHasPhone },
				new Control[] { LblInterval },
				new Control[] { LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1 },
				new Control[] { LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2 },
				new Control[] { LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3 },
				new Control[] { BtnReset },
			};
			for (int row = 0; row < rows.Length; row++)
			{
				for (int column = 0; column < rows[row].Length; column++)
				{
					options.Controls.Add(rows[row][column], column, row);
				}
			}
			options.SetColumnSpan(IsSaveOnlyHasPhone, options.ColumnCount);
			TabOptions.Controls.Add(options);
			TabFilters.Controls.Add(FilterUrls);
			TabFilters.Controls.Add(LblFilterUrls);
			Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
			Controls.Add(Tab1);
			Tab1.BringToFront();

			ClientSize = new System.Drawing.Size(640, 420);
			StartPosition = FormStartPosition.CenterParent;
			Load += FrmElreLinSetting_Load;
			PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
			FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
			IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
			BtnReset.Click += BtnReset_Click;
			btnOK.Click += btnOK_Click;
		}
	}
}
