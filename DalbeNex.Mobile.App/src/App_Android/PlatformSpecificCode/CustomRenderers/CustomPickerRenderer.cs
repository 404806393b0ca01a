/*
 * Renders a CustomPicker as a native Spinner in dialog mode, filled from the element's Items
 * through an ArrayAdapter. The renderer listens to the Items collection, and any change rebuilds
 * the adapter and restores SelectedIndex. When the user picks a row, the spinner writes the
 * position back to the element's SelectedIndex. Each element change moves the collection
 * subscription from the old element to the new one, then builds a fresh Spinner for the new
 * element.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.Content;
using Android.Widget;
using DalbeNex.Mobile.App.Frontend.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers
{
    public class CustomPickerRenderer : ViewRenderer<CustomPicker, Spinner>
    {       
        Xamarin.Forms.Picker picker;

        /// <summary>
        /// Gives access to SetValueFromRenderer, which updates a bindable property from the native
        /// side.
        /// </summary>
        Xamarin.Forms.IElementController ElementController => Element;

        protected override void OnElementChanged(ElementChangedEventArgs<CustomPicker> e)
        {
            base.OnElementChanged(e);

            // Unsubscribing keeps item changes on a detached picker from rebuilding this
            // renderer's spinner.
            if (e.OldElement != null)
            {
                ((INotifyCollectionChanged)e.OldElement.Items).CollectionChanged -= RowsCollectionChanged;
            }

            if (e.NewElement != null)
            {
                ((INotifyCollectionChanged)e.NewElement.Items).CollectionChanged += RowsCollectionChanged;
            }

            // When the element is detached there is nothing to build, so the method stops after
            // unsubscribing.
            if (Element == null)
            {
                return;
            }

            this.picker = e.NewElement;
            IList<string> items = e.NewElement.Items;
            // A new Spinner is created and installed for every newly attached element.
            SetNativeControl(InitCustomElement(items));
        }

        private Spinner InitCustomElement(IList<string> items)
        {
            // Dialog mode shows the choices in a modal dialog rather than a drop-down below the
            // control.
            Spinner spinner = new Spinner(Context, SpinnerMode.Dialog);
            spinner.ItemSelected += Spinner_ItemSelected;
            var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, items);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spinner.Adapter = adapter;
            // The initial selection is copied from the element so the spinner opens on the current
            // value.
            spinner.SetSelection(Element.SelectedIndex);
            return spinner;
        }

        private void RowsCollectionChanged(object sender, EventArgs e)
        {
            UpdatePicker();
        }

        private void UpdatePicker()
        {
            try
            {
                // The adapter is rebuilt from the current Items list instead of being updated in
                // place.
                var adapter = new ArrayAdapter<string>(Context, Android.Resource.Layout.SimpleSpinnerItem, Element.Items);
                adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                Control.Adapter = adapter;
                // Reapplying SelectedIndex keeps the shown row in step with the element after the
                // list is replaced.
                Control.SetSelection(Element.SelectedIndex);
            }
            catch (ObjectDisposedException)
            { }
        }

        private void Spinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The zero-based row position becomes the element's SelectedIndex, so picking the
            // third row sets it to 2.
            ElementController.SetValueFromRenderer(Xamarin.Forms.Picker.SelectedIndexProperty, e.Position);
        }
    }
}
