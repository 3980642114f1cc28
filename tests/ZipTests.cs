/*
 * Round-trip tests for CommonLib's zip helpers, each working in fresh folders under the temp path.
 * Each test changes a source file after zipping, so the checks pass only when the extracted
 * content came from the archive. The tests also pin which files are left out, whether the archive
 * is deleted, and that entries stay inside the output folder.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace SelleRel.Tests
{
    public class ZipTests
    {
        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void ZipFolder_UnZipsWithSubFolders_LeavesOutIni_AndDeletesZip()
        {
            string strFolder = NewFolder();
            // The out folder is not created here, so UnZipFolder must create it.
            string strOut = Path.Combine(NewFolder(), "out");
            File.WriteAllText(Path.Combine(strFolder, "a.txt"), "A");
            File.WriteAllText(Path.Combine(strFolder, "setup.ini"), "I");
            Directory.CreateDirectory(Path.Combine(strFolder, "sub"));
            File.WriteAllText(Path.Combine(strFolder, "sub", "b.txt"), "B");

            // The archive is written inside the folder being zipped, under the given name.
            CommonLib.ZipFolder(strFolder, "backup.zip");
            File.AppendAllText(Path.Combine(strFolder, "sub", "b.txt"), "2");
            // Passing true deletes the archive once it is extracted.
            CommonLib.UnZipFolder(strFolder + @"\backup.zip", strOut, true);

            Assert.Equal("A", File.ReadAllText(Path.Combine(strOut, "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(strOut, "sub", "b.txt")));
            // The .ini file must not reach the output folder.
            Assert.False(File.Exists(Path.Combine(strOut, "setup.ini")));
            Assert.False(File.Exists(Path.Combine(strFolder, "backup.zip")));
        }

        [Fact]
        public void ZipFile_UnZipsTheFile_AndKeepsPasswordZip()
        {
            string strFolder = NewFolder();
            string strOut = NewFolder();
            File.WriteAllText(Path.Combine(strFolder, "report.xml"), "<Report/>");

            CommonLib.ZipFile(strFolder + @"\report.xml", strFolder + @"\report.zip");
            File.AppendAllText(Path.Combine(strFolder, "report.xml"), " ");
            // With false the archive stays in place, so it can be opened below.
            CommonLib.UnZipFile(strFolder + @"\report.zip", strOut, false);

            Assert.Equal("<Report/>", File.ReadAllText(Path.Combine(strOut, "report.xml")));
            using (ZipFile zip = new ZipFile(Path.Combine(strFolder, "report.zip")))
            {
                // ZipFile protects its entries with a password, which shows as IsCrypted on the
                // first entry.
                Assert.True(zip[0].IsCrypted);
            }
        }

        [Fact]
        public void UnZipFolder_WritesNothingOutsideOutputFolder()
        {
            string strFolder = NewFolder();
            string strOut = Path.Combine(strFolder, "out");
            string strZip = Path.Combine(strFolder, "evil.zip");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(strZip)))
            {
                // The first entry name climbs out of the output folder with ../; the second is a
                // plain name.
                foreach (string strName in new[] { "../escaped.txt", "kept.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(strName));
                    zip.Write(new byte[] { 0x41 }, 0, 1);
                }
            }

            CommonLib.UnZipFolder(strZip, strOut, false);

            Assert.False(File.Exists(Path.Combine(strFolder, "escaped.txt")));
            // Extraction still writes the plain entry after it meets the escaping one.
            Assert.True(File.Exists(Path.Combine(strOut, "kept.txt")));
        }
    }
}
