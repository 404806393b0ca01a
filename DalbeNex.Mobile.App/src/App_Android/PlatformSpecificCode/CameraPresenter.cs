/*
 * Takes a photo through the system camera app and hands its file path back to the caller.
 * PresentCameraApp stores the callback in a static property and starts TakePictureActivity with
 * the target path. That activity asks the camera app to write into the path through a FileProvider
 * URI. When the camera returns without cancelling, the image is turned upright by its EXIF
 * orientation, shrunk toward the screen size and written back over the same file. Only then is the
 * callback run with the path.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Support.V4.Content;
using DalbeNex.Mobile.App.Shared.Interfaces;
using Xamarin.Forms;
using File = Java.IO.File;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class CameraPresenter : I_CameraPresenter
    {
        /// <summary>
        /// This is static because Android creates the activity from an intent, which carries only
        /// the path. A second PresentCameraApp call replaces the handler for any photo still
        /// pending.
        /// </summary>
        public static PhotoTakenHandler PhotoTakenHandler { get; private set; }

        public void PresentCameraApp(string imageFilePath, PhotoTakenHandler photoTakenHandler)
        {
            PhotoTakenHandler = photoTakenHandler;

            var intent = new Intent(Forms.Context, typeof(TakePictureActivity));
            intent.PutExtra("path", imageFilePath);
            ((Activity)Forms.Context).StartActivity(intent);
        }

        [Activity]
        public class TakePictureActivity : Activity
        {
            private string imageFilePath;
            private const int RequestImageCapture = 111;

            protected override void OnCreate(Bundle savedInstanceState)
            {
                base.OnCreate(savedInstanceState);

                // Reads the path that PresentCameraApp put into the intent under the "path" key.
                imageFilePath = Intent.GetStringExtra("path");
                TakePicture();
            }

            protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
            {
                // Any result other than Canceled counts as a taken photo. On cancel the handler is
                // not called, but the activity finishes in both cases.
                if (resultCode != Result.Canceled)
                {
                    TransformAndResizeImage();
                    PhotoTakenHandler(imageFilePath);
                }

                Finish();
            }

            private void TransformAndResizeImage()
            {
                var exif = new ExifInterface(imageFilePath);
                // A missing tag reads as 0. Like 1 or any value above 8, it leaves the matrix as
                // identity.
                var orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, 0);

                var matrix = new Matrix();

                // Each case undoes the stored orientation: 3 rotates 180 degrees, 6 rotates 90 and
                // 8 rotates -90. Cases 2, 4, 5 and 7 also mirror the image horizontally with an x
                // scale of -1.
                switch (orientation)
                {
                    case 2:
                        matrix.SetScale(-1.0f, 1.0f);
                        break;
                    case 3:
                        matrix.SetRotate(180.0f);
                        break;
                    case 4:
                        matrix.SetRotate(180.0f);
                        matrix.PostScale(-1.0f, 1.0f);
                        break;
                    case 5:
                        matrix.SetRotate(90.0f);
                        matrix.PostScale(-1.0f, 1.0f);
                        break;
                    case 6:
                        matrix.SetRotate(90.0f);
                        break;
                    case 7:
                        matrix.SetRotate(-90.0f);
                        matrix.PostScale(-1.0f, 1.0f);
                        break;
                    case 8:
                        matrix.SetRotate(-90.0f);
                        break;
                }

                BitmapFactory.Options options = new BitmapFactory.Options
                {
                    InPreferredConfig = Bitmap.Config.Argb8888
                };

                var rotatedBmp = BitmapFactory.DecodeFile(imageFilePath, options);

                // For the 90-degree cases, applying the matrix swaps width and height, so the size
                // checks below see the upright image.
                rotatedBmp = Bitmap.CreateBitmap(rotatedBmp, 0, 0, rotatedBmp.Width, rotatedBmp.Height, matrix, false);

                var screenWidth = this.Resources.DisplayMetrics.WidthPixels;
                var screenHeight = this.Resources.DisplayMetrics.HeightPixels;

                var newWidth = rotatedBmp.Width;
                var newHeight = rotatedBmp.Height;

                // Only images larger than the screen on either side are scaled, and the aspect
                // ratio decides which screen side the image is fitted to.
                if (rotatedBmp.Width > screenWidth || rotatedBmp.Height > screenHeight)
                {
                    var ratio = (float)rotatedBmp.Width / (float)rotatedBmp.Height;

                    if (ratio > 1)
                    {
                        // For example, a 4032x3024 image on a 1080x1920 screen has a ratio of
                        // 1.333 and becomes 1080x810.
                        newWidth = screenWidth;
                        newHeight = (int)(newWidth / ratio);
                    }
                    else if (ratio < 1)
                    {
                        newHeight = screenHeight;
                        newWidth = (int)(newHeight * ratio);
                    }
                    else
                    {
                        // A square image takes the screen width on both sides.
                        newHeight = screenWidth;
                        newWidth = screenWidth;
                    }
                }

                Bitmap resized = Bitmap.CreateScaledBitmap(rotatedBmp, newWidth, newHeight, false);

                // Only the rotated bitmap is freed here, unless it is the resized one, which
                // CreateScaledBitmap returns as it is when the size is unchanged. SaveImage frees
                // the resized one.
                if (resized != rotatedBmp)
                {
                    rotatedBmp.Recycle();
                }

                SaveImage(resized);
            }

            private void SaveImage(Bitmap bitmap)
            {
                try
                {
                    var stream = new System.IO.FileStream(imageFilePath, System.IO.FileMode.Create);
                    // The existing file is overwritten with PNG data, whatever format the camera
                    // wrote.
                    bitmap.Compress(Bitmap.CompressFormat.Png, 80, stream);
                    stream.Close();
                }
                catch (Exception exc)
                {
                    // A write failure is only logged, and the caller's handler still runs with the
                    // path afterwards.
                    Console.WriteLine(exc.Message);
                }
                finally
                {
                    // The bitmap is recycled in every case, so it must not be used after this
                    // call.
                    bitmap.Recycle();
                }
            }

            private void TakePicture()
            {
                var intent = new Intent(MediaStore.ActionImageCapture);

                var file = new File(imageFilePath);

                // The camera app gets a content URI from the FileProvider named by the
                // FileProviderAuthority string resource, not the raw file path.
                Android.Net.Uri outputFileUri = FileProvider.GetUriForFile(this, GetString(Resource.String.FileProviderAuthority), file);

                intent.PutExtra(MediaStore.ExtraOutput, outputFileUri);

                StartActivityForResult(intent, RequestImageCapture);
            }
        }
    }
}
