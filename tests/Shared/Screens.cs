using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Shared.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using FrontApp = DalbeNex.Mobile.App.Frontend.App;

namespace DalbeNex.Tests.Shared
{
    /// <summary>
    /// Starts the App as MainActivity does and works its screens as a user would.
    /// </summary>
    public static class Screens
    {
        /// <summary>
        /// Starts the platform and a new App as MainActivity does, with the fixture's user folder.
        /// </summary>
        public static PseudoPageFrame StartApp(this AppFixture app)
        {
            Forms.Init(new Android.App.Activity(), null);
            DependencyService.RegisterSingleton<I_FolderResolver>(new Folders { UserFolder = app.UserDir });
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture = CultureInfo.GetCultureInfo("en");
            return (PseudoPageFrame)new FrontApp().MainPage;
        }

        public static IEnumerable<Element> Descendants(Element element)
        {
            return new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));
        }

        public static List<string> Texts(PseudoPageFrame frame)
        {
            return Descendants(frame.Detail).Select(e => (e as Label)?.Text ?? (e as Button)?.Text).Where(t => t != null).ToList();
        }

        public static void Tap(Button button)
        {
            button.Command.Execute(null);
        }

        public static void Tap(Element root, string text)
        {
            Tap(root, e => (e as Label)?.Text == text || (e as Button)?.Text == text);
        }

        /// <summary>
        /// Taps the first element that matches: its button, or the tap recognizer of it or of its nearest parent having one
        /// </summary>
        public static void Tap(Element root, Func<Element, bool> match)
        {
            for (var element = Descendants(root).First(match); ; element = element.Parent)
            {
                if (element is Button button)
                {
                    ((IButtonController)button).SendClicked();
                    return;
                }

                var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.Command.Execute(tap.CommandParameter);
                    return;
                }
            }
        }

        public class Folders : I_FolderResolver
        {
            public string UserFolder { get; set; }

            public string PhotoTargetFolder => UserFolder;
        }
    }
}
