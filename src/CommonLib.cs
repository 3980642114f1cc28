/*
 * Static helpers shared across the program: a SHA-1 hash, Triple DES encryption of strings and
 * byte arrays, GZip compression of strings and byte arrays, a numeric string checksum, reading
 * Excel sheets and sheet names through OLE DB, a daily error log, escaping of SQL literals, and
 * password-protected zip archiving of folders and single files. Every encrypt, decrypt, zip and
 * unzip path takes its secret from the single private strPasswordEnCrypt field. Output from one
 * method can therefore be read back by its partner only while that field stays the same. The Excel
 * readers log failures through ErrorLog and then throw a generic ApplicationException.
 * CompressString writes a four-byte length prefix, and DecompressString depends on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Data;
using System.Data.OleDb;
using ICSharpCode;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System.IO.Compression;
using System.Text.RegularExpressions;

namespace SelleRel
{
    public static class CommonLib
    {
        /// <summary>
        /// Chunk size in bytes; 512000 is 500 × 1024.
        /// </summary>
        public const int INT_CHUNK_SIZE = 512000; // bytes
        //KHAI BAO DEFAULT LOGFILE
        private const string LOG_DIRECTORY = "Log";
        /// <summary>
        /// Starts with a backslash because ErrorLog joins it to LOG_DIRECTORY by plain
        /// concatenation, which gives a path such as Log\ErrorLog followed by the day stamp.
        /// </summary>
        private const string LOG_FILE_NAME = @"\ErrorLog";
        /// <summary>
        /// One shared secret for all symmetric work here. The cipher methods hash it with MD5 to
        /// get the Triple DES key, and the zip methods pass it as the archive password. If it
        /// changes, strings and archives produced earlier can no longer be read by this class.
        /// </summary>
        private static string strPasswordEnCrypt = "<ENCRYPTION_PASSWORD>";
        #region ham_ ma hoa mot chieu (1 chieu)
        #region EncryptStringBySHA1(string str)
        /// <summary>
        /// mã hóa mật khẩu sử dụng thuật toán SHA-1(Secure Hash Algorithm)
        /// SHA-1 là thuật toán mã hóa 1 chiều, không thể giả mã ngược lại
        /// <return>
        ///  Chuỗi đã mã hóa bằng SHA-1
        /// </return>
        /// </summary>
        public static string EncryptStringBySHA1(string str)
        {
            // Stays empty if hashing throws, so the caller gets an empty string instead of an
            // exception.
            string strOutput = "";
            try
            {
                SHA1 sha = SHA1.Create();
                // ASCIIEncoding turns every character outside 0–127 into '?' before hashing, so
                // only the ASCII form of the input affects the digest.
                ASCIIEncoding encoding = new ASCIIEncoding();
                byte[] bytes = encoding.GetBytes(str);
                sha.ComputeHash(bytes);
                // A 20-byte SHA-1 digest always becomes a 28-character Base64 string ending in a
                // single '='.
                strOutput = Convert.ToBase64String(sha.Hash);
            }
            catch (Exception ex)
            {
                string vsErrMsg = "Error in HashCode : " + ex.Message;
            }
            return strOutput;
        }
        #endregion
        #endregion
        #region ma hoa + giai ma 2 chieu
        #region  EncryptString()
        /// <summary>
        /// Mã hóa chuỗi sử dụng thuật toán 3DES
        /// </summary>
        public static String EncryptString(string Message)
        {
            // A null input returns null. An empty string is still encrypted and produces one
            // padded 8-byte block.
            if (Message == null)
            {
                return null;
            }
            else
            {
                Byte[] Results;
                UTF8Encoding UTF8 = new UTF8Encoding();
                MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
                // MD5 of the UTF-8 password gives 16 bytes, which Triple DES accepts as a two-part
                // key. All four cipher methods repeat this same derivation, which is what lets
                // their outputs be exchanged.
                Byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(strPasswordEnCrypt));
                TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
                TDESAlgorithm.Key = TDESKey;
                // With ECB and PKCS7 there is no IV, so the output depends only on the key and the
                // input, and DecryptString needs nothing but the Base64 text.
                TDESAlgorithm.Mode = CipherMode.ECB;
                TDESAlgorithm.Padding = PaddingMode.PKCS7;
                Byte[] DataToEncrypt = UTF8.GetBytes(Message);
                try
                {
                    ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                    // PKCS7 pads up to the next multiple of 8 bytes and always adds at least one
                    // byte: a 5-byte message becomes 8 bytes, and an 8-byte message becomes 16.
                    Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
                }
                finally
                {
                    // Runs whether or not the transform throws; any exception still reaches the
                    // caller after the objects are cleared.
                    TDESAlgorithm.Clear();
                    HashProvider.Clear();
                }
                // Base64 grows the output by a third, rounded up to whole groups: 16 cipher bytes
                // become 24 characters.
                return Convert.ToBase64String(Results);
            }
        }
        #endregion
        #region  EncryptByteArr()
        /// <summary>
        /// Mã hóa chuỗi sử dụng thuật toán 3DES
        /// </summary>
        public static byte[] EncryptByteArr(byte[] Message)
        {
            if (Message == null)
            {
                return null;
            }
            else
            {
                Byte[] Results;
                UTF8Encoding UTF8 = new UTF8Encoding();
                MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
                Byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(strPasswordEnCrypt));
                TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
                TDESAlgorithm.Key = TDESKey;
                TDESAlgorithm.Mode = CipherMode.ECB;
                TDESAlgorithm.Padding = PaddingMode.PKCS7;
                // Uses the same key and mode as EncryptString, but the bytes are encrypted as
                // given and the raw ciphertext is returned without Base64. Its output therefore
                // pairs with DecryptByteArr, not with DecryptString.
                Byte[] DataToEncrypt = Message;
                try
                {
                    ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                    Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
                }
                finally
                {
                    TDESAlgorithm.Clear();
                    HashProvider.Clear();
                }
                return Results;
            }
        }
        #endregion
        #region DecryptString()
        /// <summary>
        /// Giải mã chuỗi sử dụng thuật toán 3DES
        /// </summary>
        public static String DecryptString(String Message)
        {
            if (Message == null)
            {
                return null;
            }
            else
            {
                Byte[] Results;

                UTF8Encoding UTF8 = new UTF8Encoding();
                MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
                Byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(strPasswordEnCrypt));
                TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
                TDESAlgorithm.Key = TDESKey;
                TDESAlgorithm.Mode = CipherMode.ECB;
                TDESAlgorithm.Padding = PaddingMode.PKCS7;
                // Text that is not valid Base64 throws FormatException here.
                Byte[] DataToDecrypt = Convert.FromBase64String(Message);
                try
                {
                    ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                    // Throws a CryptographicException when the data length is not a multiple of 8
                    // or the padding cannot be removed, as happens with data encrypted under a
                    // different key.
                    Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
                }
                finally
                {
                    TDESAlgorithm.Clear();
                    HashProvider.Clear();
                }
                // Decodes as UTF-8, the same encoding EncryptString used for the plaintext.
                return UTF8.GetString(Results);
            }
        }
        #endregion
        #region DecryptByteArr()
        /// <summary>
        /// Giải mã chuỗi sử dụng thuật toán 3DES
        /// </summary>
        public static byte[] DecryptByteArr(byte[] Message)
        {
            if (Message == null)
            {
                return null;
            }
            else
            {
                Byte[] Results;

                UTF8Encoding UTF8 = new UTF8Encoding();
                MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
                Byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(strPasswordEnCrypt));
                TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
                TDESAlgorithm.Key = TDESKey;
                TDESAlgorithm.Mode = CipherMode.ECB;
                TDESAlgorithm.Padding = PaddingMode.PKCS7;
                // Expects raw ciphertext as returned by EncryptByteArr, not Base64 text.
                Byte[] DataToDecrypt = Message;
                try
                {
                    ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                    Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
                }
                finally
                {
                    TDESAlgorithm.Clear();
                    HashProvider.Clear();
                }
                return Results;
            }
        }
        #endregion
        #endregion

        #region nen file

        #region CompressString()
        /// <summary> 
        /// Nén chuỗi string sử dụng thư viện gzip
        /// </summary> 
        public static string CompressString(string text)
        {
            if (text == null)
                return null;
            else
            {
                // The length prefix written below counts UTF-8 bytes, not characters; "é" counts
                // as 2.
                byte[] buffer = Encoding.UTF8.GetBytes(text);
                MemoryStream ms = new MemoryStream();
                // leaveOpen is true so that ms is still usable after this block. Disposing the
                // GZipStream is what flushes the last compressed block and the gzip trailer into
                // ms, so ms must not be read before the block ends.
                using (GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    zip.Write(buffer, 0, buffer.Length);
                }

                // Rewinds before copying out the complete gzip output.
                ms.Position = 0;
                byte[] compressed = new byte[ms.Length];
                ms.Read(compressed, 0, compressed.Length);

                // The result layout is four length bytes followed by the gzip data. BitConverter
                // writes the length in the machine's byte order, and DecompressString reads it
                // back the same way: a 1000-byte text gives E8 03 00 00 on a little-endian
                // machine.
                byte[] gzBuffer = new byte[compressed.Length + 4];
                System.Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
                System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);
                return Convert.ToBase64String(gzBuffer);
            }
        }
        #endregion
        #region DecompressString()
        /// <summary> 
        /// Giải nén chuỗi string sử dụng thư viện gzip
        /// </summary> 
        public static string DecompressString(string compressedText)
        {
            if (compressedText == null)
                return null;
            else
            {
                byte[] gzBuffer = Convert.FromBase64String(compressedText);
                using (MemoryStream ms = new MemoryStream())
                {
                    // Reads the original byte count from the first four bytes. Input shorter than
                    // four bytes makes BitConverter throw.
                    int msgLength = BitConverter.ToInt32(gzBuffer, 0);
                    ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

                    // The buffer is sized from the prefix, so the result always has exactly that
                    // many bytes. If the gzip data ends early, the unfilled bytes stay zero and
                    // decode as NUL characters.
                    byte[] buffer = new byte[msgLength];

                    ms.Position = 0;
                    using (GZipStream zip = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        int offset = 0, size;
                        // One Read may return fewer bytes than requested, so the loop keeps
                        // reading until the buffer is full or Read returns 0.
                        while (offset < buffer.Length && (size = zip.Read(buffer, offset, buffer.Length - offset)) > 0)
                            offset += size;
                    }

                    return Encoding.UTF8.GetString(buffer);
                }
            }
        }

        #endregion






        #endregion

        #region voi cong thuc checksum
        #region CalculateCheckSum()
        /// <summary>
        /// Tính và trả ra chuỗi CheckSum từ chuỗi đầu vào
        /// </summary>
        /// <param name="strData">Chuỗi đầu vào</param>
        /// <returns></returns>
        public static string CalculateCheckSum(string strData)
        {
            string strOutPut = String.Empty;
            // A null strData throws here; an empty string skips the loop and returns "0".
            int len = strData.Length;
            int Hash = 0;
            int multiplier = 1;
            // Walks from the last character backward. Since (m << 5) - m equals 31m, each
            // character is weighted by 31 raised to its distance from the end: "ab" gives 98·1 +
            // 97·31 = 3105. In an unchecked context the int sum wraps on long input and can turn
            // negative.
            for (int i = len - 1; i >= 0; i--)
            {
                Hash += strData[i] * multiplier;
                multiplier = (multiplier << 5) - multiplier;
            }
            strOutPut = Hash.ToString();
            return strOutPut;
        }
        #endregion
        #region VerifyCheckSum()
        /// <summary>
        /// Kiểm tra chuỗi xem có giống với chuỗi checksum khi khóa mã nguồn
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="strCheckSumCode"></param>
        /// <returns></returns>
        public static bool VerifyCheckSum(string strData, string strCheckSumCode)
        {
            bool BReturn = false;
            string strcheckSum = CalculateCheckSum(strData);
            // Compares decimal text, so the expected code must be written exactly as int.ToString
            // writes it, including a leading minus sign for negative sums.
            if (strcheckSum.CompareTo(strCheckSumCode) == 0)
            {
                BReturn = true;
            }
            else
            {
                BReturn = false;
            }
            return BReturn;
        }
        #endregion
        #endregion

        #region ReadSheet()
        /// <summary> 
        /// Hàm dùng để lấy dữ liệu từ file excel: column name lấy ở row 1
        ///Hàm dùng để đọc file excel và đẩy vào datatable
        /// </summary>
        /// <param name="strSheetName">Tên của sheet</param>
        /// <param name="strExcelFileName">Đường dẫn file excel</param>
        /// <returns></returns>
        public static DataTable ReadSheet(string strSheetName, string strExcelFileName)
        {
            try
            {
                OleDbConnection oledbConnection = new OleDbConnection();
                // HDR=No treats the first row as ordinary data rather than as headers. IMEX=1 with
                // ImportMixedTypes=Text makes columns with mixed content come back as text.
                string connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strExcelFileName + ";Extended Properties=" + Convert.ToChar(34).ToString() + "Excel 12.0;HDR=No;IMEX=1;TypeGuessRows=0;ImportMixedTypes=Text" + Convert.ToChar(34).ToString();

                oledbConnection.ConnectionString = connectionString;
                // Doubles every ']' so the sheet name stays inside the bracketed identifier. Names
                // returned by GetSheets can be passed here unchanged.
                string strSql = "select * from [" + strSheetName.Replace("]", "]]") + "]";
                OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter(strSql, oledbConnection);
                DataTable dtExcel = new DataTable(strSheetName);
                // FillSchema first copies the source column definitions into the table, and Fill
                // then loads the rows into those columns. Both open and close the connection
                // themselves because it starts out closed.
                oledbDataAdapter.FillSchema(dtExcel, SchemaType.Source);
                oledbDataAdapter.Fill(dtExcel);
                oledbConnection.Close();

                return dtExcel;
            }
            catch (Exception ex)
            {
                // The detailed message goes only to the log. The caller receives a generic
                // ApplicationException that does not carry the original exception.
                ErrorLog("Error when read sheet: " + strSheetName + " of excel file:" + strExcelFileName + " . Message error: " + ex.Message);
                throw new ApplicationException(" Error when read excel file ");
            }
        }
        #endregion
        #region ReadSheetHTML()
        /// <summary>
        /// Runs the same query with the same connection options as ReadSheet and returns the same
        /// result.
        /// </summary>
        public static DataTable ReadSheetHTML(string strSheetName, string strExcelFileName)
        {
            try
            {
                OleDbConnection oledbConnection = new OleDbConnection();
                string connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strExcelFileName + ";Extended Properties=" + Convert.ToChar(34).ToString() + "Excel 12.0;HDR=No;IMEX=1;TypeGuessRows=0;ImportMixedTypes=Text" + Convert.ToChar(34).ToString();

                oledbConnection.ConnectionString = connectionString;
                string strSql = "select * from [" + strSheetName.Replace("]", "]]") + "]";
                OleDbDataAdapter oledbDataAdapter = new OleDbDataAdapter(strSql, oledbConnection);
                DataTable dtExcel = new DataTable(strSheetName);
                oledbDataAdapter.FillSchema(dtExcel, SchemaType.Source);
                oledbDataAdapter.Fill(dtExcel);
                oledbConnection.Close();
                return dtExcel;
            }
            catch (Exception ex)
            {
                ErrorLog("Error when read sheet: " + strSheetName + " of excel file:" + strExcelFileName + " . Message error: " + ex.Message);
                throw new ApplicationException(" Error when read excel file ");
            }
        }
        #endregion
        #region GetSheets()
        /// <summary> 
        /// Lấy tất cả các sheet trong file EXCEL
        /// </summary>
        public static string[] GetSheets(string strExcelFileName)
        {
            try
            {
                OleDbConnection oledbConnection = new OleDbConnection();
                DataTable dtData = null;
                // HDR only affects reading data; the schema query below lists the workbook's
                // tables no matter what it is set to.
                string connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + strExcelFileName + ";Extended Properties=" + Convert.ToChar(34).ToString() + "Excel 12.0;HDR=Yes" + Convert.ToChar(34).ToString();
                oledbConnection.ConnectionString = connectionString;
                // Opened explicitly because GetOleDbSchemaTable needs an open connection, unlike
                // the adapter calls in ReadSheet.
                oledbConnection.Open();
                dtData = oledbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dtData == null)
                {
                    oledbConnection.Close();
                    return null;
                }
                // Gets one entry per schema row, in the order the provider returns them.
                String[] sheetNames = new String[dtData.Rows.Count];
                int i = 0;
                foreach (DataRow dr in dtData.Rows)
                {
                    sheetNames[i] = dr["TABLE_NAME"].ToString();
                    i++;
                }
                oledbConnection.Close(); // close connection
                return sheetNames;
            }
            catch (Exception ex)
            {
                ErrorLog("Error when read total sheet count of excel file:" + strExcelFileName + " . Message error: " + ex.Message);
                throw new ApplicationException(" Error when read excel file ");
            }
        }
        #endregion
        #region ErrorLog(string sErrMsg)
        public static void ErrorLog(string sErrMsg)
        {
            // LOG_DIRECTORY is relative, so the log is created under the process's current working
            // directory.
            if (!Directory.Exists(LOG_DIRECTORY))
            {
                Directory.CreateDirectory(LOG_DIRECTORY);
            }
            string strLogTime = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " ==> ";
            // The stamp is the year followed by a zero-padded month and day, eight digits in all,
            // so each calendar day gets its own log file.
            string strFileName = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            // Appends instead of overwriting. Write errors are not caught here, so they reach the
            // caller, including the catch blocks of the Excel readers that call this method.
            StreamWriter sw = new StreamWriter(LOG_DIRECTORY + LOG_FILE_NAME + strFileName + ".txt", true);
            sw.WriteLine(strLogTime + sErrMsg);
            sw.WriteLine("==========================================================================================================================================");
            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Ghi ra file
        /// </summary>
        /// <param name="strfileNamePath"></param>
        /// <param name="strContent"></param>
        public static bool WriteFile(string strfileNamePath, string strContent)
        {
            bool bReturn = false;
            try
            {
                // Overwrites any existing file and writes UTF-8 with a byte order mark. Every
                // failure is caught and reported only as false.
                System.IO.File.WriteAllText(strfileNamePath, strContent, System.Text.Encoding.UTF8);
                bReturn = true;
                return bReturn;
            }
            catch
            {
                return bReturn;
            }
        }
        #endregion
        #region GetReportName(string fileNameWithPath)
        public static string GetReportName(string fileNameWithPath)
        {
            try
            {
                // Keeps the text after the last backslash and before the last dot:
                // a\b\Sales.v2.rpt gives Sales.v2. With no backslash, LastIndexOf returns -1 and
                // the whole name is kept.
                int lastSlashChr = fileNameWithPath.LastIndexOf(@"\");
                string strReportName = fileNameWithPath.Substring(lastSlashChr + 1, fileNameWithPath.Length - lastSlashChr - 1);
                int lastExtendPositionChr = strReportName.LastIndexOf(".");
                string strOutReportName = strReportName.Substring(0, lastExtendPositionChr);
                return strOutReportName;
            }
            catch (Exception ex)
            {
                // Any failure, such as a null path or a name with no dot, is rethrown with the
                // original exception as InnerException.
                throw new Exception("Lỗi khởi tạo chương trình.", ex);
            }
        }

        #region SafeSqlLiteral(object theValue, object theLevel)
        /// <summary>
        /// Hàm SafeSqlLiteral: hàm giúp ngăn chặn các hình thức SQL Injection
        /// Tham số theValue sẽ truyền vào giá trị chuỗi cần check SQL injection
        /// Tham số theLevel sẽ là các level check từ 0 đến N. Khi level = 0 tức là cho phép tất cả các ký tự đều được inject vào SQL, còn level	= 1 đến N sẽ có nhiều hình thức check khác nhau tùy theo mức độ check SQL Injection
        /// Giá trị trả về là chuỗi đã được check SQL Injection
        /// </summary>
        /// <param name="theValue"></param>
        /// <param name="theLevel"></param>
        /// <returns></returns>
        public static string SafeSqlLiteral(object theValue, object theLevel)
        {
            // theValue must be a string or null and theLevel must be a boxed int, or these casts
            // throw. A null string is returned unchanged.
            string strValue = (string)theValue;
            int intLevel = (int)theLevel;
            if (strValue != null)
            {
                // Level 1 and above doubles single quotes, removes every "--", and wraps '[' and
                // '%' in brackets so they match literally in a LIKE pattern: 50%' becomes 50[%]''.
                // '[' is handled before '%' so the brackets added around '%' are not escaped
                // again.
                if (intLevel > 0)
                {
                    strValue = strValue.Replace("'", "''");
                    strValue = strValue.Replace("--", "");
                    strValue = strValue.Replace("[", "[[]");
                    strValue = strValue.Replace("%", "[%]");
                }

                // Level 2 and above also changes each listed keyword that is followed by a space,
                // ignoring case.
                if (intLevel > 1)
                {
                    //khai bao nhung cau cau lenh se catch sql inject
                    var dangerwords = new[] { "xp_ ", "update ", "insert ", "select ", "drop ", "alter ", "create ", "rename ", "delete ", "replace " };
                    int i = 0, j = 0;
                    int index = 0;
                    for (i = 0; i < dangerwords.Length; i++)
                    {
                        string pattern = dangerwords[i];
                        Regex regex = new Regex(pattern, RegexOptions.Compiled | RegexOptions.IgnoreCase);

                        MatchCollection matchList = regex.Matches(strValue);
                        j = 0;
                        foreach (Match match in matchList)
                        {
                            GroupCollection groups = match.Groups;
                            // index points just past the keyword's trailing space. Cutting at
                            // index - 1 drops that space and puts "&nbsp;" in its place, so
                            // "select a" becomes "select&nbsp;a". The matches were found on the
                            // string before these edits, and each edit makes it 5 characters
                            // longer, so j moves later positions forward by the same amount.
                            index = groups[0].Index + dangerwords[i].Length + j;
                            strValue = strValue.Substring(0, index - 1) + "&nbsp;" + strValue.Substring(index);
                            j += 5;
                        }
                    }
                }
                return strValue;
            }

            else
            {
                return strValue;
            }
        }
        #endregion

        #region CompressByteArr(byte[] input)
        public static byte[] CompressByteArr(byte[] input)
        {
            MemoryStream result = new MemoryStream();

            // The output is plain gzip with no length prefix, so it pairs with DecompressByteArr,
            // not with DecompressString.
            GZipStream compressionStream = new GZipStream(result, CompressionMode.Compress);

            compressionStream.Write(input, 0, input.Length);
            // Closing the GZipStream writes the gzip trailer and also closes result. ToArray still
            // works on a closed MemoryStream.
            compressionStream.Close();

            return result.ToArray();
        }
        #endregion
        #region DecompressByteArr(byte[] input)
        public static byte[] DecompressByteArr(byte[] input)
        {
            MemoryStream ms = new MemoryStream(input);

            GZipStream zipStream = new GZipStream(ms, CompressionMode.Decompress);

            List<byte> lstDecompressByte = new List<byte>();
            // The decompressed size is not stored, so this reads one byte at a time into a growing
            // list until ReadByte returns -1.
            int data = zipStream.ReadByte();
            while (data != -1)
            {
                lstDecompressByte.Add((byte)data);
                data = zipStream.ReadByte();
            }

            return lstDecompressByte.ToArray();
        }
        #endregion

        #region ZipFolder(string inputFolderPath, string outputPathAndFile)
        public static void ZipFolder(string inputFolderPath, string outputPathAndFile)
        {
            // Always uses the shared password; UnZipFolder is its counterpart.
            ZipFiles(inputFolderPath, outputPathAndFile, strPasswordEnCrypt);
        }
        #endregion
        #region UnZipFolder(string zipPathAndFile, string outputFolder, bool deleteZipFile)
        public static void UnZipFolder(string zipPathAndFile, string outputFolder, bool deleteZipFile)
        {
            UnZipFiles(zipPathAndFile, outputFolder, strPasswordEnCrypt, deleteZipFile);
        }
        #endregion
        #region hàm thực hiện nén và giải nén

        #region ZipFiles(string inputFolderPath, string outputPathAndFile, string password)
        private static void ZipFiles(string inputFolderPath, string outputPathAndFile, string password)
        {
            // The archive goes inside the folder being zipped, at
            // inputFolderPath\outputPathAndFile. Any earlier copy is deleted first; File.Delete
            // does nothing if the file does not exist.
            File.Delete(inputFolderPath + "\\" + outputPathAndFile);

            // Listed before File.Create below, so the new archive is not included as one of its
            // own entries.
            ArrayList ar = GenerateFileList(inputFolderPath); // generate file list

            // trimLength is the length of the archive's parent directory path plus one separator.
            // Removing that many characters from each listed path leaves the part relative to the
            // folder: when that parent path is "in", in\sub\a.txt becomes sub\a.txt.
            int trimLength = (Directory.GetParent(inputFolderPath + "\\" + outputPathAndFile)).ToString().Length;
            // find number of chars to remove     // from orginal file path
            trimLength += 1; //remove '\'

            FileStream fsEncrypt;
            byte[] obuffer;
            string outPath = inputFolderPath + "\\" + outputPathAndFile;
            ZipOutputStream oZipOutputStream = new ZipOutputStream(File.Create(outPath)); // create zip stream

            // A null or empty password leaves the entries unencrypted.
            if (password != null && password != String.Empty)
                oZipOutputStream.Password = password;

            oZipOutputStream.SetLevel(9); // maximum compression

            ZipEntry oZipEntry;
            foreach (string compressedFile in ar) // for each file, generate a zipentry
            {
                oZipEntry = new ZipEntry(compressedFile.Remove(0, trimLength));
                oZipOutputStream.PutNextEntry(oZipEntry); // tao ten file trong zip neu co thu muc con
                // Paths ending in '/' are GenerateFileList's marker for an empty directory. They
                // get an entry, but no data is written for it.
                if (!compressedFile.EndsWith("/")) // if a file ends with '/' its a directory
                {
                    fsEncrypt = File.OpenRead(compressedFile); // Đọc file muốn zip vào Stream
                    obuffer = new byte[fsEncrypt.Length]; // khởi tạo byte để chuyển stream sang
                    fsEncrypt.Read(obuffer, 0, obuffer.Length); // chuyển stream sang Byte
                    fsEncrypt.Close();
                    oZipOutputStream.Write(obuffer, 0, obuffer.Length); // luu lại file zip
                }
            }
            // Finish writes the archive's central directory; Close then also closes the underlying
            // FileStream.
            oZipOutputStream.Finish();
            oZipOutputStream.Close();
        }

        #endregion
        #region GenerateFileList(string Dir)
        private static ArrayList GenerateFileList(string Dir)
        {
            ArrayList fils = new ArrayList();
            bool Empty = true;
            // add all files in the directory
            foreach (string file in Directory.GetFiles(Dir))
            {
                fils.Add(file);
                Empty = false;
            }

            // A directory with no files and no subdirectories is recorded as its path plus '/'. A
            // directory holding only subdirectories records nothing for itself, because its
            // children supply entries.
            if (Empty)
            {
                if (Directory.GetDirectories(Dir).Length == 0)
                // if directory is completely empty, add it
                {
                    fils.Add(Dir + @"/");
                }
            }

            // Depth-first: a directory's own files come before the files of its subdirectories.
            foreach (string dirs in Directory.GetDirectories(Dir)) // recursive
            {
                foreach (object obj in GenerateFileList(dirs))
                {
                    fils.Add(obj);
                }
            }
            return fils; // return file list
        }
        #endregion
        #region IsPathInFolder(string folder, string path)
        private static bool IsPathInFolder(string folder, string path)
        {
            // A separator is added before resolving so that a sibling such as out2 is not counted
            // as inside out. GetFullPath also resolves "..", so out\..\x is judged by where it
            // actually points, and it fails this test.
            string basePath = Path.GetFullPath(folder + "\\");
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
        #region UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        private static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile)
        {
            // Encrypted entries can only be read if this password matches the one the archive was
            // written with.
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));
            if (password != null && password != String.Empty)
                s.Password = password;

            ZipEntry theEntry;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                string fileName = Path.GetFileName(theEntry.Name);
                // create directory 
                if (outputFolder != "")
                {
                    Directory.CreateDirectory(outputFolder);
                }
                // Skips directory entries, whose file name is empty, and any entry whose name
                // contains ".ini" anywhere, matched case-sensitively.
                if (fileName != String.Empty && theEntry.Name.IndexOf(".ini") < 0)
                {
                    string fullPath = outputFolder + "\\" + theEntry.Name;
                    // Removes a space that directly follows a backslash, so an entry named "
                    // a.txt" is written as a.txt.
                    fullPath = fullPath.Replace("\\ ", "\\");
                    // An entry whose resolved path falls outside outputFolder is not extracted;
                    // the next GetNextEntry call moves past its data.
                    if (!IsPathInFolder(outputFolder, fullPath))
                        continue;
                    string fullDirPath = Path.GetDirectoryName(fullPath);
                    if (!Directory.Exists(fullDirPath)) Directory.CreateDirectory(fullDirPath);
                    FileStream streamWriter = File.Create(fullPath);
                    int size = 2048;
                    byte[] data = new byte[size];
                    // Copies the current entry in 2048-byte pieces; Read returns 0 at the end of
                    // this entry, not at the end of the archive.
                    while (true)
                    {
                        size = s.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            streamWriter.Write(data, 0, size);
                        }
                        else break;
                    }
                    streamWriter.Close();
                }
            }
            s.Close();
            // The input stream is closed just before this, since an open handle would block the
            // delete.
            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }
        #endregion
        #endregion
        #endregion
        #region nen va giai nen 1 file duy nhat
        #region ham_ zip_& unzip_ files
        #region ZipFile(string inputFolderPath, string outputPathAndFile)// neu inputFolderPath la duong dan file
        public static void ZipFile(string inputFolderPath, string outputPathAndFile)
        {


            string fileInputpath = inputFolderPath;

            // Deletes any earlier archive at the target path.
            File.Delete(outputPathAndFile);

            // Length of the archive's directory path plus one separator, used below to strip that
            // prefix from the input file's path.
            int trimLength = (Directory.GetParent(outputPathAndFile)).ToString().Length;
            trimLength += 1;

            FileStream ostream;
            byte[] obuffer;
            string outPath = outputPathAndFile;
            ZipOutputStream oZipOutputStream = new ZipOutputStream(File.Create(outPath));

            // Always set, so the entry is always encrypted with the shared password, unlike
            // ZipFiles, which accepts an empty one.
            oZipOutputStream.Password = strPasswordEnCrypt;
            oZipOutputStream.SetLevel(9); // maximum compression

            ZipEntry oZipEntry;

            // If the input file lies under the archive's directory, the entry keeps its relative
            // subpath: for directory out, out\sub\a.txt becomes sub\a.txt. Otherwise the entry
            // uses only the bare file name.
            oZipEntry = new ZipEntry(IsPathInFolder(Path.GetDirectoryName(outputPathAndFile), fileInputpath) ? fileInputpath.Remove(0, trimLength) : Path.GetFileName(fileInputpath));
            oZipOutputStream.PutNextEntry(oZipEntry);
            if (!fileInputpath.EndsWith("/")) // if a file ends with '/' its a directory
            {
                ostream = File.OpenRead(fileInputpath);
                obuffer = new byte[ostream.Length];
                ostream.Read(obuffer, 0, obuffer.Length);
                ostream.Close();
                oZipOutputStream.Write(obuffer, 0, obuffer.Length);
            }
            oZipOutputStream.Finish();
            oZipOutputStream.Close();
        }
        #endregion
        #region UnZipFile(string zipPathAndFile, string outputFolder, bool deleteZipFile)
        /// <param name="zipPathAndFile">Đường dẫn & tên file nén muốn giải nén</param>
        /// <param name="outputFolder">thư mục lưu file bung ra</param>
        /// <param name="deleteZipFile">Xóa file nén khi đã giải nén xong</param>
        public static void UnZipFile(string zipPathAndFile, string outputFolder, bool deleteZipFile)
        {
            // Uses the same extraction rules as UnZipFiles (skipping .ini entries, trimming spaces
            // after backslashes, checking the folder), with the password fixed to the shared one.
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));
            s.Password = strPasswordEnCrypt;

            ZipEntry theEntry;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                string fileName = Path.GetFileName(theEntry.Name);
                // create directory 
                if (outputFolder != "")
                {
                    Directory.CreateDirectory(outputFolder);
                }
                if (fileName != String.Empty && theEntry.Name.IndexOf(".ini") < 0)
                {
                    string fullPath = outputFolder + "\\" + theEntry.Name;
                    fullPath = fullPath.Replace("\\ ", "\\");
                    if (!IsPathInFolder(outputFolder, fullPath))
                        continue;
                    string fullDirPath = Path.GetDirectoryName(fullPath);
                    if (!Directory.Exists(fullDirPath)) Directory.CreateDirectory(fullDirPath);
                    FileStream streamWriter = File.Create(fullPath);
                    int size = 2048;
                    byte[] data = new byte[size];
                    while (true)
                    {
                        size = s.Read(data, 0, data.Length);
                        if (size > 0)
                        {
                            streamWriter.Write(data, 0, size);
                        }
                        else break;
                    }
                    streamWriter.Close();
                }
            }
            s.Close();
            if (deleteZipFile)
                File.Delete(zipPathAndFile);
        }
        #endregion
        #endregion
        #endregion
    }
}
