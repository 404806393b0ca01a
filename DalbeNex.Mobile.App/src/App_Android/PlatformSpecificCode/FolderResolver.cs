/*
 * Supplies two folders: the one .NET reports as MyDocuments for user data, and the public Pictures
 * directory on external storage for photos.
 */
using System;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class FolderResolver : I_FolderResolver
    {
        public string UserFolder => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        public string PhotoTargetFolder => Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;
    }
}
