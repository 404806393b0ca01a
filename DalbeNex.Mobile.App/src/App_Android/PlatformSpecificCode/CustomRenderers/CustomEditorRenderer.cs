/*
 * Copies a CustomEditor's Placeholder and PlaceholderColor onto the native Android edit control's
 * hint and hint color. It does this once when the element attaches and again whenever either
 * property changes later.
 */
using System.ComponentModel;
using Android.Content;
using DalbeNex.Mobile.App.Frontend.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers
{
    public class CustomEditorRenderer : EditorRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            // The as-cast yields null for a plain Editor or when the element is detached
            // (NewElement null), and in that case no hint is set.
            CustomEditor customEditor = e.NewElement as CustomEditor;

                if (customEditor != null)
                {
                    Control.Hint = customEditor.Placeholder;
                    // The Forms color is converted to an Android color before it is applied.
                    Control.SetHintTextColor(customEditor.PlaceholderColor.ToAndroid());                   
                }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            CustomEditor customEditor = Element as CustomEditor;

            if (e.PropertyName == CustomEditor.PlaceholderProperty.PropertyName)
            {
                Control.Hint = customEditor.Placeholder;
            }

            if (e.PropertyName == CustomEditor.PlaceholderColorProperty.PropertyName)
            {
                Control.SetHintTextColor(customEditor.PlaceholderColor.ToAndroid());
            }
        }
    }
}
