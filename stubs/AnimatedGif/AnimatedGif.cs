// Stand-in for the AnimatedGif NuGet package, which the registry here does not serve: only the
// members that GifExportService calls. It writes a real GIF89a file: each frame is encoded by
// System.Drawing's GIF encoder and rewrapped with its own delay, a looping extension, the logical
// screen of the first frame and the trailer on Dispose.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace AnimatedGif
{
    public static class AnimatedGif
    {
        public static AnimatedGifCreator Create(string filePath, int delay)
        {
            return new AnimatedGifCreator(filePath, delay);
        }
    }

    public sealed class AnimatedGifCreator : IDisposable
    {
        private readonly BinaryWriter _writer;
        private readonly int _delay;
        private bool _headerWritten;

        public AnimatedGifCreator(string filePath, int delay)
        {
            _writer = new BinaryWriter(new FileStream(filePath, FileMode.Create, FileAccess.Write));
            _delay = delay;
        }

        /// <summary>Adds a frame shown for delay milliseconds (-1: the delay given to Create).</summary>
        public void AddFrame(Image image, int delay = -1)
        {
            byte[] gif;
            using (var encoded = new MemoryStream())
            {
                image.Save(encoded, ImageFormat.Gif);
                gif = encoded.ToArray();
            }

            // Logical screen descriptor after the 6-byte signature: width, height, flags, background, aspect.
            var flags = gif[10];
            var pos = 13;
            byte[] globalTable = null;
            if ((flags & 0x80) != 0)
            {
                globalTable = new byte[3 << ((flags & 7) + 1)];
                Array.Copy(gif, pos, globalTable, 0, globalTable.Length);
                pos += globalTable.Length;
            }

            if (!_headerWritten)
            {
                _writer.Write(Encoding.ASCII.GetBytes("GIF89a"));
                _writer.Write(gif, 6, 4);
                _writer.Write(new byte[] { 0, 0, 0 });
                // Application extension: loop forever.
                _writer.Write(new byte[] { 0x21, 0xFF, 11 });
                _writer.Write(Encoding.ASCII.GetBytes("NETSCAPE2.0"));
                _writer.Write(new byte[] { 3, 1, 0, 0, 0 });
                _headerWritten = true;
            }

            // The encoder's own extensions are skipped up to the image descriptor.
            while (gif[pos] == 0x21)
                pos = SkipSubBlocks(gif, pos + 2);

            // Graphic control extension carrying the delay in hundredths of a second.
            var hundredths = (delay < 0 ? _delay : delay) / 10;
            _writer.Write(new byte[] { 0x21, 0xF9, 4, 0, (byte)hundredths, (byte)(hundredths >> 8), 0, 0 });

            // Image descriptor; a frame encoded with a global colour table gets it as its local one.
            var imageFlags = gif[pos + 9];
            _writer.Write(gif, pos, 9);
            if (globalTable != null && (imageFlags & 0x80) == 0)
            {
                _writer.Write((byte)((imageFlags & 0x40) | 0x80 | (flags & 7)));
                _writer.Write(globalTable);
                pos += 10;
            }
            else
            {
                var localTableLength = (imageFlags & 0x80) != 0 ? 3 << ((imageFlags & 7) + 1) : 0;
                _writer.Write(gif, pos + 9, 1 + localTableLength);
                pos += 10 + localTableLength;
            }

            // LZW minimum code size and the image data sub-blocks.
            var end = SkipSubBlocks(gif, pos + 1);
            _writer.Write(gif, pos, end - pos);
        }

        public void Dispose()
        {
            _writer.Write((byte)0x3B);
            _writer.Dispose();
        }

        private static int SkipSubBlocks(byte[] data, int pos)
        {
            while (data[pos] != 0)
                pos += data[pos] + 1;
            return pos + 1;
        }
    }
}
