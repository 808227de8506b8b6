using System;
using System.Collections.Generic;
using System.Drawing;

namespace SaaS.OfficialWebSite.ScreenGif
{
    public static class GifExportService
    {
        /// <summary>
        /// Writes the frames, in order, into one looping GIF, each shown for frameDelay ms.
        /// Progress goes from 0 to 100 and reaches 100 once the file is complete. The frames
        /// stay with the caller.
        /// </summary>
        public static void SaveFrames(List<Bitmap> frames, string outputPath, int frameDelay, Action<int> progress)
        {
            using (var gif = AnimatedGif.AnimatedGif.Create(outputPath, frameDelay))
            {
                for (var i = 0; i < frames.Count; i++)
                {
                    progress(i * 100 / frames.Count);
                    gif.AddFrame(frames[i], frameDelay);
                }
            }

            progress(100);
        }
    }
}
