/*
 * Creates LuceneIndex instances backed either by a file-system directory or by an in-memory one.
 */
using System;
using System.IO;
using Lucene.Net.Store;
using Oblanor.Storage.Index.Api;

namespace Oblanor.Storage.Index.Provider
{
   public class LuceneIndexFactory : ILuceneIndexFactory
   {
      public ILuceneIndex CreateDirectoryIndex(string indexDirectory)
      {
         // Make sure that the directory exists and create the directory
         // index.
         indexDirectory = Path.GetFullPath(indexDirectory);
         // A relative path is resolved against the process's current directory; CreateDirectory
         // does nothing when the folder already exists.
         System.IO.Directory.CreateDirectory(indexDirectory);
         return new LuceneIndex(FSDirectory.Open(indexDirectory));
      }

      public ILuceneIndex CreateMemoryIndex()
      {
         return new LuceneIndex(new RAMDirectory());
      }
   }
}
