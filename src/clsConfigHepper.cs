using System;
using System.Xml;

namespace SelleRel
{
    public static class clsConfigHepper
    {
        /// <summary>
        /// Lấy file cấu hình chuỗi kết nối.
        /// </summary>
        /// <param name="filePath">Đường dẫn file cấu hình chuỗi kết nối (đường dẫn thư mục + tên file.xml).</param>
        /// <param name="strConfigName">Tên tham số cần lấy giá trị.</param>
        /// <returns>Giá trị tham số cần lấy.</returns>
        public static string GetConfig(string filePath, string strConfigName)
        {
            var strConfigValue = string.Empty;

            // Any failure (missing file, bad XML, no matching element) returns empty text, so an
            // absent value looks the same as an empty one.
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);

                // strConfigName is spliced into the XPath, so it must be a plain element name
                // directly under the Settings root; no match gives null, and reading InnerText
                // then throws.
                var xmlNode = xmlDoc.SelectSingleNode("/Settings/" + strConfigName);
                strConfigValue = xmlNode.InnerText;
                return strConfigValue;
            }
            catch (Exception ex)
            {
                var strErr = ex.Message;
                return strConfigValue;
            }
        }

        /// <summary>
        /// Sửa file cấu hình chuỗi kết nối.
        /// </summary>
        /// <param name="filePath">Đường dẫn file cấu hình chuỗi kết nối (đường dẫn thư mục + tên file.xml).</param>
        /// <param name="strConfigName">Tên tham số cần lấy giá trị.</param>
        /// <param name="strConfigValue">Giá trị cần sửa (gán mới).</param>
        public static void EditConfig(string filePath, string strConfigName, string strConfigValue)
        {
            try
            {
                var xmlDoc = new XmlDocument();
                xmlDoc.Load(filePath);

                var xmlNode = xmlDoc.SelectSingleNode("/Settings/" + strConfigName);
                xmlNode.InnerText = strConfigValue;

                // Reached only after the assignment succeeds, so a missing element leaves the file
                // unchanged.
                xmlDoc.Save(filePath);
            }
            catch (Exception ex)
            {
                var strErr = ex.Message;
                throw;
            }
        }
    }
}
