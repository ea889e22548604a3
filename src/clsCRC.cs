/*
 * Computes the standard reflected CRC-32 of a byte array or a file from a 256-entry lookup table
 * that the static constructor builds once. The two-argument Get_CRC applies the starting and final
 * XOR with 0xFFFFFFFF itself. The three-argument overload only advances a running value, which
 * FileCRC seeds, feeds chunk by chunk and then finalizes.
 */
using System.IO;

namespace EPFile
{
	public class clsCRC
	{
		private static ulong[] crc32_table;

		static clsCRC()
		{
			crc32_table = new ulong[256];
			ulong polynomial = 0x04C11DB7;
			for (ulong index = 0; index <= 255; index++)
			{
				crc32_table[index] = Reflect(index, 8) << 24;
				for (int i = 0; i < 8; i++)
				{
					// Shifting a ulong lets bits pass bit 31, but Reflect on the next step keeps
					// only the low 32 bits, so each entry ends as a 32-bit value.
					crc32_table[index] = (crc32_table[index] << 1) ^ ((crc32_table[index] & 0x80000000u) != 0 ? polynomial : 0);
				}
				crc32_table[index] = Reflect(crc32_table[index], 32);
			}
		}

		/// <summary>
		/// Reverses the lowest <paramref name="bits"/> bits of <paramref name="value"/> and drops higher
		/// bits; for example, Reflect(1, 8) gives 128.
		/// </summary>
		private static ulong Reflect(ulong value, int bits)
		{
			ulong result = 0;
			for (int i = 1; i < bits + 1; i++)
			{
				if ((value & 1) != 0)
				{
					result |= 1uL << bits - i;
				}
				value >>= 1;
			}
			return result;
		}

		public static ulong Get_CRC(byte[] csData, uint dwSize)
		{
			ulong crc = 0xFFFFFFFF;
			for (uint i = 0; i < dwSize; i++)
			{
				crc = (crc >> 8) ^ crc32_table[(crc & 0xFF) ^ csData[i]];
			}
			return crc ^ 0xFFFFFFFF;
		}

		public static ulong Get_CRC(ulong crc, byte[] csData, int dwSize)
		{
			for (int i = 0; i < dwSize; i++)
			{
				crc = (crc >> 8) ^ crc32_table[(crc & 0xFF) ^ csData[i]];
			}
			return crc;
		}

		public static ulong FileCRC(string sFilename)
		{
			uint dwSize = 10240;
			ulong crc = 0xFFFFFFFF;
			using FileStream fileStream = File.OpenRead(sFilename);
			using BinaryReader binaryReader = new BinaryReader(fileStream);
			byte[] chunk = null;
			do
			{
				chunk = binaryReader.ReadBytes((int)dwSize);
				if (chunk == null || chunk.Length == 0)
				{
					break;
				}
				crc = Get_CRC(crc, chunk, chunk.Length);
			}
			while (chunk.Length >= dwSize);
			return crc ^ 0xFFFFFFFF;
		}
	}
}
