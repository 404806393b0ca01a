/*
 * Replaces the native Android switch's on/off labels with localized strings when an element
 * attaches, as long as a native control exists.
 */
using Android.Content;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Properties;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers
{
    public class CustomSwitchRenderer : SwitchRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
        {
            base.OnElementChanged(e);

            if (Control == null) { return; }

            Control.TextOn = Localization.ToggleSwitch_On;
            Control.TextOff = Localization.ToggleSwitch_Off;           
        }
    }
}
