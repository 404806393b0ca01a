// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Util (Version, StringHelper): the members that
// Oblanor.Storage.Index.Provider calls, mapped onto Lucene.Net 4.8.
extern alias L48;

namespace Lucene.Net.Util
{
    /// <summary>Lucene 3.0 match version; maps to the 4.8 LuceneVersion of the same number.</summary>
    public enum Version
    {
        LUCENE_30
    }

    /// <summary>String helpers of Lucene 3.0.</summary>
    public abstract class StringHelper
    {
        /// <summary>Returns the interned instance of the string.</summary>
        public static string Intern(string s)
        {
            return string.Intern(s);
        }

        internal static L48::Lucene.Net.Util.LuceneVersion ToL48(Version version)
        {
            return L48::Lucene.Net.Util.LuceneVersion.LUCENE_30;
        }
    }
}
