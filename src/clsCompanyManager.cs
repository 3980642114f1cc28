/*
 * Declares two logic-free property classes: a full record of a company manager and a narrower view
 * record that adds a _stt integer and drops the passport and other-organization fields.
 */
namespace SelleRel
{
    public class clsCompanyManager
    {
        /// <summary>
        /// The view class repeats this int field, so a view row can be matched to its full record
        /// by this value.
        /// </summary>
        public int _pcommanagerbid { get; set; }
        public string _name { get; set; }
        public string _idno { get; set; }
        public string _issuedate { get; set; }
        public string _issueplace { get; set; }
        public string _address { get; set; }
        public string _titleid { get; set; }
        public string _nationality { get; set; }
        public decimal _ratio { get; set; }
        public long _totalvol { get; set; }
        public string _phone { get; set; }
        public string _otherorg { get; set; }
        public string _titleofothercompany { get; set; }
        public string _NUMBEROFPASSPORT { get; set; }
        public string _ISSUEDATEOFPASSPORT { get; set; }
    }
    public class clsCompanyManagerview
    {
        public int _stt { get; set; }
        public int _pcommanagerbid { get; set; }
        public string _name { get; set; }
        public string _idno { get; set; }
        public string _issuedate { get; set; }
        public string _issueplace { get; set; }
        public string _nationality { get; set; }
        public string _address { get; set; }
        public string _phone { get; set; }
        public string _titleid { get; set; }
        public string _titleofothercompany { get; set; }
        /// <summary>
        /// Unlike the long _totalvol in clsCompanyManager, this is a string, so filling it from a
        /// manager record needs an explicit conversion.
        /// </summary>
        public string _totalvol { get; set; }
        public decimal _ratio { get; set; }
    }
}
