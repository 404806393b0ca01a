// Stand-in for Mono.Android's Android.Graphics: colours, colour filters, the transform matrix and
// bitmaps. A Bitmap here keeps the encoded bytes of the file it was decoded from and its size; the
// transforms change the size, and Compress writes those bytes back unchanged: no pixel codec is
// rebuilt (PNG and JPEG sizes are read from the file header).
using System;
using System.IO;

namespace Android.Graphics
{
    /// <summary>An ARGB colour; nothing is drawn, so no one reads its channels.</summary>
    public struct Color
    {
        public Color(int r, int g, int b, int a)
        {
        }

        public static Color Transparent => new Color(0, 0, 0, 0);
    }

    /// <summary>Changes the colours of what is drawn.</summary>
    public class ColorFilter : Java.Lang.Object
    {
    }

    /// <summary>The Porter-Duff blend modes.</summary>
    public sealed class PorterDuff
    {
        public sealed class Mode : Java.Lang.Object
        {
            Mode()
            {
            }

            public static Mode SrcIn { get; } = new Mode();
        }
    }

    /// <summary>Blends one colour over what is drawn.</summary>
    public class PorterDuffColorFilter : ColorFilter
    {
        public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
        {
        }
    }

    /// <summary>A 2D affine transform: x' = a*x + b*y + c, y' = d*x + e*y + f.</summary>
    public class Matrix : Java.Lang.Object
    {
        double a = 1, b, c, d, e = 1, f;

        public void SetScale(float sx, float sy)
        {
            a = sx; b = 0; c = 0;
            d = 0; e = sy; f = 0;
        }

        public void SetRotate(float degrees)
        {
            var r = degrees * Math.PI / 180;
            var cos = Math.Round(Math.Cos(r), 12);
            var sin = Math.Round(Math.Sin(r), 12);
            a = cos; b = -sin; c = 0;
            d = sin; e = cos; f = 0;
        }

        /// <summary>Scales after the current transform.</summary>
        public bool PostScale(float sx, float sy)
        {
            a *= sx; b *= sx; c *= sx;
            d *= sy; e *= sy; f *= sy;
            return true;
        }

        /// <summary>The size of the box that holds a width x height rectangle after the transform.</summary>
        internal (int Width, int Height) MapSize(int width, int height)
        {
            double minX = double.MaxValue, maxX = double.MinValue, minY = double.MaxValue, maxY = double.MinValue;
            foreach (var (x, y) in new[] { (0, 0), (width, 0), (0, height), (width, height) })
            {
                var tx = a * x + b * y + c;
                var ty = d * x + e * y + f;
                minX = Math.Min(minX, tx); maxX = Math.Max(maxX, tx);
                minY = Math.Min(minY, ty); maxY = Math.Max(maxY, ty);
            }
            return ((int)Math.Round(maxX - minX), (int)Math.Round(maxY - minY));
        }
    }

    /// <summary>A decoded image: the bytes of its file and its size.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        readonly byte[] encoded;

        Bitmap(byte[] encoded, int width, int height)
        {
            this.encoded = encoded;
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            public static CompressFormat Png { get; } = new CompressFormat();
        }

        /// <summary>The part (x, y, width, height) of source, transformed by m.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var (w, h) = m == null ? (width, height) : m.MapSize(width, height);
            return new Bitmap(source.encoded, w, h);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(src.encoded, dstWidth, dstHeight);
        }

        /// <summary>Writes the image to stream (the bytes it was decoded from).</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(encoded, 0, encoded.Length);
            return true;
        }

        public void Recycle()
        {
        }

        /// <summary>Reads a PNG or JPEG file's size; null for a file that is neither.</summary>
        internal static Bitmap Decode(byte[] data)
        {
            // PNG: the IHDR chunk right after the 8-byte signature holds width and height.
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                return new Bitmap(data, BigEndian(data, 16, 4), BigEndian(data, 20, 4));
            }
            // JPEG: walk the segments to a start-of-frame marker (C0-CF but C4, C8, CC).
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length && data[i] == 0xFF)
                {
                    int marker = data[i + 1];
                    int length = BigEndian(data, i + 2, 2);
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        return new Bitmap(data, BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
                    }
                    i += 2 + length;
                }
            }
            return null;
        }

        static int BigEndian(byte[] data, int offset, int count)
        {
            int value = 0;
            for (int i = 0; i < count; i++)
            {
                value = (value << 8) | data[offset + i];
            }
            return value;
        }
    }

    /// <summary>Decodes image files into bitmaps.</summary>
    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public Bitmap.Config InPreferredConfig { get; set; }
        }

        /// <summary>The bitmap of the file, or null when it cannot be decoded.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            return File.Exists(pathName) ? Bitmap.Decode(File.ReadAllBytes(pathName)) : null;
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>Something that can be drawn, such as a view's background.</summary>
    public class Drawable : Java.Lang.Object
    {
    }
}
