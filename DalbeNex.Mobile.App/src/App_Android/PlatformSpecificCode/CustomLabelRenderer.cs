/*
 * Applies CustomLabel.MaximumLines to the native text view's line limit. This happens once when a
 * CustomLabel is attached and again each time that property changes, while the base renderer
 * handles everything else.
 */
using System.ComponentModel;
using DalbeNex.Mobile.App.Frontend.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidGravity = Android.Views.GravityFlags;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class CustomLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is CustomLabel view)
            {
                Control.SetMaxLines(view.MaximumLines);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            var customLabel = Element as CustomLabel;
            // Other property changes are left to the base renderer.
            if (e.PropertyName == CustomLabel.MaximumLinesProperty.PropertyName)
            {
                Control.SetMaxLines(customLabel.MaximumLines);
            }
        }
    }
}
