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

        public Color HintTextColor { get; private set; }

        public int MaxLines { get; private set; } = int.MaxValue;

        public void SetMaxLines(int maxLines)
        {
            MaxLines = maxLines;
        }

        public void SetHintTextColor(Color color)
        {
            HintTextColor = color;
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
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    /// <summary>A scrolling list.</summary>
    public class ListView : AdapterView
    {
        public ListView(Context context)
            : base(context)
        {
        }

        public int Selector { get; private set; }

        public Color CacheColorHint { get; set; }

        /// <summary>Sets the drawable (by resource id) that marks the pressed item.</summary>
        public void SetSelector(int resID)
        {
            Selector = resID;
        }
    }

    public enum SpinnerMode
    {
        Dialog = 0,
        Dropdown = 1,
    }

    /// <summary>An adapter a spinner can show.</summary>
    public interface ISpinnerAdapter : IJavaObject
    {
        int Count { get; }
    }

    /// <summary>Shows the items of a list, one layout per item.</summary>
    public class ArrayAdapter<T> : Java.Lang.Object, ISpinnerAdapter
    {
        readonly IList<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.objects = objects;
        }

        public int Count => objects.Count;

        public int DropDownViewResource { get; private set; }

        public void SetDropDownViewResource(int resource)
        {
            DropDownViewResource = resource;
        }
    }

    /// <summary>A drop-down or dialog choice of one item.</summary>
    public class Spinner : AdapterView
    {
        int selection = -1;

        public Spinner(Context context, SpinnerMode mode)
            : base(context)
        {
            Mode = mode;
        }

        public SpinnerMode Mode { get; }

        public ISpinnerAdapter Adapter { get; set; }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public int SelectedItemPosition => selection;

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
