/*
 * Produces ad HTML by reading an embedded text template from this assembly. It then substitutes
 * the background colour, width, height and id strings into the template's placeholders.
 */
using System.IO;
using System;
using System.Reflection;

namespace DalbeNex.Mobile.App.Shared.Shared.Ad_Banners
{
    public class AdContentManager
    {
        public static string GenerateHTMLForAd(string ID, string Width, string Height, string backgroundColor)
        {
            Assembly assembly = typeof(AdContentManager).GetTypeInfo().Assembly;

            // The name must match the embedded resource's manifest name exactly; a missing
            // resource gives a null stream, which the StreamReader constructor rejects with
            // ArgumentNullException.
            using (Stream stream = assembly.GetManifestResourceStream("DalbeNex.Mobile.App.Shared.Ad_Banners.AdHTMLTemplate.txt"))
            {

                string AdHTMLTemplate = "";

                using (var reader = new StreamReader(stream))
                {
                    AdHTMLTemplate = reader.ReadToEnd();
                }

                // Replace is ordinal and swaps every occurrence, so the template must hold these
                // tokens verbatim; a null value removes the token.
                AdHTMLTemplate = AdHTMLTemplate.Replace("[BACKGROUND]", backgroundColor);

                AdHTMLTemplate = AdHTMLTemplate.Replace("[WITDH]", Width);
                AdHTMLTemplate = AdHTMLTemplate.Replace("[HEIGHT]", Height);

                AdHTMLTemplate = AdHTMLTemplate.Replace("[ID]", ID);

                return AdHTMLTemplate;
            }
        }
    }
}
