// Stand-in for Lucene.Net 3.0.3 Lucene.Net.Analysis.Analyzer and Lucene.Net.Analysis.Standard.StandardAnalyzer,
// handing the work on to the Lucene.Net 4.8 analyzers.
extern alias L48;
using System;
using Lucene.Net.Util;

namespace Lucene.Net.Analysis
{
    /// <summary>An analyzer; wraps a Lucene 4.8 analyzer.</summary>
    public abstract class Analyzer : IDisposable
    {
        internal readonly L48::Lucene.Net.Analysis.Analyzer Inner;

        internal Analyzer(L48::Lucene.Net.Analysis.Analyzer inner)
        {
            Inner = inner;
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}

namespace Lucene.Net.Analysis.Standard
{
    /// <summary>The standard analyzer; with version 3.0 it tokenizes with the 3.0 grammar.</summary>
    public class StandardAnalyzer : Analyzer
    {
        public StandardAnalyzer(Lucene.Net.Util.Version matchVersion)
            : base(new L48::Lucene.Net.Analysis.Standard.StandardAnalyzer(StringHelper.ToL48(matchVersion)))
        {
        }
    }
}
