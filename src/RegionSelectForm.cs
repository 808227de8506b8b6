/*
 * Freezes the whole virtual desktop into one screenshot on construction and covers the desktop
 * with a borderless topmost form that paints it, so selection happens on a still image. A
 * left-button drag builds a normalized rectangle in client coordinates. On release the rectangle
 * is shifted into screen coordinates and stored in SelectedRegion, and the form closes with OK.
 * CreateSelectedRegionBitmap shifts it back to cut that area from the same screenshot, so it must
 * run after OK and before disposal frees the screenshot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ScreenGif
{
    /// <summary>
    /// A full-screen selector over a still image of the whole virtual desktop. Dragging with the
    /// left button frames a rectangle; releasing it closes with OK. Esc or the right button cancels.
    /// </summary>
    public class RegionSelectForm : Form
    {
        private readonly Rectangle _desktop;
        private readonly Bitmap _screenshot;
        private Point _dragStart;
        private bool _dragging;
        private Rectangle _selection;

        public RegionSelectForm()
        {
            _desktop = ScreenLayoutHelper.GetVirtualScreenBounds();
            // The screenshot is taken before the form is shown, so the selector never appears in
            // its own image.
            _screenshot = ScreenCaptureHelper.CaptureRegion(_desktop, false);

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            // Form and desktop share an origin, so client point (100, 50) over a desktop starting
            // at (-1920, 0) is screen point (-1820, 50).
            Bounds = _desktop;
            ShowInTaskbar = false;
            TopMost = true;
            KeyPreview = true;
            DoubleBuffered = true;
            Cursor = Cursors.Cross;
        }

        /// <summary>The selected rectangle in screen coordinates.</summary>
        public Rectangle SelectedRegion { get; private set; }

        public Bitmap CreateSelectedRegionBitmap()
        {
            var source = SelectedRegion;
            // Undoes the shift made in OnMouseUp, so screen point (-1820, 50) maps back to
            // screenshot pixel (100, 50).
            source.Offset(-_desktop.X, -_desktop.Y);
            // A bitmap cannot be empty, so a degenerate selection still yields one pixel.
            var bitmap = new Bitmap(Math.Max(1, source.Width), Math.Max(1, source.Height));
            using (var g = Graphics.FromImage(bitmap))
            {
                g.DrawImage(_screenshot, new Rectangle(Point.Empty, source.Size), source, GraphicsUnit.Pixel);
            }

            return bitmap;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            if (e.Button != MouseButtons.Left)
                return;

            _dragging = true;
            _dragStart = e.Location;
            // Starts as an empty rectangle at the press point, so a click without movement stays
            // zero-sized.
            UpdateSelection(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
                UpdateSelection(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!_dragging || e.Button != MouseButtons.Left)
                return;

            _dragging = false;
            // Applies the release point, so a final move that raised no MouseMove event still
            // counts.
            UpdateSelection(e.Location);
            var region = _selection;
            region.Offset(_desktop.Location);
            SelectedRegion = region;
            DialogResult = DialogResult.OK;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(_screenshot, 0, 0);
            // Everything outside the rectangle being drawn is darkened.
            using (var shade = new Region(ClientRectangle))
            using (var brush = new SolidBrush(Color.FromArgb(120, Color.Black)))
            {
                // With an empty selection nothing is excluded, and the whole screenshot is
                // darkened.
                shade.Exclude(_selection);
                e.Graphics.FillRegion(brush, shade);
            }

            // Width - 1 and Height - 1 keep the outline on the selection's own edge pixels,
            // because DrawRectangle covers one pixel more than the size it is given.
            if (_selection.Width > 0 && _selection.Height > 0)
                e.Graphics.DrawRectangle(Pens.Red, _selection.X, _selection.Y, _selection.Width - 1, _selection.Height - 1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _screenshot.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// A drag from (250, 200) to (50, 60) gives left 50, top 60, right 250 and bottom 200,
        /// which is a 200×140 rectangle at (50, 60).
        /// </summary>
        private void UpdateSelection(Point current)
        {
            // The rectangle is normalized so that it can be dragged in any direction.
            _selection = Rectangle.FromLTRB(
                Math.Min(_dragStart.X, current.X),
                Math.Min(_dragStart.Y, current.Y),
                Math.Max(_dragStart.X, current.X),
                Math.Max(_dragStart.Y, current.Y));
            Invalidate();
        }
    }
}
