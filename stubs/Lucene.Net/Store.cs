// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Store (Directory, FSDirectory, RAMDirectory),
// handing the work on to the Lucene.Net 4.8 directories.
extern alias L48;
using System;

namespace Lucene.Net.Store
{
    /// <summary>Index storage; wraps a Lucene 4.8 directory.</summary>
    public abstract class Directory : IDisposable
    {
        internal readonly L48::Lucene.Net.Store.Directory Inner;

        internal Directory(L48::Lucene.Net.Store.Directory inner)
        {
            Inner = inner;
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    /// <summary>A directory in the file system.</summary>
    public class FSDirectory : Directory
    {
        private FSDirectory(L48::Lucene.Net.Store.Directory inner)
            : base(inner)
        {
        }

        public static FSDirectory Open(string path)
        {
            return new FSDirectory(L48::Lucene.Net.Store.FSDirectory.Open(path));
        }
    }

    /// <summary>A directory held in memory.</summary>
    public class RAMDirectory : Directory
    {
        public RAMDirectory()
            : base(new L48::Lucene.Net.Store.RAMDirectory())
        {
        }
    }
}
