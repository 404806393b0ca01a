/*
 * Declares per-document bit storage: whole bit values or single bits addressed by document number.
 */
namespace Oblanor.Storage.Index.Provider
{
	internal interface IDocumentBitSet
	{
		int MaxDocs { get; }
		int MaxBits { get; }
		void SetBits(int docNr, int bits);
		int GetBits(int docNr);
		void SetBit(int docNr, int bit);
		bool GetBit(int docNr, int bit);
	}
}
