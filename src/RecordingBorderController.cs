using System;
using System.Drawing;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ScreenGif
{
    /// <summary>
    /// Shows a coloured frame around the recorded area while recording. The frame is made of four
    /// thin windows placed just outside the area, so it never shows up in the captured frames.
    /// </summary>
    public sealed class RecordingBorderController : IDisposable
    {
        private const int Thickness = 3;
        private readonly EdgeForm[] _edges = new EdgeForm[4];

        public void Show(Rectangle region)
        {
            var t = Thickness;
            var bounds = new[]
            {
                new Rectangle(region.Left - t, region.Top - t, region.Width + 2 * t, t),
                new Rectangle(region.Left - t, region.Bottom, region.Width + 2 * t, t),
                new Rectangle(region.Left - t, region.Top, t, region.Height),
                new Rectangle(region.Right, region.Top, t, region.Height)
            };

            for (var i = 0; i < _edges.Length; i++)
            {
                _edges[i] ??= new EdgeForm();
                _edges[i].Bounds = bounds[i];
                _edges[i].Show();
            }
        }

        public void Hide()
        {
            foreach (var edge in _edges)
                edge?.Hide();
        }

        public void Dispose()
        {
            foreach (var edge in _edges)
                edge?.Dispose();
        }

        private sealed class EdgeForm : Form
        {
            public EdgeForm()
            {
                FormBorderStyle = FormBorderStyle.None;
                StartPosition = FormStartPosition.Manual;
                ShowInTaskbar = false;
                TopMost = true;
                BackColor = Color.Red;
            }

            protected override bool ShowWithoutActivation => true;
        }
    }
}
