/*
 * Keeps one bit mask per document number in arrays of byte, short or int, so a field with few
 * distinct terms can record which of them each document holds. LuceneFieldIndex_BitSet picks the
 * width from the term count and sets bit i for the i-th term while reading the index. It later
 * reads whole masks back with GetBits to count values or to match filters.
 */
using System;

namespace Oblanor.Storage.Index.Provider
{
    /// <summary>
    /// Byte width. CreateBitSet uses it for fields with fewer than 8 terms, and MaxBits reports 7.
    /// </summary>
    internal sealed class DocumentBitSetByte : IDocumentBitSet
    {
        private readonly int maxDocs;
        private readonly byte[] bits;

        public DocumentBitSetByte(int maxDocs)
        {
            this.maxDocs = maxDocs;
            // There is one element per document, so docNr must lie in 0..maxDocs-1, and other
            // numbers throw IndexOutOfRangeException. Every mask starts at 0, meaning the document
            // holds no term.
            this.bits = new byte[maxDocs];
        }

        public int MaxDocs
        {
            get
            {
                return this.maxDocs;
            }
        }

        public int MaxBits
        {
            get
            {
                return 7;
            }
        }

        public bool GetBit(int docNr, int bit)
        {
            return (bits[docNr] & (1 << bit)) != 0;
        }

        public int GetBits(int docNr)
        {
            return bits[docNr];
        }

        public void SetBit(int docNr, int bit)
        {
            // ORs into the existing mask, so earlier terms of the same document stay set:
            // SetBit(d, 0) then SetBit(d, 2) leaves 5.
            bits[docNr] |= (byte)(1 << bit);
        }

        public void SetBits(int docNr, int bits)
        {
            // Overwrites the whole mask, and the cast keeps only the low 8 bits.
            this.bits[docNr] = (byte)bits;
        }
    }

    /// <summary>
    /// Short width, used by CreateBitSet for 8 to 15 terms.
    /// </summary>
    internal sealed class DocumentBitSetShort : IDocumentBitSet
    {
        private readonly int maxDocs;
        private readonly short[] bits;

        public DocumentBitSetShort(int maxDocs)
        {
            this.maxDocs = maxDocs;
            this.bits = new short[maxDocs];
        }

        public int MaxDocs
        {
            get
            {
                return this.maxDocs;
            }
        }

        public int MaxBits
        {
            get
            {
                return 15;
            }
        }

        public bool GetBit(int docNr, int bit)
        {
            return (bits[docNr] & (1 << bit)) != 0;
        }

        public int GetBits(int docNr)
        {
            return bits[docNr];
        }

        public void SetBit(int docNr, int bit)
        {
            bits[docNr] |= (short)(1 << bit);
        }

        public void SetBits(int docNr, int bits)
        {
            this.bits[docNr] = (short)bits;
        }
    }

    /// <summary>
    /// Int width, used by CreateBitSet for 16 to 31 terms.
    /// </summary>
    internal sealed class DocumentBitSetInt : IDocumentBitSet
    {
        private readonly int maxDocs;
        private readonly int[] bits;

        public DocumentBitSetInt(int maxDocs)
        {
            this.maxDocs = maxDocs;
            this.bits = new int[maxDocs];

        }

        public int MaxDocs
        {
            get
            {
                return this.maxDocs;
            }
        }

        public int MaxBits
        {
            get
            {
                return 31;
            }
        }

        public bool GetBit(int docNr, int bit)
        {
            return (bits[docNr] & (1 << bit)) != 0;
        }

        public int GetBits(int docNr)
        {
            return bits[docNr];
        }

        public void SetBit(int docNr, int bit)
        {
            bits[docNr] |= (1 << bit);
        }

        public void SetBits(int docNr, int bits)
        {
            this.bits[docNr] = bits;
        }
    }
}
