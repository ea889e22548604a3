/*
 * Prints each argument file's CRC as eight uppercase hex digits, then its name.
 */
#:project ../src
using EPFile;

foreach (string sFilename in args)
{
	System.Console.WriteLine($"{clsCRC.FileCRC(sFilename):X8}  {sFilename}");
}
