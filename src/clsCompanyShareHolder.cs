/*
 * Declares two logic-free property classes for company shareholders: a full record that also
 * carries user, creation and modification fields, and a smaller view record with an added _stt
 * integer.
 */
namespace SelleRel
{
    public class clsCompanyShareHolder
    {
        public int _pshareholderid { get; set; }
        public string _userid { get; set; }
        public string _username { get; set; }
        /// <summary>
        /// This date, the modified date and the issue dates below are plain strings, so these types
        /// enforce no format or validity.
        /// </summary>
        public string _createdate { get; set; }
        public string _modifieddate { get; set; }
        public string _name { get; set; }
        public string _idno { get; set; }
        public string _address { get; set; }
        public string _title { get; set; }
        public decimal _ratio { get; set; }
        public string _issuedate { get; set; }
        public string _issueplace { get; set; }
        public string _NUMBEROFPASSPORT { get; set; }
        public string _ISSUEDATEOFPASSPORT { get; set; }
        public long _totalvol { get; set; }
        public string _titleofothercompany { get; set; }
        public string _othercompany { get; set; }
        public string _nationality { get; set; }
        public string _phone { get; set; }
    }
    public class clsCompanyShareHolderview
    {
        public int _stt { get; set; }
        public int _pshareholderid { get; set; }
        public string _name { get; set; }
        public string _idno { get; set; }
        public string _address { get; set; }
        public decimal _ratio { get; set; }
        public string _issuedate { get; set; }
        public string _issueplace { get; set; }
        /// <summary>
        /// Kept as a long, matching the full record, unlike the manager view, where the same-named
        /// field is a string.
        /// </summary>
        public long _totalvol { get; set; }
        public string _nationality { get; set; }
        public string _phone { get; set; }
    }
}
