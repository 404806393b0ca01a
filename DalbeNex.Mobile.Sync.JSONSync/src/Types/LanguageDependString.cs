/*
 * Text in several languages, stored as language and text pairs in a list, with two lookups that
 * fall back between German and English when the requested text is empty.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DalbeNex.Mobile.Sync.JSONSync.Types
{
    public class LanguageDependString
    {
        public string Language { get; set; }

        public string Text { get; set; }

		public LanguageDependString()
		{
		}

        public LanguageDependString(string language, string text)
        {
            Language = language;

            Text = text;
        }
	}

    public class LanguageDependStringCollection : List<LanguageDependString>
    {
        /// <summary>
        /// Uses the first entry for each language, and a missing language returns null. Blank text
        /// falls back to de when en was asked for and to en otherwise: with de empty and en Hall,
        /// ToAnyString("de") returns Hall. If the fallback text is blank too, the requested text is
        /// returned as it is.
        /// </summary>
        public string ToAnyString(string language)
        {
            var de = this.FirstOrDefault(o => o.Language == "de");
            var en = this.FirstOrDefault(o => o.Language == "en");

            var targetText = this.FirstOrDefault(o => o.Language == language);

            if (targetText != null)
            {
                if (string.IsNullOrWhiteSpace(targetText.Text))
                {
                    if (language == "en") // fallback de -> en
                    {
                        if (de != null && !string.IsNullOrWhiteSpace(de.Text))
                            return de.Text;
                    }
                    else // fallback en -> de
                    {
                        if (en != null && !string.IsNullOrWhiteSpace(en.Text))
                            return en.Text;
                    }
                }
                return targetText.Text;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Only empty text, not whitespace, triggers the fallback, and only to en, which returns
        /// null when there is no en entry; a request for en never recurses.
        /// </summary>
        public string ToString(string language)
        {
            var targetText = this.FirstOrDefault(o => o.Language == language);

            if (targetText != null)
            {
                if (language != "en" && string.IsNullOrEmpty(targetText.Text))
                    return ToString("en");
                return targetText.Text;
            }
            else
            {
                return null;
            }
        }
    }
}
