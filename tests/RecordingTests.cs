/*
 * End-to-end tests that drive Form1 through FormSession. Each records a real screen area and ends
 * the recording by tray menu, time limit, capture failure or export failure, or covers default
 * path handling. Each then checks the frames, status text, form state or resulting file.
 * Completion and failure are detected through the captions of the dialogs FormSession answers,
 * such as 完成, 错误 and 导出 GIF 失败.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SaaS.OfficialWebSite.ScreenGif;
using Xunit;

namespace ScreenGif.Tests
{
    public class RecordingTests
    {
        [Fact]
        public void RecordingCapturesTheAreaInsideItsBorderAndSavesAnAnimatedGif()
        {
            FormSession.Run(s =>
            {
                var region = new Rectangle(40, 30, 120, 80);
                // A lime borderless window covering exactly the recorded area makes every captured
                // pixel inside it lime.
                using var marker = new Form
                {
                    FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual,
                    Bounds = region, BackColor = Color.Lime, ShowInTaskbar = false
                };
                marker.Show();
                // Pumping lets the marker paint before the first capture.
                s.Pump(0.3);
                var output = FormSession.TempGifPath();
                s.StartRecording(region, output);
                s.Pump(0.5);

                var frames = s.Get<List<Bitmap>>("_frames");
                // Asking for at least three frames in half a second leaves room for timing
                // variation.
                Assert.True(frames.Count >= 3);
                Assert.All(frames, f =>
                {
                    Assert.Equal(region.Size, f.Size);
                    // Checking opposite corners catches a capture shifted by even one pixel
                    // against the area.
                    Assert.Equal(Color.Lime.ToArgb(), f.GetPixel(0, 0).ToArgb());
                    Assert.Equal(Color.Lime.ToArgb(), f.GetPixel(region.Width - 1, region.Height - 1).ToArgb());
                });
                Assert.Contains($"已捕获 {frames.Count} 帧", s.Get<Label>("lblStatus").Text);
                // Pixel (38, 28) lies two pixels outside the area at (40, 30) and inside the
                // 3-pixel red border above it, which covers rows 27 to 29.
                using (var outside = ScreenCaptureHelper.CaptureRegion(new Rectangle(region.X - 2, region.Y - 2, 1, 1), false))
                    Assert.Equal(Color.Red.ToArgb(), outside.GetPixel(0, 0).ToArgb());

                var toggle = s.Get<ToolStripMenuItem>("trayMenuToggle");
                Assert.Equal("停止并保存 (F9)", toggle.Text);
                toggle.PerformClick();
                Assert.Equal("开始录制 (F9)", toggle.Text);
                // The frame count is read from the status text after stopping, between full-width
                // parentheses, and must match the frame count in the file.
                var count = int.Parse(Regex.Match(s.Get<Label>("lblStatus").Text, @"（(\d+) 帧）").Groups[1].Value);
                s.PumpUntil(() => s.Dialogs.Contains("完成"));

                using (var gif = Image.FromFile(output))
                {
                    Assert.Equal(count, gif.GetFrameCount(FrameDimension.Time));
                    // Each frame is shown for the capture interval, 100 ms at 10 FPS.
                    Assert.All(Enumerable.Range(0, count), i =>
                    {
                        gif.SelectActiveFrame(FrameDimension.Time, i);
                        Assert.Equal(10, BitConverter.ToInt32(gif.GetPropertyItem(0x5100).Value, 0));
                    });
                }

                File.Delete(output);
            });
        }

        [Fact]
        public void MaximumDurationStopsAndSavesByItself()
        {
            FormSession.Run(s =>
            {
                var output = FormSession.TempGifPath();
                s.Get<NumericUpDown>("numMaxSeconds").Value = 1;
                var clock = Stopwatch.StartNew();
                s.StartRecording(new Rectangle(0, 0, 64, 48), output);
                s.PumpUntil(() => !s.Get<bool>("_recording"), 4);
                // Ending between one and three seconds shows that the recording stopped by itself
                // at the limit rather than at once or never.
                Assert.InRange(clock.Elapsed.TotalSeconds, 1, 3);
                s.PumpUntil(() => s.Dialogs.Contains("完成"));
                Assert.True(File.Exists(output));
                File.Delete(output);
            });
        }

        [Fact]
        public void FramesTakenBeforeACaptureFailureAreSaved()
        {
            FormSession.Run(s =>
            {
                var output = FormSession.TempGifPath();
                s.StartRecording(new Rectangle(0, 0, 64, 48), output);
                s.Pump(0.3);
                // An empty area makes the next capture fail.
                s.Set("_captureRegion", Rectangle.Empty);
                // The empty area reaches ScreenCaptureHelper, where a zero-sized bitmap throws,
                // and the frames already taken must still be written.
                s.PumpUntil(() => s.Dialogs.Contains("完成"));
                // Both an error dialog and the completion dialog are expected.
                Assert.Contains("错误", s.Dialogs);
                Assert.True(File.Exists(output));
                File.Delete(output);
            });
        }

        [Fact]
        public void ExportFailureIsShownAndTheProgramStaysUsable()
        {
            FormSession.Run(s =>
            {
                // The random folder does not exist, so creating the GIF file fails.
                var output = Path.Combine(Path.GetTempPath(), "no-such-folder-" + Path.GetRandomFileName(), "a.gif");
                s.StartRecording(new Rectangle(0, 0, 64, 48), output);
                s.Pump(0.3);
                s.Get<ToolStripMenuItem>("trayMenuToggle").PerformClick();
                s.PumpUntil(() => s.Dialogs.Contains("导出 GIF 失败"));
                // After the failure, the status text, the start button and the exporting flag must
                // all be back in their idle state.
                Assert.Equal("导出失败。", s.Get<Label>("lblStatus").Text);
                Assert.True(s.Get<Button>("btnStart").Enabled);
                Assert.False(s.Get<bool>("_exporting"));
            });
        }

        [Fact]
        public void EmptyOutputPathFallsBackToANewDefaultFile()
        {
            FormSession.Run(s =>
            {
                // A path made only of spaces counts as empty.
                s.StartRecording(new Rectangle(0, 0, 64, 48), "  ");
                s.Pump(0.3);
                s.Get<ToolStripMenuItem>("trayMenuToggle").PerformClick();
                // The path is read right after the click, so the replacement path must already be
                // in the text box before the export ends.
                var output = s.Get<TextBox>("txtOutputPath").Text;
                Assert.EndsWith(".gif", output);
                s.PumpUntil(() => s.Dialogs.Contains("完成"));
                Assert.True(File.Exists(output));
                File.Delete(output);
            });
        }

        [Fact]
        public void ADefaultPathIsUsedForOneRecordingOnly()
        {
            FormSession.Run(s =>
            {
                // Starts from the default path the form shows on opening.
                var first = s.Get<TextBox>("txtOutputPath").Text;
                s.StartRecording(new Rectangle(0, 0, 64, 48), first);
                // The next default name is a second later.
                s.Pump(1);
                s.Get<ToolStripMenuItem>("trayMenuToggle").PerformClick();
                s.PumpUntil(() => s.Dialogs.Contains("完成"));
                Assert.True(File.Exists(first));
                // A fresh default path replaces the used one once the export is done.
                Assert.NotEqual(first, s.Get<TextBox>("txtOutputPath").Text);
                File.Delete(first);
            });
        }
    }
}
