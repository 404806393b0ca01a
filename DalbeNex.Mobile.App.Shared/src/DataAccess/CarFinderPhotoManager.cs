/*
 * Manages up to two car finder photos, stored as 0.png and 1.png in a "carfinderphotos" folder
 * under the image directory and a subfolder named after the exhibition in the default language.
 * Initialize must run once, after BaseConfigAccess.Shared is available, before Shared can be used.
 * It creates the folder and raises CarFinderPhotoManagerInitialized. Every per-photo method first
 * checks the index, then builds the file path and goes through the platform I_IO service.
 */
using System;
using System.IO;
using DalbeNex.Mobile.App.Shared.Interfaces;
using DalbeNex.Mobile.App.Shared.ModelAccess;
using Xamarin.Forms;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	public class CarFinderPhotoManager
	{
		/// <summary>
		/// Valid photo indexes run from 0 to this value minus one, so 0 and 1.
		/// </summary>
		private const int C_maxNrOfPhotos = 2;

		private static CarFinderPhotoManager S_shared;

		public static event EventHandler CarFinderPhotoManagerInitialized;

		public static bool IsInitialized { get; private set; }

		/// <summary>
		/// Throws until Initialize has run; the private setter refuses to replace an existing
		/// instance with another non-null one.
		/// </summary>
		public static CarFinderPhotoManager Shared
		{
			get
			{
				if (S_shared == null)
				{
					throw new InvalidOperationException("You must first call static method 'Initialize' before 'Shared' is accessible.");
				}
				return S_shared;

			}
			private set
			{
				if (S_shared != null && value != null)
				{
					throw new InvalidOperationException("CarFinderPhotoManager must only be initialized once!");
				}
				S_shared = value;
			}
		}

		/// <summary>
		/// A second call while an instance exists does nothing: no exception and no second event.
		/// </summary>
		public static void Initialize (string imageDir)
		{
			if (S_shared == null)
			{
				Shared = new CarFinderPhotoManager(imageDir);
				IsInitialized = true;
				CarFinderPhotoManagerInitialized?.Invoke(Shared, new EventArgs());
			}
		}

		private CarFinderPhotoManager(string imageDir)
		{
			// The folder path is fixed here, so a later change of exhibition name or default
			// language is not picked up until a new instance is built.
			var io = DependencyService.Get<I_IO>();

			var pathDir = BaseConfigAccess.Shared.ExhibitionName[BaseConfigAccess.Shared.DefaultLanguage];
			var photoFolder = Path.Combine(imageDir, pathDir, "carfinderphotos");

			if (!io.DirectoryExists(photoFolder))
				io.CreateDirectory(photoFolder, true);
			PhotosFolderPath = photoFolder;
		}

		internal String PhotosFolderPath { get; private set; }

		/// <summary>
		/// Stops at the first existing file; with no photos it checks both indexes and returns
		/// false.
		/// </summary>
		public bool AnyPhotoExists()
		{
			for (var i = 0; i < C_maxNrOfPhotos; i++)
			{
				if (PhotoFileExists(i))
				{
					return true;
				}
			}
			return false;
		}
		public bool PhotoFileExists(int index)
		{
			CheckForValidIndex(index);
			return DependencyService.Get<I_IO>().FileExists(PhotoFilePath(index));
		}

		/// <summary>
		/// Index 1 gives "1.png"; the index check runs before the name is built.
		/// </summary>
		public string FileName(int index)
		{
			CheckForValidIndex(index);
			return index.ToString() + ".png";
		}

		public string PhotoFilePath (int index)
		{
			CheckForValidIndex(index);
			return Path.Combine(PhotosFolderPath, FileName(index));
		}

		/// <summary>
		/// Calls DeletePhoto for both indexes, whether or not each file exists.
		/// </summary>
		public void DeleteAllPhotos()
		{
			for (var i = 0; i < C_maxNrOfPhotos; i++)
			{
				DeletePhoto(i);
			}
		}

		public void DeletePhoto(int index)
		{
			CheckForValidIndex(index);
			DependencyService.Get<I_IO>().DeleteFile(PhotoFilePath(index));
		}

		/// <summary>
		/// Returns null instead of a source when the file is missing.
		/// </summary>
		public ImageSource LoadPhoto(int index)
		{
			CheckForValidIndex(index);
			if (!PhotoFileExists(index))
				return null;
			return ImageSource.FromFile(PhotoFilePath(index));
		}

		/// <summary>
		/// Throws ArgumentException naming the index parameter for anything below 0 or above 1.
		/// </summary>
		private void CheckForValidIndex(int index)
		{
			if (index < 0 || index >= C_maxNrOfPhotos)
				throw new ArgumentException("Out of bounds.", nameof(index));
		}
	}
}
