using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DalbeNex.Mobile.App;
using DalbeNex.Mobile.App.Frontend.Controls;
using DalbeNex.Mobile.App.Frontend.Fragments;
using DalbeNex.Mobile.App.Frontend.Pages;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Frontend.PseudoPages;
using DalbeNex.Mobile.App.Frontend.ViewModels;
using DalbeNex.Mobile.App.Frontend.Views;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Tests.Shared;
using Newtonsoft.Json;
using Oblanor.Storage.Index.Api;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static DalbeNex.Tests.Shared.Screens;
using FrontApp = DalbeNex.Mobile.App.Frontend.App;

namespace DalbeNex.Tests.CarFinderCms
{
    /// <summary>
    /// The car finder, its note and photos, and the CMS pages, reached from the start of the App.
    /// 007 is not referenced here: the map renderer's calls and the camera are played by the test.
    /// </summary>
    [Collection("App")]
    public class CarFinderCmsTests
    {
        private readonly AppFixture app;

        public CarFinderCmsTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void APreciseFixSetsTheCarLocationThatARestartShowsAgain()
        {
            var frame = app.StartApp();
            Tap(MenuButton(frame, BaseConfigAccess.Shared.StartPageButtonCarfinderTitle["en"]));
            Assert.IsType<CarFinderPseudoPage>(frame.CurrentPage);
            var map = Descendants(frame.Detail).OfType<CarFinderMapView>().Single();
            var setLocation = Descendants(frame.Detail).OfType<Button>().Single(b => b.Text == Localization.CarFinderMapPage_Button_SetLocationTitle);
            var warning = Descendants(frame.Detail).OfType<Frame>().Single();

            // The renderer marks the host's last fix when asked.
            map.SetCurrentPositionAsCarLocationHandler = () => map.DisseminateCarLocationSet(new CarLocation(49.4175, 11.1123));
            map.DisseminateLocationAccuracyUpdate(80);
            Assert.False(setLocation.IsEnabled);
            Assert.True(warning.IsVisible);
            map.DisseminateLocationAccuracyUpdate(5);
            Assert.True(setLocation.IsEnabled);
            Assert.False(warning.IsVisible);
            setLocation.Command.Execute(null);

            Assert.Equal(49.4175, StoredSettings().CarLocationLatitude);
            frame = app.StartApp();
            Tap(MenuButton(frame, BaseConfigAccess.Shared.StartPageButtonCarfinderTitle["en"]));
            var location = Descendants(frame.Detail).OfType<CarFinderMapView>().Single().CarLocation;
            Assert.Equal((49.4175, 11.1123), (location.Latitude, location.Longitude));
        }

        [Fact]
        public void TheNoteIsKeptAndPhotosAreTakenShownAndDeleted()
        {
            DependencyService.RegisterSingleton<I_CameraPresenter>(new Camera());
            var frame = app.StartApp();
            Tap(MenuButton(frame, BaseConfigAccess.Shared.StartPageButtonCarfinderTitle["en"]));
            var openNote = Descendants(frame.Detail).OfType<StackLayout>().Single(s => s.GestureRecognizers.Count > 0);
            ((TapGestureRecognizer)openNote.GestureRecognizers[0]).Command.Execute(null);
            Assert.IsType<CarFinderNotePseudoPage>(frame.CurrentPage);

            Descendants(frame.Detail).OfType<CustomEditor>().Single().Text = "Level 2, row C";
            Assert.Equal("Level 2, row C", StoredSettings().CarFinderDescriptionText);

            var vm = (CarFinderNoteVM)Descendants(frame.Detail).OfType<CarFinderNoteDialogFragment>().Single().BindingContext;
            vm.TakePhoto1Command.Execute(null);
            var path = CarFinderPhotoManager.Shared.PhotoFilePath(0);
            var photo = Descendants(frame.Detail).OfType<Image>().Single(i => (i.Source as FileImageSource)?.File == path);
            Assert.True(photo.IsVisible);

            vm.DeletePhotosCommand.Execute(null);
            Assert.False(File.Exists(path));
            Assert.False(photo.IsVisible);

            // Back on the map, the bottom bar tells of the note.
            Tap(Descendants(frame.Detail).OfType<Grid>().First().Children.OfType<Button>().First());
            Assert.Contains(Localization.CarFinderMapPage_ShowNotePhotos, Descendants(frame.Detail).OfType<Label>().Select(l => l.Text));
        }

        [Fact]
        public void TheMenuShowsCmsPagesWithTheirBanner()
        {
            var screen = new HostedApp(app);
            screen.Tap("\u2630");
            screen.Tap("Imprint");
            Assert.Contains("web: Imprint", screen.Print());

            // Laid out once it has appeared, the page loads the ad of the CMS pages in its width.
            var banner = Descendants(screen.Frame.Detail).OfType<AdWebView>().Single();
            Assert.True(banner.IsVisible);
            Assert.Contains("id=\"4021439\" style=\"width:360px;height:51px;\"", ((HtmlWebViewSource)banner.Source).Html);

            // Another CMS page of the menu replaces it.
            screen.Tap("\u2630");
            screen.Tap("Privacy");
            Assert.Contains("web: Privacy", screen.Print());
        }

        private UserSettings StoredSettings()
        {
            using (var index = new LuceneIndexFactoryResolver().LuceneIndexFactory().CreateDirectoryIndex(LuceneDataManager.IndexFolderPath(LuceneIndexConfigId.UserDataIndex, AppFixture.Language, app.UserDir)))
            using (var reader = index.CreateIndexReader())
            {
                var stored = reader.QueryDocuments(new QueryCompareClause("uniqueIdentifier", QueryCompareOperator.Equal, "UserSettings|default")).Single();
                return JsonConvert.DeserializeObject<UserSettings>(stored.GetValue("json"));
            }
        }

        private static Button MenuButton(PseudoPageFrame frame, string text)
        {
            return Descendants(frame.Flyout).OfType<Button>().Single(b => b.Text == text);
        }

        /// <summary>
        /// The host's camera: writes a picture to the file and reports it
        /// </summary>
        private class Camera : I_CameraPresenter
        {
            public void PresentCameraApp(string imageFilePath, PhotoTakenHandler photoTakenHandler)
            {
                File.WriteAllBytes(imageFilePath, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
                photoTakenHandler(imageFilePath);
            }
        }
    }
}
