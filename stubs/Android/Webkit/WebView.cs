// Stand-in for Mono.Android's Android.Webkit: WebView with its client, and the request a link
// tap hands to the client (a host taps links with TapLink). No page is rendered.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Webkit
{
    /// <summary>A request for a page, such as a tapped link.</summary>
    public interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    /// <summary>A view that shows web pages.</summary>
    public class WebView : ViewGroup
    {
        public WebView(Context context)
            : base(context)
        {
        }

        /// <summary>The height of the rendered page; nothing is rendered, so it stays 0.</summary>
        public int ContentHeight { get; }

        public void SetWebViewClient(WebViewClient client)
        {
            this.client = client;
        }

        private WebViewClient client;

        /// <summary>A tap on a link of the page: the client decides whether the app handles it, as on a device.</summary>
        public bool TapLink(string url)
        {
            return client != null && client.ShouldOverrideUrlLoading(this, new WebResourceRequest(Android.Net.Uri.Parse(url)));
        }

        private class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
        {
            public WebResourceRequest(Android.Net.Uri url)
            {
                Url = url;
            }

            public Android.Net.Uri Url { get; }
        }
    }

    /// <summary>Receives a WebView's page events and decides where links go.</summary>
    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageCommitVisible(WebView view, string url)
        {
        }

        /// <summary>True when the app handles the link itself; false lets the WebView load it.</summary>
        [Obsolete]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        /// <summary>By default asks the string overload with the request's URL.</summary>
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
#pragma warning disable CS0612
            return ShouldOverrideUrlLoading(view, request.Url.ToString());
#pragma warning restore CS0612
        }
    }
}
