// Stand-in for Mono.Android's Java.IO.File: a path in the file system.
namespace Java.IO
{
    /// <summary>A file or folder path.</summary>
    public class File : Java.Lang.Object
    {
        readonly string path;

        public File(string pathname)
        {
            path = pathname;
        }

        public string AbsolutePath => System.IO.Path.GetFullPath(path);
    }
}
