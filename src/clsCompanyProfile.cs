/*
 * Holds one company profile as settable properties: identity and contact details, registration and
 * tax data, capital and listing information, representatives, and a link to a parent company by
 * id, name, symbol, market, tax code and ratio. Dates and amounts such as _createdate,
 * _issuedatebegin and _capital are stored as strings. The ids are ints and the ratio is a decimal.
 * The constructor assigns nothing, so ints and _ratio start at 0 and every string starts as null.
 */
namespace SelleRel
{
    #region clsCompanyProfile
    public class clsCompanyProfile
    {		
        public int _pcompanyid {get;set;}
        public int _userid {get;set;}
        public string _username {get;set;}
        public string _createdate {get;set;}
        public string _modifieddate {get;set;}
        public string _comcode {get;set;}
        public string _companyname {get;set;}
        public string _companyshortname {get;set;}
        public string _companyenname {get;set;}
        public string _address {get;set;}
        public string _phone {get;set;}
        public string _fax {get;set;}
        public string _weburl {get;set;}
        public string _taxno {get;set;}
        public string _status {get;set;}
        public string _accno {get;set;}
        public string _openaccplace {get;set;}
        public string _businessno {get;set;}
        public string _issuedatebegin {get;set;}
        public string _issuedateend {get;set;}
        public string _issueplace {get;set;}
        public string _businesssector {get;set;}
        public string _capital {get;set;}
        public string _totalcapital {get;set;}
        public string _listedfloor {get;set;}
        public string _symbol {get;set;}
        public int _parentcompanyid { get; set; }
        /// <summary>
        /// A decimal, so fractional values are stored exactly in base ten rather than rounded as
        /// binary floating point.
        /// </summary>
        public decimal _ratio {get;set;}
        public string _parentcompanyname { get; set; }
        public string _legalrepresentative {get;set;}
        public string _representative {get;set;}
        public string _capitalowners { get; set; }
        public string _fullnameofpersonids {get;set;}
        public string _addressofpersonids { get; set; }
        public string _phoneofpersonids {get;set;}
        public string _note { get; set; }

        //parentsymbol, parentmarket, parenttaxcode
        public string _parentsymbol { get; set; }
        public string _parentmarket { get; set; }
        public string _parenttaxcode { get; set; }      
        public clsCompanyProfile()
        {

        }
    }
    #endregion

 
}
