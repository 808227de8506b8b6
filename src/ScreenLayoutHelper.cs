/*
 * Thin wrappers over WinForms screen information, plus the display strings built from screen
 * rectangles.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ScreenGif
{
    public static class ScreenLayoutHelper
    {
        public static Screen[] GetAllScreens()
        {
            return Screen.AllScreens;
        }

        public static string GetScreenDisplayName(Screen screen, int index)
        {
            var primary = screen.Primary ? "（主）" : "";
            // Screens are numbered from 1, so index 0 reads as 显示器 1, and the primary screen is
            // marked.
            return $"显示器 {index + 1}{primary}：{DescribeCaptureRegion(screen.Bounds)}";
        }

        public static Rectangle GetVirtualScreenBounds()
        {
            // Spans all monitors; its origin is negative when a monitor sits left of or above the
            // primary one.
            return SystemInformation.VirtualScreen;
        }

        public static Rectangle GetVirtualScreenWorkingArea()
        {
            // The working areas leave each screen's taskbar out; their union spans the desktop.
            var screens = GetAllScreens();
            // Starting from the first working area and uniting the rest gives their bounding box,
            // which also covers any gaps between screens of different sizes.
            var area = screens[0].WorkingArea;
            foreach (var screen in screens)
                area = Rectangle.Union(area, screen.WorkingArea);
            return area;
        }

        public static string DescribeVirtualDesktop()
        {
            var bounds = GetVirtualScreenBounds();
            return $"{GetAllScreens().Length} 个显示器合并，{bounds.Width}×{bounds.Height}，起点 ({bounds.X}, {bounds.Y})";
        }

        public static string DescribeCaptureRegion(Rectangle rect)
        {
            return $"{rect.Width}×{rect.Height}，位置 ({rect.X}, {rect.Y})";
        }
    }
}
