/*
 * A Lucene field selector that loads only the named fields and skips every other field when a
 * document is read. Duplicate names collapse in the set.
 */
using System.Collections.Generic;
using Lucene.Net.Documents;

namespace Oblanor.Storage.Index.Provider
{
    internal class LuceneFieldSelector : FieldSelector
    {
        private readonly HashSet<string> fieldSet;

        public LuceneFieldSelector(IEnumerable<string> fieldNames)
        {
            this.fieldSet = new HashSet<string>(fieldNames);
        }

        public FieldSelectorResult Accept(string fieldName)
        {
            if (this.fieldSet.Contains(fieldName))
                return FieldSelectorResult.LOAD;
            return FieldSelectorResult.NO_LOAD;
        }
    }
}
