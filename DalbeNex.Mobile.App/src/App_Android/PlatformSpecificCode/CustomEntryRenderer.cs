/*
 * Lets CustomEntry turn the native edit field's border on and off through its HasBorder property.
 * It does this by swapping the field's background drawable.
 */
using System.ComponentModel;
using Android.Graphics.Drawables;
using DalbeNex.Mobile.App.Frontend.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Xamarin.Forms.Color;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class CustomEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// Taken once, from the first native control, so turning the border off and then on again
        /// restores the platform's own background.
        /// </summary>
        private Drawable originalBackground;

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            var view = e.NewElement as CustomEntry;

            if (originalBackground == null)
            {
                originalBackground = Control.Background;
            }

            if (view != null)
            {
                SetBorder(view);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            var view = (CustomEntry)Element;

            if (e.PropertyName == CustomEntry.HasBorderProperty.PropertyName)
            {
                SetBorder(view);
            }
        }

        private void SetBorder(CustomEntry view)
        {
            // Null removes the background and the border drawn by it.
            Control.Background = view.HasBorder ? originalBackground : null;
        }
    }
}
