// Stand-in for Mono.Android's Android.Media.ExifInterface: the Exif tags of an image file. The
// stand-in reads no Exif block, so every tag is missing and its default is returned (as for a PNG).
namespace Android.Media
{
    /// <summary>Reads the Exif tags of a JPEG file.</summary>
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        public ExifInterface(string filename)
        {
        }

        /// <summary>The tag's value, or defaultValue when the file lacks it.</summary>
        public int GetAttributeInt(string tag, int defaultValue) => defaultValue;
    }
}
