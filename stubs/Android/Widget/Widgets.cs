// Stand-in for Mono.Android's Android.Widget: the native controls behind the Forms renderers. They
// hold their state and draw nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Widget
{
    /// <summary>A view that shows text.</summary>
    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }

        public string Text { get; set; }

        public string Hint { get; set; }

        public void SetMaxLines(int maxLines)
        {
        }

        public void SetHintTextColor(Color color)
        {
        }
    }

    /// <summary>A text field.</summary>
    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
        }
    }

    /// <summary>An on/off switch with texts for both states.</summary>
    public class Switch : TextView
    {
        public Switch(Context context)
            : base(context)
        {
        }

        public string TextOn { get; set; }

        public string TextOff { get; set; }
    }

    /// <summary>A view that shows an image, optionally tinted by a colour filter.</summary>
    public class ImageView : View
    {
        public ImageView(Context context)
            : base(context)
        {
        }

        public ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(ColorFilter filter)
        {
            ColorFilter = filter;
        }

        public void ClearColorFilter()
        {
            ColorFilter = null;
        }
    }

    /// <summary>The base of views that show items of an adapter.</summary>
    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context)
            : base(context)
        {
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    /// <summary>A scrolling list.</summary>
    public class ListView : AdapterView
    {
        public ListView(Context context)
            : base(context)
        {
        }

        public Color CacheColorHint { get; set; }

        /// <summary>Sets the drawable (by resource id) that marks the pressed item.</summary>
        public void SetSelector(int resID)
        {
        }
    }

    public enum SpinnerMode
    {
        Dialog = 0,
    }

    /// <summary>An adapter a spinner can show.</summary>
    public interface ISpinnerAdapter : IJavaObject
    {
    }

    /// <summary>Shows the items of a list, one layout per item.</summary>
    public class ArrayAdapter<T> : Java.Lang.Object, ISpinnerAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
        }

        public void SetDropDownViewResource(int resource)
        {
        }
    }

    /// <summary>A drop-down or dialog choice of one item.</summary>
    public class Spinner : AdapterView
    {
        int selection = -1;

        public Spinner(Context context, SpinnerMode mode)
            : base(context)
        {
        }

        public ISpinnerAdapter Adapter { get; set; }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>Selects the item at position; a change is reported through ItemSelected.</summary>
        public void SetSelection(int position)
        {
            if (position != selection)
            {
                selection = position;
                ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
            }
        }
    }
}
