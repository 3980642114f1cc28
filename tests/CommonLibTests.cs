/*
 * Checks CommonLib's helpers by round trip: encryption, SHA-1 text, gzip compression, checksums,
 * SQL literal cleaning, report names, file writing, the dated error log and clsConfigHepper's XML
 * settings. Several tests also pin the exact output layout, such as a length prefix before the
 * gzip data. Parallel runs are turned off for the whole assembly, so tests that append to and read
 * the shared log file under Log never run at the same time.
 */
using System;
using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelleRel.Tests
{
    public class CommonLibTests
    {
        /// <summary>
        /// Holds Vietnamese letters with diacritics, which take more than one UTF-8 byte each, so
        /// the round trips catch a lossy encoding.
        /// </summary>
        private const string VIETNAMESE = "Báo cáo tài chính quý IV - Tiếng Việt có dấu";

        #region ma hoa
        [Fact]
        public void EncryptStringBySHA1_GivesBase64OfSha1()
        {
            Assert.Equal("qZk+NkcGgWq6PiVxeFDCbJzQ2J0=", CommonLib.EncryptStringBySHA1("abc"));
        }

        [Fact]
        public void EncryptString_DecryptsBack_AndNullStaysNull()
        {
            string strEncrypted = CommonLib.EncryptString(VIETNAMESE);

            Assert.NotEqual(VIETNAMESE, strEncrypted);
            // The Base64 text must decode to a whole number of 8-byte blocks.
            Assert.Equal(0, Convert.FromBase64String(strEncrypted).Length % 8);
            Assert.Equal(VIETNAMESE, CommonLib.DecryptString(strEncrypted));
            // A null input gives null in both directions rather than an exception.
            Assert.Null(CommonLib.EncryptString(null));
            Assert.Null(CommonLib.DecryptString(null));
        }

        [Fact]
        public void EncryptByteArr_DecryptsBack()
        {
            byte[] data = Encoding.UTF8.GetBytes(VIETNAMESE);
            byte[] encrypted = CommonLib.EncryptByteArr(data);

            // xUnit compares arrays element by element, so this fails if encryption left the bytes
            // unchanged.
            Assert.NotEqual(data, encrypted);
            Assert.Equal(data, CommonLib.DecryptByteArr(encrypted));
        }
        #endregion

        #region nen
        [Fact]
        public void CompressString_HoldsLengthAndGzip_AndDecompressesLargeText()
        {
            StringBuilder sb = new StringBuilder();
            // Twenty thousand numbered copies come to about 1.2 million UTF-8 bytes, so the round
            // trip covers large input and not only short text.
            for (int i = 0; i < 20000; i++)
            {
                sb.Append(i).Append(' ').Append(VIETNAMESE);
            }
            string strText = sb.ToString();

            byte[] gzBuffer = Convert.FromBase64String(CommonLib.CompressString(strText));

            // The decoded buffer starts with the input's UTF-8 byte length, not its character
            // count, read back as an Int32.
            Assert.Equal(Encoding.UTF8.GetByteCount(strText), BitConverter.ToInt32(gzBuffer, 0));
            // The gzip magic bytes 0x1f 0x8b sit right after that four-byte prefix, at offsets 4
            // and 5.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, new[] { gzBuffer[4], gzBuffer[5] });
            Assert.Equal(strText, CommonLib.DecompressString(CommonLib.CompressString(strText)));
        }

        [Fact]
        public void CompressByteArr_GivesGzip_AndDecompressesBack()
        {
            byte[] data = Encoding.UTF8.GetBytes(VIETNAMESE + VIETNAMESE);
            byte[] compressed = CommonLib.CompressByteArr(data);

            // Unlike CompressString, the byte form has no length prefix and starts directly with
            // the gzip header.
            Assert.Equal(new byte[] { 0x1f, 0x8b }, new[] { compressed[0], compressed[1] });
            Assert.Equal(data, CommonLib.DecompressByteArr(compressed));
        }
        #endregion

        #region checksum
        [Fact]
        public void CheckSum_IsStringHash_AndVerifiesOnlyTheSameText()
        {
            Assert.Equal("99162322", CommonLib.CalculateCheckSum("hello"));
            Assert.True(CommonLib.VerifyCheckSum("hello", "99162322"));
            // Text that differs only in the case of one letter must fail against the same
            // checksum.
            Assert.False(CommonLib.VerifyCheckSum("hellO", "99162322"));
        }
        #endregion

        #region SafeSqlLiteral
        [Fact]
        public void SafeSqlLiteral_CleansByLevel()
        {
            Assert.Equal("O'Neil--[a]%", CommonLib.SafeSqlLiteral("O'Neil--[a]%", 0));
            // Level 1 doubles single quotes, drops --, and wraps [ and % in brackets, leaving ] as
            // it is.
            Assert.Equal("O''Neil[[]a][%]", CommonLib.SafeSqlLiteral("O'Neil--[a]%", 1));
            // Level 2 puts &nbsp; in place of the space after select, SELECT and drop, and leaves
            // every other space alone.
            Assert.Equal("select&nbsp;a from t; SELECT&nbsp;b; drop&nbsp;table t",
                CommonLib.SafeSqlLiteral("select a from t; SELECT b; drop table t", 2));
            Assert.Null(CommonLib.SafeSqlLiteral(null, 2));
        }
        #endregion

        #region file helpers
        [Fact]
        public void GetReportName_TakesNameAfterLastBackslash_WithoutExtension()
        {
            // Only the last extension is dropped, so BaoCao.Quy4.xml gives BaoCao.Quy4.
            Assert.Equal("BaoCao.Quy4", CommonLib.GetReportName(@"C:\Reports\2026\BaoCao.Quy4.xml"));

            // A name with no extension throws exactly System.Exception, with the underlying
            // failure as its InnerException.
            Exception ex = Assert.Throws<Exception>(() => CommonLib.GetReportName(@"C:\Reports\BaoCao"));
            Assert.NotNull(ex.InnerException);
        }

        [Fact]
        public void WriteFile_WritesUtf8_AndFailsOnMissingFolder()
        {
            string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

            Assert.True(CommonLib.WriteFile(strPath, VIETNAMESE));
            Assert.Equal(VIETNAMESE, File.ReadAllText(strPath, Encoding.UTF8));
            // A missing parent folder makes WriteFile return false rather than throw.
            Assert.False(CommonLib.WriteFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "a.txt"), VIETNAMESE));
            File.Delete(strPath);
        }

        [Fact]
        public void ErrorLog_AppendsDatedLine()
        {
            string strMessage = "log " + Guid.NewGuid();
            CommonLib.ErrorLog(strMessage);

            // The log is kept in Log, relative to the working directory, one file per day named
            // ErrorLog plus yyyyMMdd.
            string[] lines = File.ReadAllLines(Path.Combine("Log", "ErrorLog" + DateTime.Now.ToString("yyyyMMdd") + ".txt"));
            string strLine = Array.Find(lines, l => l.EndsWith(" ==> " + strMessage));
            Assert.NotNull(strLine);
            // Each line starts with the short date and a space, and ends with ==> and the message.
            Assert.StartsWith(DateTime.Now.ToShortDateString() + " ", strLine);
        }
        #endregion

        #region clsConfigHepper
        [Fact]
        public void Config_ReadsAndRewritesSetting_AndLeavesFileOnMissingElement()
        {
            string strPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(strPath, "<Settings><ConnectionString>old</ConnectionString></Settings>");

            Assert.Equal("old", clsConfigHepper.GetConfig(strPath, "ConnectionString"));
            clsConfigHepper.EditConfig(strPath, "ConnectionString", "new");
            Assert.Equal("new", clsConfigHepper.GetConfig(strPath, "ConnectionString"));

            byte[] before = File.ReadAllBytes(strPath);
            // A missing element gives an empty string, not null or an exception.
            Assert.Equal("", clsConfigHepper.GetConfig(strPath, "Missing"));
            Assert.ThrowsAny<Exception>(() => clsConfigHepper.EditConfig(strPath, "Missing", "x"));
            // The failed edit must leave the file byte for byte as it was.
            Assert.Equal(before, File.ReadAllBytes(strPath));
            // A missing file also gives an empty string.
            Assert.Equal("", clsConfigHepper.GetConfig(strPath + ".none", "ConnectionString"));
            File.Delete(strPath);
        }
        #endregion
    }
}
