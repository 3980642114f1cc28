/*
 * One row of a company's report list: a sequence number, ids, send and report dates as strings, a
 * description, status, term name and audit type, all plain auto-properties.
 */
namespace SelleRel
{
    public class clsCompanyReports
    {
        public int stt { get; set; }
        public int isoid { get; set; }
        public string senddate { get; set; }
        public int templatetermid { get; set; }
        public string description { get; set; }
        public string status { get; set; }
        public string report_date { get; set; }
        public string nameterm { get; set; }
        public string audittype { get; set; }
    }
       
}
