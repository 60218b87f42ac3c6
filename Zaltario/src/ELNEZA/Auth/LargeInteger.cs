using System;
using System.IO;
using System.Numerics;
using System.Security.Cryptography;
using ELNEZA.Marshalling;

namespace ELNEZA.Auth
{
	/// <summary>
	/// Unsigned integer of the authentication exchanges, over System.Numerics.BigInteger. On the
	/// wire: a uint count of 32-bit words, then the words, least significant first.
	/// </summary>
	internal abstract class WordInteger<T> where T : WordInteger<T>, new()
	{
		internal BigInteger Value;

		protected static T Of(BigInteger value) { T t = new T(); t.Value = value; return t; }

		/// A random value of the given number of 32-bit words.
		internal static T Random(uint words)
		{
			byte[] bytes = new byte[words * 4 + 1];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(bytes);
			}
			bytes[bytes.Length - 1] = 0;
			return Of(new BigInteger(bytes));
		}

		internal static T Read(UBinaryReader reader)
		{
			T t = new T();
			try
			{
				t.ReadWords(reader, (int)reader.ReadUInt32());
			}
			catch (EndOfStreamException)
			{
				throw new IOException(PublicELNEZA.Resources.Messages.AuthLargeIntegerReadError);
			}
			return t;
		}

		internal void Write(UBinaryWriter writer)
		{
			int words = (int)((Value.ToByteArray().Length + 3) / 4);
			writer.Write((uint)words);
			WriteWords(writer, words);
		}

		/// Reads exactly the given number of words, least significant first.
		internal void ReadWords(UBinaryReader reader, int words)
		{
			byte[] bytes = reader.ReadBytes(words * 4);
			if (bytes.Length != words * 4)
			{
				throw new EndOfStreamException();
			}
			Array.Resize(ref bytes, bytes.Length + 1);
			Value = new BigInteger(bytes);
		}

		/// Writes the low given number of words, least significant first.
		internal void WriteWords(UBinaryWriter writer, int words)
		{
			byte[] bytes = Value.ToByteArray();
			Array.Resize(ref bytes, words * 4);
			writer.Write(bytes);
		}

		internal T ModPow(T exponent, T modulus) { return Of(BigInteger.ModPow(Value, exponent.Value, modulus.Value)); }

		/// The inverse modulo m, by the extended Euclidean algorithm (zero when there is none).
		internal T ModInv(T modulus)
		{
			BigInteger m = modulus.Value, r0 = m, r1 = BigInteger.Remainder(Value, m), s0 = 0, s1 = 1;
			while (!r1.IsZero)
			{
				BigInteger q = BigInteger.Divide(r0, r1);
				BigInteger r = r0 - q * r1; r0 = r1; r1 = r;
				BigInteger s = s0 - q * s1; s0 = s1; s1 = s;
			}
			return Of(r0.IsOne ? (s0.Sign < 0 ? s0 + m : s0) : BigInteger.Zero);
		}

		public bool Equals(T other) { return other != null && Value == other.Value; }
		public override bool Equals(object obj) { return Equals(obj as T); }
		public override int GetHashCode() { return Value.GetHashCode(); }

		public static T operator +(WordInteger<T> a, WordInteger<T> b) { return Of(a.Value + b.Value); }
		public static T operator *(WordInteger<T> a, WordInteger<T> b) { return Of(a.Value * b.Value); }
		public static T operator %(WordInteger<T> a, WordInteger<T> b) { return Of(BigInteger.Remainder(a.Value, b.Value)); }

		/// The unsigned big-endian bytes of a hash, as an integer.
		protected static T FromHash(byte[] hash)
		{
			byte[] bytes = new byte[hash.Length + 1];
			for (int i = 0; i < hash.Length; i++)
			{
				bytes[i] = hash[hash.Length - 1 - i];
			}
			return Of(new BigInteger(bytes));
		}

		/// Hashes every byte of the stream, from its start to its end, and leaves it at its end.
		internal static T Hash(HashAlgorithm algorithm, Stream stream)
		{
			stream.Position = 0;
			using (algorithm)
			{
				return FromHash(algorithm.ComputeHash(stream));
			}
		}

		internal static T Parse(string hex) { return Of(BigInteger.Parse("0" + hex, System.Globalization.NumberStyles.HexNumber)); }
	}

	/// <summary>Integer of the AMP exchange (160-bit subgroup, SHA-1).</summary>
	internal class LargeInteger : WordInteger<LargeInteger>
	{
		/// The number of significant bits.
		internal uint GetBits()
		{
			uint bits = 0;
			for (BigInteger v = Value; v.Sign > 0; v >>= 1)
			{
				bits++;
			}
			return bits;
		}
	}

	/// <summary>Integer of the AMP2 exchange (256-bit subgroup, SHA-256).</summary>
	internal class HugeInteger : WordInteger<HugeInteger>
	{
		public static implicit operator HugeInteger(int value) { return Of(value); }
		public static HugeInteger operator +(HugeInteger a, int b) { return Of(a.Value + b); }
		public static bool operator <=(HugeInteger a, HugeInteger b) { return a.Value <= b.Value; }
		public static bool operator >=(HugeInteger a, HugeInteger b) { return a.Value >= b.Value; }
	}
}
