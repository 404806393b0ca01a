/*
 * Android side of IOShared: directories are made with Directory.CreateDirectory, which ignores the
 * no-backup flag.
 */
using System.IO;
using Android.App;
using Android.Content.Res;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App.App_Android.PlatformSpecificCode
{
    public class IO : IOShared, I_IO
    {
        public void CreateDirectory(string path, bool flagAsNoBackup)
        {
            Directory.CreateDirectory(path);
        }

        public Stream ReadAsset(string assetFilePath)
        {
            // Assets are opened through MainActivity's AssetManager, and the caller owns the
            // returned stream.
            return MainActivity.AssetManager.Open(assetFilePath);
        }
    }
}
