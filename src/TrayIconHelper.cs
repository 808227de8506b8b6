using System.Drawing;
using System.Drawing.Drawing2D;

namespace SaaS.OfficialWebSite.ScreenGif
{
    public static class TrayIconHelper
    {
        public static Icon CreateApplicationIcon()
        {
            // A recorder mark: a red record dot in a white ring on a blue ground.
            using var bitmap = new Bitmap(32, 32);
            using (var g = Graphics.FromImage(bitmap))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.FromArgb(0, 122, 204));
                g.FillEllipse(Brushes.White, 5, 5, 22, 22);
                g.FillEllipse(Brushes.Red, 9, 9, 14, 14);
            }

            return Icon.FromHandle(bitmap.GetHicon());
        }
    }
}
