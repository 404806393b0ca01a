/*
 * Keeps one folder of binary files under the sync area of a user directory, and opens write
 * streams to them or deletes them by id. The static Initialize call must run before Shared can be
 * read. The private constructor creates the folder when it is missing and flags it as excluded
 * from backup. An id maps to "<id>.bin" inside that folder, and each file operation goes through
 * the platform I_IO service taken from DependencyService.
 */
using System.IO;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
    public class BinariesManager
    {
        private static BinariesManager S_shared;
        public static bool IsInitialized { get; private set; }
        /// <summary>
        /// The getter throws until Initialize has run, and the setter refuses to replace an
        /// existing instance with another non-null one.
        /// </summary>
        public static BinariesManager Shared {
            get { 
                if (S_shared == null)
                    throw new System.InvalidOperationException ("You must first call static method 'Initialize' before 'Shared' is accessible.");
                return S_shared;
            }
            private set { 
                if (S_shared != null && value != null)
                    throw new System.InvalidOperationException ("BinariesManager must only be initialized once!");
                S_shared = value;
            }
        }

        /// <summary>
        /// Calls made after an instance exists are ignored, so the userDir given to the first call
        /// decides the folder for the rest of the run.
        /// </summary>
        public static void Initialize(string userDir) {
            if (S_shared == null) {
                Shared = new BinariesManager (userDir);
                IsInitialized = true;
            }
        }

        private BinariesManager(string userDir) {
            I_IO io = DependencyService.Get<I_IO>();
            string binariesDir = Path.Combine(userDir, BaseConfigAccess.SyncArea, "binaries");
            if(!io.DirectoryExists(binariesDir))
            {
                io.CreateDirectory(binariesDir, flagAsNoBackup: true);
            }
            BinariesFolderPath = binariesDir;
        }
        
        internal string BinariesFolderPath { get; private set; }

        public Stream RequestBinaryWriter (string binaryId){
            return DependencyService.Get<I_IO>().OpenWrite(ResolveBinaryFilePath(binaryId));
        }

        public void DeleteBinary(string binaryId){
            DependencyService.Get<I_IO>().DeleteFile(ResolveBinaryFilePath(binaryId));
        }

        /// <summary>
        /// For example, id "abc" resolves to "&lt;BinariesFolderPath&gt;/abc.bin";
        /// RequestBinaryWriter and DeleteBinary both depend on this mapping.
        /// </summary>
        public string ResolveBinaryFilePath (string binaryId) {
            return Path.Combine(BinariesFolderPath, binaryId + ".bin");
        }
    }
}
