/*
 * Applies two CustomListView options to the native Android ListView, once at attach and again when
 * either property changes. HasScroll set to false hides both scroll bars. DisableHighlight set to
 * true makes the selector and the cache color hint transparent. Each helper acts in one direction
 * only: turning an option back does not restore the native defaults.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using DalbeNex.Mobile.App.Frontend.Controls;
using Org.Json;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers
{
    public class CustomListViewRenderer : ListViewRenderer
    {        
        public CustomListViewRenderer(Context context) : base(context)
        {
            AutoPackage = false;
        }        

        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {                    
            base.OnElementChanged(e);
            CustomListView customListView = e.NewElement as CustomListView;

            if (customListView != null)
            {
                SetScroll(customListView);
                DisableHighlight(customListView);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // The direct cast throws InvalidCastException if this renderer is ever attached to a
            // list view that is not a CustomListView.
            CustomListView customListView = (CustomListView)this.Element;

            if (e.PropertyName == CustomListView.HasScrollProperty.PropertyName)
            {
                SetScroll(customListView);
            }

            if(e.PropertyName == CustomListView.DisableHighlightProperty.PropertyName)
            {
                DisableHighlight(customListView);
            }
        }

        private void SetScroll(CustomListView view)
        {
            // When HasScroll is true nothing is changed, so bars hidden earlier stay hidden.
            if (!view.HasScroll)
            {
                Control.VerticalScrollBarEnabled = false;
                Control.HorizontalScrollBarEnabled = false;
            }
        }

        private void DisableHighlight(CustomListView view)
        {
            if (view.DisableHighlight)
            {                
                // A transparent selector removes the visible press and selection highlight on
                // rows.
                Control.SetSelector(Android.Resource.Color.Transparent);
                // A transparent cache color hint stops rows from being drawn with a solid
                // background color while the list scrolls.
                Control.CacheColorHint = Android.Graphics.Color.Transparent;
            }
        }
    }
}
