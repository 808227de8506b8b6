/*
 * Runs a new Form1 on the STA main thread until that form closes.
 */
using System;
using System.Windows.Forms;

namespace SaaS.OfficialWebSite.ScreenGif
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
