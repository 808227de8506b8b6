/*
 * Records the screen to an animated GIF from a WinForms window that lives in the system tray. The
 * capture rectangle comes from the area options (all monitors, one monitor, or a dragged region)
 * and is stored in _captureRegion. Starting a recording clears old frames and starts captureTimer.
 * Each tick grabs one bitmap into _frames until F9, the tray menu or the time limit calls
 * StopRecordingAndSave. That method hands the frames to a background GIF export and returns
 * results to the UI thread through BeginInvoke, while _recording and _exporting decide which
 * controls are enabled.
 */
using AnimatedGif;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ScreenGif
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Frames captured in the current recording, owned by the form until they are handed to an
        /// export or disposed by ClearFrames.
        /// </summary>
        private readonly List<Bitmap> _frames = new List<Bitmap>();
        /// <summary>
        /// Screen rectangle to capture, in virtual-desktop coordinates; in region mode it is the
        /// only place the selected rectangle is kept.
        /// </summary>
        private Rectangle _captureRegion;
        private bool _recording;
        /// <summary>
        /// Set only by ExitApplication so Form1_FormClosing lets the form really close instead of
        /// hiding it in the tray.
        /// </summary>
        private bool _forceExit;
        private bool _exporting;
        private DateTime _recordStartUtc;
        private string _defaultOutputPath;
        /// <summary>
        /// Window state to restore after recording or region selection, since both minimize the
        /// form first.
        /// </summary>
        private FormWindowState _windowStateBeforeRecord;
        private GlobalHotkeyHelper _hotkey;
        private RecordingBorderController _borderController;

        public Form1()
        {
            // The monitor list is filled before the first ResolveCaptureRegion so a monitor index
            // can be selected.
            InitializeComponent();
            LoadMonitorList();
            _captureRegion = ResolveCaptureRegion();
            UpdateRegionLabel();
            txtOutputPath.Text = _defaultOutputPath = GetDefaultOutputPath();
            SetupTrayIcon();
            UpdateTrayMenuState();
            // Opens the about page in the default browser each time the form is constructed.
            OpenAboutPage();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // A registration failure is only reported in the status line; recording can still
                // be toggled from the button and tray menu.
                _hotkey = new GlobalHotkeyHelper(this, Keys.F9, ToggleRecordingByHotkey);
            }
            catch (Exception ex)
            {
                SetStatus("F9 热键注册失败：" + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The hotkey helper and border controller are created outside the designer
                // container, so they are disposed here by hand.
                _hotkey?.Dispose();
                _borderController?.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void LoadMonitorList()
        {
            cmbMonitor.Items.Clear();
            var screens = ScreenLayoutHelper.GetAllScreens();
            for (var i = 0; i < screens.Length; i++)
            {
                cmbMonitor.Items.Add(ScreenLayoutHelper.GetScreenDisplayName(screens[i], i));
            }

            // Selecting index 0 fires cmbMonitor_SelectedIndexChanged, which does nothing while
            // single-monitor mode is off, as it is at startup.
            if (cmbMonitor.Items.Count > 0)
                cmbMonitor.SelectedIndex = 0;
        }

        private Rectangle ResolveCaptureRegion()
        {
            // Region mode does not compute anything and returns the rectangle chosen earlier in
            // the selector.
            if (rbRegion.Checked)
                return _captureRegion;

            if (rbSingleMonitor.Checked)
            {
                var screens = ScreenLayoutHelper.GetAllScreens();
                var index = cmbMonitor.SelectedIndex;
                // An out-of-range index, such as -1 with nothing selected, falls back to the first
                // screen.
                if (index < 0 || index >= screens.Length)
                    index = 0;

                // Bounds covers the whole monitor, while WorkingArea leaves out the taskbar area.
                return chkIncludeTaskbar.Checked
                    ? screens[index].Bounds
                    : screens[index].WorkingArea;
            }

            return chkIncludeTaskbar.Checked
                ? ScreenLayoutHelper.GetVirtualScreenBounds()
                : ScreenLayoutHelper.GetVirtualScreenWorkingArea();
        }

        private void SetupTrayIcon()
        {
            trayIcon.Icon = TrayIconHelper.CreateApplicationIcon();
            trayIcon.Text = "桌面 GIF 录制 (F9)";

            // The tray menu items share the same actions as the window, so F9, the button and the
            // menu all use one recording state.
            trayMenuShow.Click += (_, _) => ShowMainWindow();
            trayMenuToggle.Click += (_, _) => ToggleRecordingByHotkey();
            trayMenuAbout.Click += (_, _) => OpenAboutPage();
            trayMenuExit.Click += (_, _) => ExitApplication();
            trayIcon.DoubleClick += (_, _) => ShowMainWindow();
        }

        private void OpenAboutPage()
        {
            try
            {
                // Shell execution hands the address to the default browser; any failure is ignored
                // so the form still opens.
                Process.Start(new ProcessStartInfo("https://tools.example/Tools/ScreenGif")
                {
                    UseShellExecute = true
                });
            }
            catch
            {
            }
        }

        private static string GetDefaultOutputPath()
        {
            var dir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.MyPictures),
                "DesktopGifRecorder");
            // The folder is created up front so the save dialog and the exporter can use the path
            // without checking it.
            Directory.CreateDirectory(dir);
            // The timestamp makes each default name unique to the second, for example record_ plus
            // date and time plus .gif.
            var fileName = $"record_{DateTime.Now:yyyyMMdd_HHmmss}.gif";
            return Path.Combine(dir, fileName);
        }

        /// <summary>
        /// Shared by the three area radio buttons and the taskbar checkbox, so it also runs when a
        /// radio button is unchecked; recomputing twice gives the same result.
        /// </summary>
        private void AreaModeChanged(object sender, EventArgs e)
        {
            btnSelectRegion.Enabled = rbRegion.Checked;
            cmbMonitor.Enabled = rbSingleMonitor.Checked;
            _captureRegion = ResolveCaptureRegion();
            UpdateRegionLabel();
        }

        private void cmbMonitor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!rbSingleMonitor.Checked)
                return;

            _captureRegion = ResolveCaptureRegion();
            UpdateRegionLabel();
        }

        private void btnSelectRegion_Click(object sender, EventArgs e)
        {
            // The form is minimized so it does not cover the desktop while the user drags a
            // region.
            _windowStateBeforeRecord = WindowState;
            WindowState = FormWindowState.Minimized;
            // Lets the minimize take effect before the full-screen selector opens.
            Application.DoEvents();

            try
            {
                using var selector = new RegionSelectForm();
                if (selector.ShowDialog() == DialogResult.OK)
                {
                    _captureRegion = selector.SelectedRegion;
                    rbRegion.Checked = true;
                    UpdateRegionLabel();

                    // The preview keeps its own clone, so the selector's bitmap can be disposed
                    // right away.
                    using (var region = selector.CreateSelectedRegionBitmap())
                    {
                        UpdatePreview(region);
                    }
                    // A confirmed selection starts recording at once.
                    StartRecording();
                }
            }
            finally
            {
                // If recording started, the window stays minimized and StopRecordingAndSave
                // restores it later.
                if (!_recording)
                    WindowState = _windowStateBeforeRecord;
            }
        }

        private void ShowMainWindow()
        {
            Show();
            WindowState = FormWindowState.Normal;
            Activate();
            BringToFront();
        }

        private void UpdateRegionLabel()
        {
            if (rbVirtualDesktop.Checked)
            {
                lblRegionInfo.Text = "当前：" + ScreenLayoutHelper.DescribeVirtualDesktop();
                return;
            }

            if (rbSingleMonitor.Checked)
            {
                // Monitor mode recomputes the rectangle here so the label matches the current
                // combo and taskbar choices.
                _captureRegion = ResolveCaptureRegion();
                lblRegionInfo.Text = "当前：" + ScreenLayoutHelper.DescribeCaptureRegion(_captureRegion);
                return;
            }

            lblRegionInfo.Text = "当前：" + ScreenLayoutHelper.DescribeCaptureRegion(_captureRegion);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using var dialog = new SaveFileDialog
            {
                Filter = "GIF 图片|*.gif",
                FileName = Path.GetFileName(txtOutputPath.Text),
                InitialDirectory = Path.GetDirectoryName(txtOutputPath.Text)
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtOutputPath.Text = dialog.FileName;
            }
        }

        private void ToggleRecordingByHotkey()
        {
            // The hotkey callback may arrive off the UI thread; BeginInvoke queues the toggle onto
            // the UI thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(ToggleRecordingByHotkey));
                return;
            }

            if (_recording)
                StopRecordingAndSave();
            else
                StartRecording();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            StartRecording();
        }

        private void StartRecording()
        {
            // Ignores a start while a recording runs or an export is still writing the previous
            // file.
            if (_recording || _exporting)
                return;

            // Region mode needs a selection of at least 10 by 10 pixels; the other modes always
            // yield a screen rectangle.
            if (rbRegion.Checked && (_captureRegion.Width < 10 || _captureRegion.Height < 10))
            {
                MessageBox.Show(this, "请先框选有效的录制区域。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            _captureRegion = ResolveCaptureRegion();

            // The previous state is stored only when the window will be or already is minimized,
            // so it can be put back after saving.
            if (chkMinimizeOnRecord.Checked || WindowState == FormWindowState.Minimized)
            {
                _windowStateBeforeRecord = WindowState;
                if (WindowState != FormWindowState.Minimized)
                    WindowState = FormWindowState.Minimized;
            }

            // Processes pending messages so the minimize finishes before the first frame is
            // grabbed.
            Application.DoEvents();
            ClearFrames();
            SetRecordingUi(true);
            ShowRecordingBorder();

            var fps = (int)numFps.Value;
            // With the 1 to 30 FPS range the interval runs from 1000 ms at 1 FPS to 33 ms at 30
            // FPS (1000 / 30 = 33); at 10 FPS it is 100 ms.
            captureTimer.Interval = Math.Max(20, 1000 / fps);
            _recordStartUtc = DateTime.UtcNow;
            _recording = true;
            UpdateTrayMenuState();

            captureTimer.Start();
            // Grabs the first frame at once instead of waiting one full interval.
            CaptureFrame();

            SetStatus($"录制中… 已捕获 0 帧（约 {fps} FPS，F9 停止）");
            trayIcon.ShowBalloonTip(2000, "录制已开始", "按 F9 或托盘菜单可停止并保存。", ToolTipIcon.Info);
        }

        private void captureTimer_Tick(object sender, EventArgs e)
        {
            if (!_recording)
                return;

            var maxSeconds = (int)numMaxSeconds.Value;
            // Zero means no limit; otherwise the first tick at or after the limit saves, so 5
            // seconds at 10 FPS gives about 50 frames.
            if (maxSeconds > 0 &&
                (DateTime.UtcNow - _recordStartUtc).TotalSeconds >= maxSeconds)
            {
                StopRecordingAndSave();
                return;
            }

            CaptureFrame();
        }

        private void CaptureFrame()
        {
            try
            {
                var frame = ScreenCaptureHelper.CaptureRegion(_captureRegion, chkIncludeCursor.Checked);
                _frames.Add(frame);
                UpdatePreview(frame);
                SetStatus($"录制中… 已捕获 {_frames.Count} 帧（F9 停止）");
            }
            catch (Exception ex)
            {
                // After a capture failure, recording stops and the frames already captured are
                // exported by StopRecordingAndSave before the error is shown, so they are not lost.
                captureTimer.Stop();
                _recording = false;
                HideRecordingBorder();
                SetRecordingUi(false);
                UpdateTrayMenuState();
                StopRecordingAndSave();
                MessageBox.Show(this, "截屏失败：" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void StopRecordingAndSave()
        {
            // Nothing to stop or save; a stop request from an idle state ends here.
            if (!_recording && _frames.Count == 0)
                return;

            captureTimer.Stop();
            _recording = false;
            HideRecordingBorder();
            UpdateTrayMenuState();

            // When the form is hidden, ShowMainWindow brings it back; otherwise only the window
            // state saved before recording is restored.
            if (chkMinimizeOnRecord.Checked && !Visible)
                ShowMainWindow();
            else if (chkMinimizeOnRecord.Checked)
                WindowState = _windowStateBeforeRecord;

            SetRecordingUi(false);

            if (_frames.Count == 0)
            {
                SetStatus("未捕获任何帧，已取消保存。");
                return;
            }

            var outputPath = txtOutputPath.Text.Trim();
            if (string.IsNullOrEmpty(outputPath))
            {
                outputPath = _defaultOutputPath = GetDefaultOutputPath();
                txtOutputPath.Text = outputPath;
            }

            // The timer interval becomes each frame's delay, so playback speed follows the capture
            // rate, for example 100 ms per frame at 10 FPS.
            var frameDelay = captureTimer.Interval;
            var frameCount = _frames.Count;
            // The export works on its own list and _frames is emptied, so a new recording cannot
            // dispose bitmaps that are still being written.
            var framesToExport = new List<Bitmap>(_frames);
            _frames.Clear();

            SetStatus($"正在导出 GIF（{frameCount} 帧）…");
            _exporting = true;
            SetExportingUi(true);

            // The background task returns either the saved path or the caught exception as one
            // object, so the continuation can tell them apart without rethrowing.
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    GifExportService.SaveFrames(framesToExport, outputPath, frameDelay,
                        progress => BeginInvoke(new Action(() => progressBar.Value = progress)));
                    return (object)outputPath;
                }
                catch (Exception ex)
                {
                    return ex;
                }
                finally
                {
                    // The exported bitmaps are disposed here whether saving worked or failed.
                    foreach (var bmp in framesToExport)
                        bmp.Dispose();
                }
            }).ContinueWith(t =>
            {
                // The continuation runs off the UI thread, so all UI updates are queued back
                // through BeginInvoke.
                BeginInvoke(new Action(() =>
                {
                    _exporting = false;
                    SetExportingUi(false);
                    ClearPreviewOnly();

                    if (t.Result is Exception ex)
                    {
                        SetStatus("导出失败。");
                        MessageBox.Show(this, ex.Message, "导出 GIF 失败", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }

                    var savedPath = (string)t.Result;
                    // A default path serves one recording: the box gets a fresh one, so the next
                    // recording does not overwrite this file.
                    if (savedPath == _defaultOutputPath)
                        txtOutputPath.Text = _defaultOutputPath = GetDefaultOutputPath();
                    SetStatus($"已保存：{savedPath}（{frameCount} 帧）");
                    trayIcon.ShowBalloonTip(3000, "GIF 已保存", savedPath, ToolTipIcon.Info);
                    MessageBox.Show(this, $"GIF 已保存到：\n{savedPath}\n\n共 {frameCount} 帧。", "完成",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }));
            });
        }

        private void ShowRecordingBorder()
        {
            // The border controller is created on first use and reused for later recordings.
            _borderController ??= new RecordingBorderController();
            _borderController.Show(_captureRegion);
        }

        private void HideRecordingBorder()
        {
            _borderController?.Hide();
        }

        private void UpdatePreview(Bitmap frame)
        {
            // Frames may still arrive after the form is torn down; they are skipped then.
            if (IsDisposed || preview.IsDisposed)
                return;

            var old = preview.Image;
            // The preview shows a clone, so disposing or exporting the frame never affects the
            // displayed image, and the old clone is disposed after being replaced.
            preview.Image = (Bitmap)frame.Clone();
            old?.Dispose();
        }

        private void ClearFrames()
        {
            foreach (var bmp in _frames)
                bmp.Dispose();
            _frames.Clear();
            ClearPreviewOnly();
        }

        private void ClearPreviewOnly()
        {
            var old = preview.Image;
            preview.Image = null;
            old?.Dispose();
        }

        private void SetRecordingUi(bool recording)
        {
            // Sets the recording flag as well as the controls, so callers update both in one call.
            _recording = recording;
            // Controls are enabled only when neither recording nor exporting is in progress.
            btnStart.Enabled = !recording && !_exporting;
            grpArea.Enabled = !recording && !_exporting;
            grpSettings.Enabled = !recording && !_exporting;
            grpOutput.Enabled = !recording && !_exporting;
            btnBrowse.Enabled = !recording && !_exporting;
            btnOpenFolder.Enabled = !_exporting;
            UpdateTrayMenuState();
        }

        private void SetExportingUi(bool exporting)
        {
            btnStart.Enabled = !exporting;
            btnOpenFolder.Enabled = !exporting;
            grpArea.Enabled = !exporting;
            grpSettings.Enabled = !exporting;
            grpOutput.Enabled = !exporting;
            btnBrowse.Enabled = !exporting;
            lblLoading.Visible = exporting;
            progressBar.Visible = exporting;
            if (exporting)
                progressBar.Value = 0;
            // The wait cursor marks the export, which runs in the background while the window
            // stays responsive.
            Cursor = exporting ? Cursors.WaitCursor : Cursors.Default;
            UpdateTrayMenuState();
        }

        private void UpdateTrayMenuState()
        {
            trayMenuToggle.Text = _recording ? "停止并保存 (F9)" : "开始录制 (F9)";
        }

        private void SetStatus(string text)
        {
            lblStatus.Text = text;
            // The tray tooltip keeps at most the first 63 characters of the status text.
            trayIcon.Text = text.Length > 63 ? text.Substring(0, 63) : text;
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            var path = txtOutputPath.Text.Trim();
            // An empty box falls back to a fresh default path, which also creates the default
            // folder.
            if (string.IsNullOrEmpty(path))
                path = GetDefaultOutputPath();

            var dir = Path.GetDirectoryName(path);
            // If the folder cannot be found, Explorer opens the Pictures folder instead.
            if (string.IsNullOrEmpty(dir) || !Directory.Exists(dir))
                dir = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);

            Process.Start("explorer.exe", dir);
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window, leaving only the tray icon.
            if (WindowState == FormWindowState.Minimized)
                Hide();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A real exit stops any running capture and frees the frames without saving them.
            if (_forceExit)
            {
                if (_recording)
                {
                    captureTimer.Stop();
                    _recording = false;
                    HideRecordingBorder();
                }

                ClearFrames();
                return;
            }

            // Closing the window normally keeps the application running in the tray.
            e.Cancel = true;
            Hide();
            trayIcon.ShowBalloonTip(
                2000,
                "已最小化到托盘",
                "双击托盘图标可恢复窗口。F9 开始/停止录制。",
                ToolTipIcon.Info);
        }

        private void ExitApplication()
        {
            if (_recording)
            {
                var result = MessageBox.Show(
                    this,
                    "正在录制，退出将丢失未保存的帧。确定退出吗？",
                    "确认退出",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);

                // Any answer other than Yes keeps the application and the recording running.
                if (result != DialogResult.Yes)
                    return;

                captureTimer.Stop();
                _recording = false;
                HideRecordingBorder();
                ClearFrames();
            }

            // Must be set before Application.Exit so Form1_FormClosing lets the close go through.
            _forceExit = true;
            // Hides the tray icon before the application exits.
            trayIcon.Visible = false;
            Application.Exit();
        }
    }
}
