namespace DalbeNex.Mobile.App.Frontend.Controls
{
    using Xamarin.Forms;

    /// <summary>
    /// A label whose line count the platform renderer limits
    /// </summary>
    public class CustomLabel : Label
    {
        public static readonly BindableProperty MaximumLinesProperty =
            BindableProperty.Create(nameof(MaximumLines), typeof(int), typeof(CustomLabel), int.MaxValue);

        /// <summary>
        /// Gets or sets the maximum number of lines shown
        /// </summary>
        public int MaximumLines { get => (int)GetValue(MaximumLinesProperty); set => SetValue(MaximumLinesProperty, value); }
    }

    /// <summary>
    /// A label whose HTML text the platform renderer shows as plain text
    /// </summary>
    public class HtmlTextLabel : Label
    {
    }

    /// <summary>
    /// An image the platform renderer tints; transparent means no tint
    /// </summary>
    public class CustomImage : Image
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(CustomImage), Color.Transparent);

        /// <summary>
        /// Gets or sets the tint colour
        /// </summary>
        public Color TintColor { get => (Color)GetValue(TintColorProperty); set => SetValue(TintColorProperty, value); }
    }

    /// <summary>
    /// A web view whose links the platform renderer passes to the page frame
    /// </summary>
    public class CustomWebView : WebView
    {
        public static readonly BindableProperty HasBounceProperty =
            BindableProperty.Create(nameof(HasBounce), typeof(bool), typeof(CustomWebView), true);

        /// <summary>
        /// Gets or sets a value indicating whether the content bounces at its ends
        /// </summary>
        public bool HasBounce { get => (bool)GetValue(HasBounceProperty); set => SetValue(HasBounceProperty, value); }
    }

    /// <summary>
    /// An entry whose border the platform renderer can hide
    /// </summary>
    public class CustomEntry : Entry
    {
        public static readonly BindableProperty HasBorderProperty =
            BindableProperty.Create(nameof(HasBorder), typeof(bool), typeof(CustomEntry), true);

        /// <summary>
        /// Gets or sets a value indicating whether the border shows
        /// </summary>
        public bool HasBorder { get => (bool)GetValue(HasBorderProperty); set => SetValue(HasBorderProperty, value); }
    }

    /// <summary>
    /// An editor whose placeholder the platform renderer shows
    /// </summary>
    public class CustomEditor : Editor
    {
    }

    /// <summary>
    /// A picker the platform renderer shows as a dialog
    /// </summary>
    public class CustomPicker : Picker
    {
    }

    /// <summary>
    /// A scroll view that does not bounce at its ends
    /// </summary>
    public class BouncelessScrollView : ScrollView
    {
    }
}
