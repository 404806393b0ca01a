namespace DalbeNex.Mobile.Shared.Models
{
    /// <summary>
    /// Text helpers shared by the models and the business models.
    /// </summary>
    public static class FormatHelper
    {
        /// <summary>
        /// Sort key of a name: soft hyphens removed, trimmed and upper-cased, so its first char
        /// serves as the group header. Null gives an empty string.
        /// </summary>
        public static string CreateSortString(string value)
        {
            if (value == null) return string.Empty;
            return value.Replace("&shy;", "").Replace("\u00AD", "").Trim().ToUpperInvariant();
        }
    }
}
