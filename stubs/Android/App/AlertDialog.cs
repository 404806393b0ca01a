// Stand-in for Mono.Android's Android.App.Dialog and AlertDialog: a shown dialog keeps its
// message and button, and the host presses the button with ClickPositive.
using System;
using Android.Content;

namespace Android.App
{
    /// <summary>A window over the activity.</summary>
    public partial class Dialog : Java.Lang.Object
    {
        public bool IsShowing { get; internal set; }
    }

    /// <summary>A dialog with a message and a positive button.</summary>
    public class AlertDialog : Dialog
    {
        AlertDialog(Builder builder)
        {
            Message = builder.Message;
            Cancelable = builder.Cancelable;
            PositiveButtonText = builder.PositiveText;
            positive = builder.PositiveHandler;
        }

        readonly EventHandler<DialogClickEventArgs> positive;

        public string Message { get; }

        public bool Cancelable { get; }

        public string PositiveButtonText { get; }

        /// <summary>The last dialog shown and not yet answered, or null.</summary>
        public static AlertDialog Current { get; private set; }

        /// <summary>Presses the positive button: the dialog closes and the handler runs.</summary>
        public void ClickPositive()
        {
            IsShowing = false;
            if (Current == this)
            {
                Current = null;
            }
            positive?.Invoke(this, new DialogClickEventArgs(-1));
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
            }

            internal string Message;
            internal bool Cancelable = true;
            internal string PositiveText;
            internal EventHandler<DialogClickEventArgs> PositiveHandler;

            public Builder SetMessage(string message)
            {
                Message = message;
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                Cancelable = cancelable;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                PositiveText = text;
                PositiveHandler = handler;
                return this;
            }

            public AlertDialog Show()
            {
                var dialog = new AlertDialog(this) { IsShowing = true };
                Current = dialog;
                return dialog;
            }
        }
    }
}
