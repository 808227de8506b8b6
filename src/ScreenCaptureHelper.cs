/*
 * Copies a screen rectangle into a new bitmap that the caller owns, optionally painting the mouse
 * pointer onto it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ScreenGif
{
    public static class ScreenCaptureHelper
    {
        public static Bitmap CaptureRegion(Rectangle region, bool includeCursor)
        {
            // Created outside the try, so a zero width or height, as from Rectangle.Empty, throws
            // here with nothing to dispose.
            var bitmap = new Bitmap(region.Width, region.Height);
            try
            {
                using (var g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(region.Location, Point.Empty, region.Size);
                    if (includeCursor)
                        DrawCursor(g, region);
                }

                return bitmap;
            }
            catch
            {
                // Releases the bitmap when the copy fails, then rethrows the original exception.
                bitmap.Dispose();
                throw;
            }
        }

        private static void DrawCursor(Graphics g, Rectangle region)
        {
            var position = Cursor.Position;
            if (!region.Contains(position))
                return;

            // The cursor image is placed so that its hotspot lands on the pointer position.
            var cursor = Cursor.Current ?? Cursors.Default;
            var hotSpot = cursor.HotSpot;
            // With the pointer at (500, 300), the area at (400, 200) and the hotspot at (5, 5),
            // the cursor image starts at (95, 95) within the bitmap.
            var bounds = new Rectangle(
                position.X - region.X - hotSpot.X,
                position.Y - region.Y - hotSpot.Y,
                SystemInformation.CursorSize.Width,
                SystemInformation.CursorSize.Height);
            cursor.Draw(g, bounds);
        }
    }
}
