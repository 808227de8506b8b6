/*
 * Drives region selection, the F9 hotkey, the tray menu and the open-folder button with real input
 * from xdotool and a helper script. Selector input uses screen coordinates, which match the
 * selector's client coordinates only when the virtual desktop starts at (0, 0). Assertions follow
 * the button clicks with no pumping, so these tests expect a click to return only after the
 * selector has closed and Form1 has acted on the result.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ScreenGif.Tests
{
    public class RegionAndTrayTests
    {
        [Fact]
        public void DraggedRectangleBecomesTheRecordedArea()
        {
            FormSession.Run(s =>
            {
                s.Get<TextBox>("txtOutputPath").Text = FormSession.TempGifPath();
                s.Get<RadioButton>("rbRegion").Checked = true;
                // Dragged from bottom right to top left: the rectangle is normalized.
                s.SelectorInput = "mousemove 250 200 mousedown 1 mousemove 150 120 mousemove 50 60 mouseup 1";
                s.Get<Button>("btnSelectRegion").PerformClick();

                // A press at (250, 200) and a release at (50, 60) normalize to left 50, top 60,
                // right 250 and bottom 200, a 200×140 area.
                Assert.Equal(new Rectangle(50, 60, 200, 140), s.Get<Rectangle>("_captureRegion"));
                Assert.True(s.Get<RadioButton>("rbRegion").Checked);
                // A confirmed selection is expected to start recording at once.
                Assert.True(s.Get<bool>("_recording"));
                Assert.Equal(new Size(200, 140), s.Get<PictureBox>("preview").Image.Size);
                Assert.Contains("200×140", s.Get<Label>("lblRegionInfo").Text);
            });
        }

        [Fact]
        public void EscapeLeavesTheAreaAndStateAsTheyWere()
        {
            FormSession.Run(s =>
            {
                var region = new Rectangle(10, 10, 100, 100);
                s.Get<RadioButton>("rbRegion").Checked = true;
                s.Set("_captureRegion", region);
                // Escape cancels the selector before any drag starts.
                s.SelectorInput = "key Escape";
                s.Get<Button>("btnSelectRegion").PerformClick();

                Assert.Equal(region, s.Get<Rectangle>("_captureRegion"));
                Assert.False(s.Get<bool>("_recording"));
                // Cancelling must raise no dialog at all.
                Assert.Empty(s.Dialogs);
            });
        }

        [Fact]
        public void RegionUnderTenPixelsIsRefusedWithAWarning()
        {
            FormSession.Run(s =>
            {
                s.Get<RadioButton>("rbRegion").Checked = true;
                // The drag spans 5×4 pixels, below the ten-pixel minimum in the test name.
                s.SelectorInput = "mousemove 100 100 mousedown 1 mousemove 105 104 mouseup 1";
                s.Get<Button>("btnSelectRegion").PerformClick();

                Assert.Contains("提示", s.Dialogs);
                Assert.False(s.Get<bool>("_recording"));
            });
        }

        [Fact]
        public void F9AnywhereStartsAndStopsRecording()
        {
            FormSession.Run(s =>
            {
                var output = FormSession.TempGifPath();
                s.Get<TextBox>("txtOutputPath").Text = output;
                s.Get<RadioButton>("rbRegion").Checked = true;
                s.Set("_captureRegion", new Rectangle(0, 0, 64, 48));
                // F9 goes to the X server with no window targeted, so only the global hotkey
                // registration can catch it, and PumpUntil keeps pumping until the hotkey message
                // arrives.
                FormSession.Xdotool("key F9");
                s.PumpUntil(() => s.Get<bool>("_recording"));
                s.Pump(0.3);
                FormSession.Xdotool("key F9");
                s.PumpUntil(() => s.Dialogs.Contains("完成"));
                Assert.True(File.Exists(output));
                File.Delete(output);
            });
        }

        [Fact]
        public void ClosingHidesToTrayAndExitWhileRecordingAsksFirst()
        {
            FormSession.Run(s =>
            {
                // Closing is expected to hide the form to the tray, not dispose it.
                s.Form.Close();
                Assert.False(s.Form.Visible);
                Assert.False(s.Form.IsDisposed);
                s.Get<ToolStripMenuItem>("trayMenuShow").PerformClick();
                Assert.True(s.Form.Visible);

                s.StartRecording(new Rectangle(0, 0, 64, 48), FormSession.TempGifPath());
                // Answering No to the exit confirmation must keep the recording running.
                s.Answer = DialogResult.No;
                s.Get<ToolStripMenuItem>("trayMenuExit").PerformClick();
                Assert.Contains("确认退出", s.Dialogs);
                Assert.True(s.Get<bool>("_recording"));
            });
        }

        [Fact]
        public void OpenFolderStartsExplorerOnTheOutputFolder()
        {
            var bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var log = Path.Combine(bin, "opened.txt");
            // A script named explorer.exe writes its first argument to opened.txt, so the test
            // sees which folder the form asks to open.
            File.WriteAllText(Path.Combine(bin, "explorer.exe"), $"#!/bin/sh\necho \"$1\" > {log}\n");
            Process.Start("chmod", $"+x {bin}/explorer.exe").WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepended with a colon separator, so this script is found before any other
            // explorer.exe on PATH.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                FormSession.Run(s =>
                {
                    s.Get<TextBox>("txtOutputPath").Text = Path.Combine(bin, "a.gif");
                    s.Get<Button>("btnOpenFolder").PerformClick();
                    s.PumpUntil(() => File.Exists(log));
                    // The short pump gives the script time to finish writing before the log is
                    // read.
                    s.Pump(0.2);
                    // The folder of the output path is expected, not the file itself.
                    Assert.Equal(bin, File.ReadAllText(log).Trim());
                });
            }
            finally
            {
                // PATH is restored even when the test fails.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
