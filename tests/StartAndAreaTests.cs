/*
 * Opens the main recording form through FormSession and checks its startup state and capture-area
 * logic against live system values, so expectations follow the test machine's monitor layout.
 * Controls and the private _captureRegion are read by name through Get, so renaming them in the
 * form breaks these tests.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SaaS.OfficialWebSite.ScreenGif;
using Xunit;

namespace ScreenGif.Tests
{
    public class StartAndAreaTests
    {
        [Fact]
        public void MainWindowOpensWithMonitorsAreaDefaultPathTrayAndHotkey()
        {
            FormSession.Run(s =>
            {
                Assert.Equal("GIF 录制工具", s.Form.Text);
                Assert.Equal(Screen.AllScreens.Length, s.Get<ComboBox>("cmbMonitor").Items.Count);
                // The default region text is compared with the virtual screen size; two 1920×1080
                // monitors side by side would give 3840×1080.
                var bounds = SystemInformation.VirtualScreen;
                Assert.StartsWith("当前：", s.Get<Label>("lblRegionInfo").Text);
                Assert.Contains($"{bounds.Width}×{bounds.Height}", s.Get<Label>("lblRegionInfo").Text);
                var path = s.Get<TextBox>("txtOutputPath").Text;
                Assert.EndsWith(".gif", path);
                Assert.True(Directory.Exists(Path.GetDirectoryName(path)));
                Assert.NotNull(s.Get<NotifyIcon>("trayIcon").Icon);
                Assert.DoesNotContain("F9 热键注册失败", s.Get<Label>("lblStatus").Text);
            });
        }

        [Fact]
        public void F9TakenByAnotherWindowIsReportedInTheStatusBar()
        {
            FormSession.Run(s =>
            {
                // This second Form1 opens while the session's form is still open, and its status
                // label is expected to report that registering F9 failed.
                using var second = new Form1();
                second.Show();
                Application.DoEvents();
                Assert.StartsWith("F9 热键注册失败：", FormSession.Get<Label>(second, "lblStatus").Text);
            });
        }

        [Fact]
        public void AreaModesResolveTheRegionAndDescribeIt()
        {
            FormSession.Run(s =>
            {
                var screen = Screen.AllScreens[0];
                s.Get<RadioButton>("rbSingleMonitor").Checked = true;
                Assert.Equal(screen.Bounds, s.Get<Rectangle>("_captureRegion"));
                Assert.Contains($"{screen.Bounds.Width}×{screen.Bounds.Height}", s.Get<Label>("lblRegionInfo").Text);

                // Single-monitor mode is still selected, so clearing this box is expected to
                // shrink the region from the screen's Bounds to its WorkingArea.
                s.Get<CheckBox>("chkIncludeTaskbar").Checked = false;
                Assert.Equal(screen.WorkingArea, s.Get<Rectangle>("_captureRegion"));

                // The taskbar box stays unchecked from the step above when this mode is selected.
                s.Get<RadioButton>("rbVirtualDesktop").Checked = true;
                Assert.Equal(SystemInformation.WorkingArea, s.Get<Rectangle>("_captureRegion"));
                Assert.Contains($"{Screen.AllScreens.Length} 个显示器", s.Get<Label>("lblRegionInfo").Text);
            });
        }
    }
}
