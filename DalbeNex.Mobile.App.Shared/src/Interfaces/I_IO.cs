/*
 * Path-based file-system contract: existence checks, deletes, directory creation with a no-backup
 * flag, file and folder listings, read and write streams, and asset streams.
 */
using System.IO;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_IO
	{
		bool DirectoryExists(string path);

		bool FileExists(string path);

		void DeleteDirectory(string path);

		void DeleteFile(string path);

		void CreateDirectory(string path, bool flagAsNoBackup);

		string[] GetFilesInDirectory(string path);

		string[] GetFoldersInDirectory(string path);

		Stream OpenRead(string path);

		Stream OpenWrite(string path);

		Stream ReadAsset(string assetFilePath);
	}
}
