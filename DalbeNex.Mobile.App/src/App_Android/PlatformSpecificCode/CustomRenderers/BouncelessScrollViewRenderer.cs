/*
 * Subclasses the stock Android scroll view renderer with no changes, so it draws exactly like its
 * base.
 */
using Android.Content;
using DalbeNex.Mobile.App.Frontend.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers
{
    public class BouncelessScrollViewRenderer : ScrollViewRenderer
    {
    }
}
