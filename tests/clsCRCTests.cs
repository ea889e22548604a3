/*
 * Checks clsCRC against the nine ASCII digits and generated temp files, covering whole and partial
 * buffers, chaining across blocks, and files of several sizes.
 */
using System.IO;
using System.Linq;
using System.Text;
using EPFile;
using Xunit;

public class clsCRCTests
{
	private static readonly byte[] check = Encoding.ASCII.GetBytes("123456789");

	[Fact]
	public void Get_CRC_of_buffer_or_its_first_bytes()
	{
		Assert.Equal(0xCBF43926uL, clsCRC.Get_CRC(check, 9u));
		Assert.Equal(0xCBF53A1CuL, clsCRC.Get_CRC(check, 5u));
	}

	[Fact]
	public void Get_CRC_running_over_blocks()
	{
		// Seeding with all ones, then XORing all ones at the end, reproduces the one-shot result,
		// so blocks can chain.
		ulong crc = clsCRC.Get_CRC(4294967295uL, check, 4);
		crc = clsCRC.Get_CRC(crc, check.Skip(4).ToArray(), 5);
		Assert.Equal(0xCBF43926uL, crc ^ 0xFFFFFFFF);
	}

	[Theory]
	[InlineData(0, 0x00000000uL)]
	[InlineData(10240, 0xBBCE3B9DuL)]
	[InlineData(10245, 0xC3E683F4uL)]
	public void FileCRC_of_empty_whole_and_short_chunks(int size, ulong expected)
	{
		string sFilename = Path.GetTempFileName();
		// Byte values cycle 0 to 255 through truncation.
		File.WriteAllBytes(sFilename, Enumerable.Range(0, size).Select(i => (byte)i).ToArray());
		Assert.Equal(expected, clsCRC.FileCRC(sFilename));
		File.Delete(sFilename);
	}
}
