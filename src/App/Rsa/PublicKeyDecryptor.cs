/*
 * Recovers text from RSA-transformed data by raising each fixed-size block to the public exponent
 * modulo the public modulus. The static constructor fills the static fields once from a key blob,
 * and DecryptWrappedText reads them on every call. Each block's result goes through BytesToText,
 * and the block texts are joined in input order.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Linq;
using UnityEngine;
using Mono.Math;

using System.Security.Cryptography;
namespace App.Rsa
{
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	public class PublicKeyDecryptor
	{
		private static byte[] publicKey;
		private static int blockLengthField;
		private static int exponentField;
		private static BigInteger nField;
		public static string DecryptWrappedText(byte[] data, bool unwrap)
		{
			// Input exactly one block long is handled directly. Otherwise only whole blocks are
			// read: for 300 bytes with 128-byte blocks, two blocks are decoded and the last 44
			// bytes are ignored.
			if (data.Length == blockLengthField)
			{
				BigInteger bigInteger = new BigInteger(data);
				byte[] bytes = bigInteger.ModPow((BigInteger)exponentField, nField).GetBytes();
				string text = BytesToText(bytes);
				string result;
				if (unwrap)
				{
					// Unwrapping drops the first and last characters, so a result shorter than two
					// characters makes Substring throw.
					result = text.Substring(1, text.Length - 2);
				}
				else
				{
					result = text;
				}
				return result;
			}
			StringBuilder stringBuilder = new StringBuilder();
			int num = 0;
			while (num < data.Length / blockLengthField)
			{
				byte[] array = new byte[blockLengthField];
				Buffer.BlockCopy(data, num * blockLengthField, array, 0, blockLengthField);
				BigInteger bigInteger2 = new BigInteger(array);
				byte[] bytes2 = bigInteger2.ModPow((BigInteger)exponentField, nField).GetBytes();
				stringBuilder.Append(BytesToText(bytes2));
				num++;
			}
			if (unwrap)
			{
				string text2 = stringBuilder.ToString();
				return text2.Substring(1, text2.Length - 2);
			}
			return stringBuilder.ToString();
		}
		private static string BytesToText(byte[] bytes)
		{
			int i;
			// Leading zero bytes are skipped before UTF-8 decoding, and an all-zero block yields
			// an empty string.
			for (i = 0; i < bytes.Length; i++)
			{
				if (bytes[i] != 0)
				{
					break;
				}
			}
			object result;
			if (i != bytes.Length)
			{
				byte[] array = new byte[bytes.Length - i];
				Buffer.BlockCopy(bytes, i, array, 0, bytes.Length - i);
				result = Encoding.UTF8.GetString(array);
			}
			else
			{
				result = string.Empty;
			}
			return (string)result;
		}
		static PublicKeyDecryptor()
		{
			// Public key blob: 20-byte RSA1 header (1024 bit, exponent 17) followed by a
			// 128-byte little-endian modulus. The modulus bytes are a placeholder.
			publicKey = new byte[20 + 128];
			byte[] header = new byte[]
			{
				6,
				2,
				0,
				0,
				0,
				164,
				0,
				0,
				82,
				83,
				65,
				49,
				0,
				4,
				0,
				0,
				17,
				0,
				0,
				0
			};
			Buffer.BlockCopy(header, 0, publicKey, 0, header.Length);
			blockLengthField = 128;
			// The exponent is read little-endian from bytes 16 to 18; byte 19 is not included.
			exponentField = (int)(publicKey[16] | (publicKey[17] << 8) | (publicKey[18] << 16));
			byte[] array = new byte[blockLengthField];
			Buffer.BlockCopy(publicKey, 20, array, 0, blockLengthField);
			// The blob stores the modulus least-significant byte first, so it is reversed before
			// being passed to BigInteger.
			Array.Reverse(array);
			nField = new BigInteger(array);
		}
	}
}
