/*
 * Tints a CustomImage's native image view with its TintColor through a SrcIn color filter. The
 * tint is applied when the element attaches and reapplied whenever TintColor or Source changes.
 * Transparent means no tint: any existing filter is cleared instead.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using DalbeNex.Mobile.App.Frontend.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers
{
    public class CustomImageRenderer : ImageRenderer
    {
        public CustomImageRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            SetTintColor();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == CustomImage.TintColorProperty.PropertyName || e.PropertyName == Image.SourceProperty.PropertyName)
            {
                SetTintColor();
            }
        }

        private void SetTintColor()
        {
            // This can run before the native control exists or after the element is detached, so
            // both are checked.
            if (Control == null || Element == null)
            {
                return;
            }
            // The cast assumes the element is a CustomImage; any other Image type would throw
            // InvalidCastException here.
            if (((CustomImage)Element).TintColor.Equals(Xamarin.Forms.Color.Transparent))
            {
                if (Control.ColorFilter != null)
                {
                    Control.ClearColorFilter();
                }
                return;
            }
            PorterDuffColorFilter colorFilter =
                new PorterDuffColorFilter(((CustomImage)Element).TintColor.ToAndroid(), PorterDuff.Mode.SrcIn);
            Control.SetColorFilter(colorFilter);
        }       
    }
}
