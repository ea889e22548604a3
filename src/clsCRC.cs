using System.IO;

namespace EPFile
{
	public class clsCRC
	{
		private static ulong[] crc32_table;

		static clsCRC()
		{
			crc32_table = new ulong[256];
			ulong num = 79764919uL;
			for (ulong num2 = 0uL; num2 <= 255; num2++)
			{
				crc32_table[num2] = Reflect(num2, '\b') << 24;
				for (int i = 0; i < 8; i++)
				{
					crc32_table[num2] = (crc32_table[num2] << 1) ^ ((crc32_table[num2] & 0x80000000u) != 0 ? num : 0);
				}
				crc32_table[num2] = Reflect(crc32_table[num2], ' ');
			}
		}

		/// <summary>
		/// Reverses the lowest ch bits of ref0 and drops higher bits; for example, Reflect(1, 8)
		/// gives 128.
		/// </summary>
		private static ulong Reflect(ulong ref0, char ch)
		{
			ulong num = 0uL;
			for (int i = 1; i < ch + 1; i++)
			{
				if ((ref0 & 1) != 0)
				{
					num |= 1uL << ch - i;
				}
				ref0 >>= 1;
			}
			return num;
		}

		public static ulong Get_CRC(byte[] csData, uint dwSize)
		{
			ulong num = 4294967295uL;
			for (uint num2 = 0u; num2 < dwSize; num2++)
			{
				num = (num >> 8) ^ crc32_table[(num & 0xFF) ^ csData[num2]];
			}
			return num ^ 0xFFFFFFFF;
		}

		/// <summary>
		/// Running form: it neither presets nor inverts the value, so start with 4294967295, pass
		/// each result into the next block, and XOR with 0xFFFFFFFF only after the last block.
		/// </summary>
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
			uint dwSize = 10240u;
			ulong num = 4294967295uL;
			using FileStream fileStream = File.OpenRead(sFilename);
			using BinaryReader binaryReader = new BinaryReader(fileStream);
			byte[] array = null;
			do
			{
				// ReadBytes returns fewer bytes than asked only at end of stream, so a short chunk
				// ends the loop.
				array = binaryReader.ReadBytes((int)dwSize);
				if (array == null || array.Length == 0)
				{
					break;
				}
				num = Get_CRC(num, array, array.Length);
			}
			while (array.Length >= dwSize);
			binaryReader.Close();
			fileStream.Close();
			return num ^ 0xFFFFFFFF;
		}
	}
}
