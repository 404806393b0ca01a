/*
 * Installs a custom WebViewClient on the native Android WebView. Once a page becomes visible, the
 * client sets the Forms WebView's height request to the content height. It also sends every link
 * navigation through LinkAnalyzer and PseudoPageFrame.HandleLink. The bool that comes back tells
 * Android whether the app took over the link (true) or the WebView should load it itself (false).
 */
using System;
using Android.Content;
using Android.Webkit;
using DalbeNex.Mobile.App.Frontend.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using DalbeNex.Mobile.App.Shared.LinkHandling;
using Android.Net;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode.CustomRenderers
{
    public class CustomWebViewRenderer : WebViewRenderer
    {

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);

            // The client is installed only on first attach, so a later element change keeps the
            // existing client and its original element.
            if (e.OldElement == null)
            {
                Control.SetWebViewClient(new CustomWebViewClient(e.NewElement));
            }
        }
    }

    public class CustomWebViewClient : WebViewClient
    {
        private Xamarin.Forms.WebView webView;

        public CustomWebViewClient(Xamarin.Forms.WebView webView)
        {
            this.webView = webView;
        }

        public override void OnPageCommitVisible(Android.Webkit.WebView view, string url)
        {
            // The page's content height becomes the requested height, so the view grows to fit the
            // page instead of scrolling inside it.
            webView.HeightRequest = view.ContentHeight;
            base.OnPageCommitVisible(view, url);
        }

        /// <summary>
        /// The string overload is the one older Android versions call; newer ones call the request
        /// overload below, and both share one link path.
        /// </summary>
        [Obsolete]
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url) => PseudoPageFrame.HandleLink(LinkAnalyzer.DetermineLinkAction(url, true));
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request) => PseudoPageFrame.HandleLink(LinkAnalyzer.DetermineLinkAction(request.Url.ToString(), true));
    }
   
}
