using System;

namespace Oblanor.Storage.Index.Api
{
   /// <summary>
   /// Encodes numbers as index terms whose ordinal string order is their numeric order, in the
   /// Lucene 3.0 prefix-coded form (shift 0): a type mark, then the sign-flipped bits in 7-bit
   /// characters, most significant first.
   /// </summary>
   public static class NumericUtils
   {
      private const char LONG_MARK = (char)0x20;
      private const char INT_MARK = (char)0x60;

      public static string LongToPrefixCoded(long value)
      {
         return ToPrefixCoded((ulong)value ^ 0x8000000000000000UL, 64, LONG_MARK);
      }

      public static string IntToPrefixCoded(int value)
      {
         return ToPrefixCoded((uint)value ^ 0x80000000U, 32, INT_MARK);
      }

      /// <summary>
      /// Negative numbers get their magnitude bits flipped, so they sort below positive ones
      /// and in reverse order of magnitude.
      /// </summary>
      public static string DoubleToPrefixCoded(double value)
      {
         long bits = BitConverter.DoubleToInt64Bits(value);
         return LongToPrefixCoded(bits < 0 ? bits ^ long.MaxValue : bits);
      }

      public static string FloatToPrefixCoded(float value)
      {
         int bits = BitConverter.SingleToInt32Bits(value);
         return IntToPrefixCoded(bits < 0 ? bits ^ int.MaxValue : bits);
      }

      private static string ToPrefixCoded(ulong sortableBits, int bitCount, char mark)
      {
         var chars = new char[(bitCount - 1) / 7 + 2];
         chars[0] = mark;
         for (int i = chars.Length - 1; i > 0; i--)
         {
            chars[i] = (char)(sortableBits & 0x7f);
            sortableBits >>= 7;
         }
         return new string(chars);
      }
   }
}
