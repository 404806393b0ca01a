// Stand-in for Mono.Android's Android.Text.Html: turns HTML into its text. Line and paragraph
// breaks become new lines, other tags are dropped and entities are decoded; no styling is kept.
using System.Net;
using System.Text.RegularExpressions;

namespace Android.Text
{
    /// <summary>Text with styling spans.</summary>
    public interface ISpanned
    {
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
    }

    /// <summary>HTML to text.</summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = Regex.Replace(source ?? string.Empty, @"\s+", " ");
            text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</?(p|div|h[1-6]|li|ul|ol)(\s[^>]*)?>", "\n\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            text = Regex.Replace(text, @"\n{3,}", "\n\n").TrimStart('\n');
            return new Spanned(WebUtility.HtmlDecode(text));
        }

        sealed class Spanned : ISpanned
        {
            readonly string text;

            public Spanned(string text)
            {
                this.text = text;
            }

            public override string ToString() => text;
        }
    }
}
