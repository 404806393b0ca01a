// Stand-in for Mono.Android's Android.Util.DisplayMetrics: the screen size and density.
namespace Android.Util
{
    /// <summary>The size of the screen in pixels and its density (pixels per dp).</summary>
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }

        public int HeightPixels { get; set; }

        public float Density { get; set; }
    }
}
