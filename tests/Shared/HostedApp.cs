using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using DalbeNex.Mobile.App.App_Android;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Shared.Interfaces;
using Stubs.AndroidHost;
using Xamarin.Forms;

namespace DalbeNex.Tests.Shared
{
    /// <summary>
    /// The app as the host starts it: MainActivity launched with the launch intent and resumed,
    /// on the App fixture's data; its screen is the host's print, and a test acts on an element
    /// by a text of its lines, as a user reads the screen. As in the host, each act is followed by
    /// a print, which gives what is shown its renderers.
    /// </summary>
    public sealed class HostedApp
    {
        private readonly Screen screen;
        private string[] lines = new string[0];

        public HostedApp(AppFixture app)
        {
            DependencyService.RegisterSingleton<I_FolderResolver>(new Screens.Folders { UserFolder = app.UserDir });
            Activity = (MainActivity)ActivityStarter.Launch(typeof(MainActivity), new Intent("android.intent.action.MAIN"));
            screen = new Screen(Activity);
        }

        public MainActivity Activity { get; }

        public PseudoPageFrame Frame => (PseudoPageFrame)Xamarin.Forms.Application.Current.MainPage;

        /// <summary>The screen as the host prints it.</summary>
        public string Print()
        {
            var text = screen.Print(Xamarin.Forms.Application.Current.MainPage);
            lines = text.Split('\n');
            return text;
        }

        /// <summary>Taps the element whose line, or a line within it, holds the text; with below, the first such line under the line holding below.</summary>
        public void Tap(string text, string below = null)
        {
            screen.Act(Number(text, below), null);
            Print();
        }

        /// <summary>Types into the field whose line holds the text.</summary>
        public void Type(string text, string typed)
        {
            screen.Act(Number(text), typed);
            Print();
        }

        /// <summary>The number of the first line holding the text, or of the nearest numbered line that holds that line.</summary>
        private int Number(string text, string below = null)
        {
            Print();
            var i = Array.FindIndex(lines, Array.FindIndex(lines, l => below != null && l.Contains(below)) + 1, l => l.Contains(text));
            for (var depth = i < 0 ? 0 : Indent(lines[i]) + 1; i >= 0; i--)
            {
                if (Indent(lines[i]) < depth)
                {
                    var number = Regex.Match(lines[i], @"^\s*\[(\d+)\]");
                    if (number.Success)
                    {
                        return int.Parse(number.Groups[1].Value);
                    }
                    depth = Indent(lines[i]);
                }
            }
            throw new ArgumentException("nothing to act on holds \"" + text + "\" on the screen:\n" + string.Join("\n", lines));
        }

        private static int Indent(string line)
        {
            return line.TakeWhile(c => c == ' ').Count();
        }
    }
}
