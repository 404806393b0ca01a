/*
 * Loads a single AppSettings record stored under the key "default" and caches it in a static
 * field, so every caller of Shared gets the same instance. Reload clears that field and loads
 * again, and Save writes a record back through a writer for the AppSettings type.
 */
using System;
using Oblanor.Storage.Index.Api;
using DalbeNex.Mobile.App.Shared.DataAccess;
using DalbeNex.Mobile.Shared.Models;

namespace DalbeNex.Mobile.App.Shared.ModelAccess
{
    public class AppSettingsAccess
    {
        static AppSettings S_appSettings;
        public static AppSettings Shared
        {
            get
            {
                if (S_appSettings == null)
                {
                    S_appSettings = Load();
                }
                return S_appSettings;
            }
        }

        public static AppSettings Reload()
        {
            S_appSettings = null;
            return Shared;
        }

        AppSettingsAccess()
        {
        }

        static AppSettings Load()
        {
            AppSettings appSettings = null;
            try
            {
                // If the data manager is not initialized yet, a fresh AppSettings is returned and
                // cached by Shared, so stored values only appear after a later Reload.
                if (LuceneDataManager.IsInitialized)
                {
                    using (var reader = LuceneDataManager.Shared.GetReader(typeof(AppSettings)))
                    {
                        appSettings = reader.Get<AppSettings>("default");
                    }
                }
            }
            catch (Exception ex)
            {
                DebugWriter.WriteError("Could not read settings data! {0}", ex.ToString());
                appSettings = null;
            }

            // Both a failed read and a missing record end here, so Shared never yields null.
            if (appSettings == null)
            {
                appSettings = new AppSettings();
            }

            return appSettings;
        }

        public static void Save(AppSettings settings)
        {
            using (var writer = LuceneDataManager.Shared.GetWriter(typeof(AppSettings)))
            {
                writer.InsertOrReplace(settings);
            }
        }
    }
}
