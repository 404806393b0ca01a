// Stand-in for Xamarin.Forms.Platform.Android: FormsApplicationActivity, the activity that shows a
// Xamarin.Forms application. No native views are made: the page tree itself is the screen, which
// a host reads from Application.Current.MainPage. The activity gives the page the screen's size
// and tells the application and its pages about the lifecycle, as the platform does, and keeps
// the alert or prompt a page shows until a host answers it.
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>An activity whose content is a Xamarin.Forms application.</summary>
    public class FormsApplicationActivity : global::Android.App.Activity
    {
        private Application application;
        private Page shownPage;
        private bool started;

        /// <summary>The AlertArguments or PromptArguments a page shows, until it is answered with SetResult.</summary>
        public static object Dialog { get; private set; }

        /// <summary>Makes the application current and shows its main page.</summary>
        protected void LoadApplication(Application application)
        {
            MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, PromptArguments>(this, Page.PromptSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) => ShowDialog(alert, alert.Result.Task));
            MessagingCenter.Subscribe<Page, PromptArguments>(this, Page.PromptSignalName, (page, prompt) => ShowDialog(prompt, prompt.Result.Task));
            if (application == null)
            {
                throw new ArgumentNullException(nameof(application));
            }
            if (this.application != null)
            {
                this.application.PropertyChanged -= OnApplicationPropertyChanged;
                this.application.DescendantAdded -= OnDescendantAdded;
            }
            this.application = application;
            Application.SetCurrentApplication(application);
            application.PropertyChanged += OnApplicationPropertyChanged;
            application.DescendantAdded += OnDescendantAdded;
            ShowPage(application.MainPage);
        }

        private static void ShowDialog(object dialog, Task answered)
        {
            Dialog = dialog;
            answered.ContinueWith(_ => Dialog = Dialog == dialog ? null : Dialog, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>The first resume starts the application; later ones resume it.</summary>
        protected override void OnResume()
        {
            base.OnResume();
            if (!started)
            {
                started = true;
                application?.SendStart();
            }
            else
            {
                application?.SendResume();
            }
        }

        protected override void OnPause()
        {
            application?.SendSleep();
            base.OnPause();
        }

        protected override void OnDestroy()
        {
            if (application != null)
            {
                application.PropertyChanged -= OnApplicationPropertyChanged;
                application.DescendantAdded -= OnDescendantAdded;
            }
            base.OnDestroy();
        }

        private void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
            {
                ShowPage(application.MainPage);
            }
        }

        /// <summary>Elements added later are enabled as their native views would be.</summary>
        private void OnDescendantAdded(object sender, ElementEventArgs e) => EnablePlatform(e.Element);

        /// <summary>Replaces the page on the screen: the old one disappears, the new one is laid out to the screen and appears.</summary>
        private void ShowPage(Page page)
        {
            if (page == shownPage)
            {
                return;
            }
            (shownPage as IPageController)?.SendDisappearing();
            shownPage = page;
            if (page == null)
            {
                return;
            }
            EnablePlatform(page);
            var screen = Device.Info.ScaledScreenSize;
            if (page is IFlyoutPageController flyoutPage)
            {
                // As the platform's renderer does: the menu and the detail each get the screen.
                flyoutPage.FlyoutBounds = flyoutPage.DetailBounds = new Rectangle(0, 0, screen.Width, screen.Height);
            }
            page.Layout(new Rectangle(0, 0, screen.Width, screen.Height));
            ((IPageController)page).SendAppearing();
        }

        /// <summary>Marks the element and its descendants as having a platform, which Xamarin.Forms needs to measure and lay them out.</summary>
        private static void EnablePlatform(Element element)
        {
            foreach (var visual in new[] { element }.Concat(element.Descendants()).OfType<VisualElement>())
            {
                ((IVisualElementController)visual).IsPlatformEnabled = true;
            }
        }
    }
}
