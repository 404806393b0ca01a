/*
 * Turns a label's HTML text into plain text once, when the renderer gets an element; text set
 * later is shown as it is.
 */
using Android.OS;
using Android.Text;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class HtmlTextLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != e.OldElement)
            {
                if (Control != null)
                {
                    if ((int)Build.VERSION.SdkInt >= 24)
                    {
                        // From API 24 the legacy mode is passed explicitly. ToString drops the
                        // styling spans, so only the trimmed text remains.
                        Control.Text = Html.FromHtml(Control.Text, FromHtmlOptions.ModeLegacy).ToString().Trim();
                    }
                    else
                    {
                        Control.Text = Html.FromHtml(Control.Text).ToString().Trim();
                    }
                }
            }
        }
    }
}
