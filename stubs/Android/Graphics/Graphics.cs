// Stand-in for Mono.Android's Android.Graphics: colours, colour filters, the transform matrix and
// bitmaps. Bitmaps are decoded, transformed, scaled and encoded for real by SkiaSharp.
using System;
using System.IO;
using SkiaSharp;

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

    /// <summary>A 2D affine transform.</summary>
    public class Matrix : Java.Lang.Object
    {
        internal SKMatrix Value = SKMatrix.Identity;

        public void SetScale(float sx, float sy)
        {
            Value = SKMatrix.CreateScale(sx, sy);
        }

        public void SetRotate(float degrees)
        {
            Value = SKMatrix.CreateRotationDegrees(degrees);
        }

        /// <summary>Scales after the current transform.</summary>
        public bool PostScale(float sx, float sy)
        {
            Value = Value.PostConcat(SKMatrix.CreateScale(sx, sy));
            return true;
        }
    }

    /// <summary>A decoded image: its pixels.</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        readonly SKBitmap pixels;

        internal Bitmap(SKBitmap pixels)
        {
            this.pixels = pixels;
            Width = pixels.Width;
            Height = pixels.Height;
        }

        public int Width { get; }

        public int Height { get; }

        public sealed class Config : Java.Lang.Object
        {
            public static Config Argb8888 { get; } = new Config();
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            internal SKEncodedImageFormat Format;

            public static CompressFormat Png { get; } = new CompressFormat { Format = SKEncodedImageFormat.Png };
        }

        /// <summary>The part (x, y, width, height) of source, transformed by m and moved to the origin.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var transform = m?.Value ?? SKMatrix.Identity;
            var bounds = transform.MapRect(SKRect.Create(width, height));
            var result = new SKBitmap((int)Math.Round(bounds.Width), (int)Math.Round(bounds.Height), source.pixels.ColorType, source.pixels.AlphaType);
            using (var canvas = new SKCanvas(result))
            {
                canvas.SetMatrix(transform.PostConcat(SKMatrix.CreateTranslation(-bounds.Left, -bounds.Top)));
                canvas.DrawBitmap(source.pixels, SKRect.Create(x, y, width, height), SKRect.Create(width, height), Sampling(filter));
            }
            return new Bitmap(result);
        }

        /// <summary>src scaled to the size, or src itself when it has that size already.</summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            if (dstWidth == src.Width && dstHeight == src.Height)
            {
                return src;
            }
            return new Bitmap(src.pixels.Resize(new SKSizeI(dstWidth, dstHeight), Sampling(filter)));
        }

        /// <summary>Encodes the image in the format to stream; a recycled one throws.</summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (pixels.Handle == IntPtr.Zero)
            {
                throw new InvalidOperationException("Can't compress a recycled bitmap");
            }
            return pixels.Encode(stream, format.Format, quality);
        }

        /// <summary>Frees the pixels.</summary>
        public void Recycle()
        {
            pixels.Dispose();
        }

        /// <summary>Bilinear with filter, else the nearest pixel.</summary>
        static SKSamplingOptions Sampling(bool filter)
        {
            return filter ? new SKSamplingOptions(SKFilterMode.Linear) : new SKSamplingOptions(SKFilterMode.Nearest);
        }
    }

    /// <summary>Decodes image files into bitmaps.</summary>
    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public Bitmap.Config InPreferredConfig { get; set; }
        }

        /// <summary>The bitmap of the file as stored (no Exif turn), or null when it cannot be decoded.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            var pixels = SKBitmap.Decode(pathName);
            return pixels == null ? null : new Bitmap(pixels);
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
