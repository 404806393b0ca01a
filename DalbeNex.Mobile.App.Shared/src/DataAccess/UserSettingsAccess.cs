/*
 * Holds one process-wide UserSettings object, read once when the class is first used from the
 * Lucene store under the key "default". When the store is not initialized, holds no record or
 * fails to read, a new default UserSettings is used instead. Save writes the given object back to
 * the store but does not replace the cached Shared instance.
 */
using System;
using System.Linq;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.DataAccess
{
	public class UserSettingsAccess
	{
		private static UserSettings S_userSettings;
		static UserSettingsAccess()
		{
			S_userSettings = Load();
		}


		public static UserSettings Shared
		{
			get { return S_userSettings; }
		}

		private UserSettingsAccess()
		{

		}

		private static UserSettings Load()
		{
			UserSettings userSettings = null;

			// try to gather settings from store
			try
			{
				// If the data manager is not ready at first use, defaults are cached and nothing
				// reloads them later.
				if (LuceneDataManager.IsInitialized)
				{
					using (var reader = DalbeNex.Mobile.App.Shared.DataAccess.LuceneDataManager.Shared.GetReader(typeof(DalbeNex.Mobile.Shared.Models.UserSettings)))
					{
						userSettings = DalbeNex.Mobile.App.Shared.DataAccess.LuceneDataAccess.Get<DalbeNex.Mobile.Shared.Models.UserSettings>(reader, "default");
					}
				}
			}
			catch (Exception exception)
			{
				DalbeNex.Mobile.App.Shared.DebugWriter.WriteError("Could not read settings data! {0}", exception.ToString());
				userSettings = null;
			}

			// if the store user-settings are null - or an error occurred, use a default user-settings object
			if (userSettings == null)
			{
				userSettings = new UserSettings();
			}

			return userSettings;
		}

		public static void Save(UserSettings settings)
		{
			using (var indexWriter = LuceneDataManager.Shared.GetWriter(typeof(DalbeNex.Mobile.Shared.Models.UserSettings)))
			{
				// Writes under the key taken from the settings object; a record with the same key
				// is replaced.
				LuceneDataAccess.InsertOrReplace(indexWriter, settings, true, null);
			}
		}

	}
}
