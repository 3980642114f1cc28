/*
 * Plain data holders for sending reports: clsFileMap pairs a file name with its content as text or
 * as bytes, and clsDataSend carries a report's XML, HTML, identifying fields and an action with
 * its description.
 */
namespace SelleRel
{
    public class clsFileMap
    {
        public string _filename { get; set; }
        public string _contentString { get; set; }
        /// <summary>
        /// Raw bytes, held separately from _contentString; nothing in this class keeps the two in
        /// step.
        /// </summary>
        public byte[] _content { get; set; }
        public clsFileMap()
        {

        }
    }
	public class clsDataSend
	{
        /// <summary>
        /// Bao Cao Lien Ket
        /// </summary>
        public string _ReportName { get; set; }
        /// <summary>
        /// Loai Bao Cao
        /// </summary>
        public string _type { get; set; }
        /// <summary>
        /// Tep XML Bao Cao
        /// </summary>
        public string _XmlString { get; set; }
        /// <summary>
        /// Ma Cong Ty
        /// </summary>
        public string _Company { get; set; }
        public string _UserName { get; set; }
        /// <summary>
        /// Kept as a string, so its format is whatever the caller assigns.
        /// </summary>
        public string _reportdate { get; set; }
        /// <summary>
        /// Ten File
        /// </summary>
        public string _FileName { get; set; }
        /// <summary>
        /// Tep Thuoc Tinh Bao Cao
        /// </summary>
        public string _AttrFileName { get; set; }
        public string _Description { get; set; }
        public string _action { get; set; }
        public string _actionDesc { get; set; }
        public string _html { get; set; }
		public clsDataSend()
        {
            
        }
	}


}
