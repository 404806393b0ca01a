/*
 * Thin wrappers over System.IO for checking, listing, deleting and opening files and directories.
 * Each passes its path straight to the framework call.
 */
using System.IO;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App
{
    public class IOShared
    {
        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Deletes recursively, together with all files and subdirectories.
        /// </summary>
        public void DeleteDirectory(string path)
        {
            Directory.Delete(path, true);
        }

        public void DeleteFile(string path)
        {
            File.Delete(path);
        }

        public string[] GetFilesInDirectory(string path)
        {
            return Directory.GetFiles(path);
        }

        public string[] GetFoldersInDirectory(string path)
        {
            return Directory.GetDirectories(path);
        }

        public Stream OpenWrite(string path)
        {
            // OpenOrCreate does not truncate, so writing fewer bytes than an existing file holds
            // leaves its old tail. FileShare.None keeps other openers out until the stream is
            // disposed.
            return new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
        }

        public Stream OpenRead(string path)
        {
            return File.OpenRead(path);
        }
    }
}
