using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Provider;
using DalbeNex.Mobile.App;
using DalbeNex.Mobile.App.Frontend.Properties;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using DalbeNex.Mobile.Shared.Models;
using DalbeNex.Tests.Shared;
using Newtonsoft.Json;
using Oblanor.Storage.Index.Api;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;
using static DalbeNex.Tests.Shared.Screens;

namespace DalbeNex.Tests.CarFinderCms
{
    /// <summary>
    /// The car finder as the host starts the app (007's map renderer and camera), its note and
    /// photos, and the CMS pages.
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
            var phone = new HostedApp(app);
            phone.Tap("Car finder");
            Fix(phone, 80);
            Assert.Contains(Localization.CarFinderMapPage_NoLocationWarning, phone.Print());
            var setLocation = Descendants(phone.Frame.Detail).OfType<Button>().Single(b => b.Text == Localization.CarFinderMapPage_Button_SetLocationTitle);
            Assert.False(setLocation.IsEnabled);
            Fix(phone, 5);
            Assert.DoesNotContain(Localization.CarFinderMapPage_NoLocationWarning, phone.Print());
            Assert.True(setLocation.IsEnabled);
            phone.Tap(Localization.CarFinderMapPage_Button_SetLocationTitle);

            Assert.Equal(49.4175, StoredSettings().CarLocationLatitude);
            phone = new HostedApp(app);
            phone.Tap("Car finder");
            Assert.Contains("map: car at 49.4175, 11.1123", phone.Print());
        }

        [Fact]
        public void TheNoteIsKeptAndPhotosAreTakenScaledShownAndDeleted()
        {
            var phone = new HostedApp(app);
            phone.Tap("Car finder");
            phone.Tap(Localization.CarFinderMapPage_AddNotePhotos);
            phone.Type("editor:", "Level 2, row C");
            Assert.Equal("Level 2, row C", StoredSettings().CarFinderDescriptionText);

            // A 4000 x 3000 photo is shrunk to the 1080 pixels wide screen.
            phone.Tap("IconCustom_Add.png");
            AnswerCamera(Photo(4000, 3000));
            var path = CarFinderPhotoManager.Shared.PhotoFilePath(0);
            Assert.Contains("image: " + path + " (1080x810)", phone.Print());

            // A photo that fits the screen is saved at its own size.
            phone.Tap("IconCustom_Add.png");
            AnswerCamera(Photo(800, 600));
            Assert.Contains("image: " + CarFinderPhotoManager.Shared.PhotoFilePath(1) + " (800x600)", phone.Print());

            phone.Tap("IconDark_Trash.png", Localization.CarFinderPhotoPage_Label_Photos);
            Assert.False(File.Exists(path));
            Assert.DoesNotContain(path, phone.Print());

            // Back on the map, the bottom bar tells of the note.
            phone.Tap("button: <");
            Assert.Contains(Localization.CarFinderMapPage_ShowNotePhotos, phone.Print());
        }

        [Fact]
        public void TheMenuShowsCmsPagesWithTheirBanner()
        {
            var phone = new HostedApp(app);
            phone.Tap("\u2630");
            phone.Tap("Imprint");
            Assert.Contains("web: Imprint", phone.Print());

            // Laid out once it has appeared, the page loads the ad of the CMS pages in its width.
            Assert.Contains("ad banner: 4021439 (360 x 51)", phone.Print());

            // Another CMS page of the menu replaces it.
            phone.Tap("\u2630");
            phone.Tap("Privacy");
            Assert.Contains("web: Privacy", phone.Print());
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

        /// <summary>A fix of the gps with the accuracy in metres, as the host's gps command gives it.</summary>
        private static void Fix(HostedApp phone, float accuracy)
        {
            var fix = new Android.Locations.Location(LocationManager.GpsProvider) { Latitude = 49.4175, Longitude = 11.1123, Accuracy = accuracy };
            ((LocationManager)phone.Activity.GetSystemService(Context.LocationService)).SetTestProviderLocation(LocationManager.GpsProvider, fix);
        }

        /// <summary>A JPEG file of that size, as a camera writes it.</summary>
        private string Photo(int width, int height)
        {
            var taken = Path.Combine(app.Root, "taken.jpg");
            using (var bitmap = new SKBitmap(width, height))
            using (var file = File.Create(taken))
            {
                bitmap.Encode(file, SKEncodedImageFormat.Jpeg, 80);
            }
            return taken;
        }

        /// <summary>The camera app returns the file as the photo, as the host's photo command answers it.</summary>
        private static void AnswerCamera(string file)
        {
            var camera = DeviceRecorder.StartedIntents.Last(s => s.Intent.Action == MediaStore.ActionImageCapture);
            File.Copy(file, ((Android.Net.Uri)camera.Intent.Extras.Get(MediaStore.ExtraOutput)).Path, true);
            ((Activity)camera.From).PerformActivityResult(camera.RequestCode, Result.Ok, null);
        }
    }
}
