/*
 * Reads the file named by the first argument and prints its checksum and SHA-1 text. It then
 * compresses and encrypts the text, and prints whether decrypting and decompressing give the same
 * text back. A failed read is logged and returns exit code 1; otherwise the program returns 0.
 */
using System;
using System.IO;

namespace SelleRel.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string strText;
            try
            {
                // With no argument, args[0] throws inside the try as well, so that case is also
                // logged and returns 1.
                strText = File.ReadAllText(args[0]);
            }
            catch (Exception ex)
            {
                CommonLib.ErrorLog("Example could not read file: " + ex.Message);
                Console.WriteLine("Cannot read the file; see the Log folder.");
                return 1;
            }

            string strSealed = CommonLib.EncryptString(CommonLib.CompressString(strText));
            Console.WriteLine("Checksum: " + CommonLib.CalculateCheckSum(strText));
            Console.WriteLine("SHA-1: " + CommonLib.EncryptStringBySHA1(strText));
            Console.WriteLine("Compressed and encrypted: " + strSealed);
            Console.WriteLine("Gives the text back: " + (CommonLib.DecompressString(CommonLib.DecryptString(strSealed)) == strText));
            return 0;
        }
    }
}
