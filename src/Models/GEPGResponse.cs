/*
 * Classes that shape a GePG bill control-number message. gepgCtrlno holds the bill header as
 * strings, with a nested list of bill items and a systemInfo block of service-provider codes, and
 * mymodel wraps it as a single property. GepgControlNumber is a flatter form with numeric item
 * fields and untyped lists.
 */
using System.Collections.Generic;
using System.Collections;

namespace LANVIRIA.Models
{
    public class GepgControlNumber
    {
        /// <summary>
        /// Non-generic IList, so its entries come back as object and need a cast.
        /// </summary>
        public IList gepgCtrlno { get; set; }
        public IList BillItems { get; set; }
        public string[] BillItem { get; set; }
        public long BillItemRef { get; set; }
        public long BillItemAmt { get; set; }
        public string GfsCode { get; set; }
        public long BillItemEqvAmt { get; set; }
    }
    public class mymodel

    {
        public gepgCtrlno gepgCtrlno { get; set; }
    }
    public class gepgCtrlno
    {
        /// <summary>
        /// Every amount and date here is a string, so each must be parsed before arithmetic or
        /// comparison.
        /// </summary>
        public string BillId { get; set; }
        public string BillAmt { get; set; }
        public string BillEqvAmt { get; set; }
        public string BillExprDt { get; set; }
        public string PyrId { get; set; }
        public string PyrName { get; set; }
        public string BillGenDt { get; set; }
        public string PyrCellNum { get; set; }
        public string Ccy { get; set; }
        public string BillDesc { get; set; }
        public BillItems BillItems { get; set; }
        public systemInfo systemInfo { get; set; }
    }
    
    
    
    public class BillItems
    {
        /// <summary>
        /// The items sit one level below gepgCtrlno.BillItems, inside this list.
        /// </summary>
        public List<BillItem> BillItem { get; set; }
    }
    public class BillItem
    {
        public string BillItemRef { get; set; }
        public string BillItemAmt { get; set; }
        public string GfsCode { get; set; }
        public string BillItemEqvAmt { get; set; }
    }
     public class systemInfo
    {
        public string SpSysId { get; set; }
        public string SpCode { get; set; }
        public string SubSpCode { get; set; }
    }
    /// <summary>
    /// Has no members.
    /// </summary>
    public class GetBillViewModel
    {
      
    }
}
