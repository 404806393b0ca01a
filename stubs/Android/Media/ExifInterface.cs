// Stand-in for Mono.Android's Android.Media.ExifInterface: the Exif tags of an image file. The
// orientation is read by SkiaSharp's codec, which gives 1 (upright) for a file without the tag.
using SkiaSharp;

namespace Android.Media
{
    /// <summary>Reads the Exif tags of a JPEG file.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        readonly int? orientation;

        public ExifInterface(string filename)
        {
            using (var codec = SKCodec.Create(filename))
            {
                orientation = codec == null ? (int?)null : (int)codec.EncodedOrigin;
            }
        }

        /// <summary>The tag's value, or defaultValue when the file lacks it.</summary>
        public int GetAttributeInt(string tag, int defaultValue)
        {
            return tag == TagOrientation && orientation.HasValue ? orientation.Value : defaultValue;
        }
    }
}
