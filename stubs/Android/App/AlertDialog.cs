// Stand-in for Mono.Android's Android.App.Dialog and AlertDialog: a shown dialog draws nothing,
// and no one presses its button.
using System;
using Android.Content;

namespace Android.App
{
    /// <summary>A dialog with a message and a positive button.</summary>
    public class AlertDialog : Dialog
    {
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
            }

            public Builder SetMessage(string message)
            {
                return this;
            }

            public Builder SetCancelable(bool cancelable)
            {
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return this;
            }

            public AlertDialog Show()
            {
                return new AlertDialog();
            }
        }
    }
}
