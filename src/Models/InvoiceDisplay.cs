/*
 * View model for one invoice row. Every value type is nullable, so an amount, a date or the
 * payment flag can be absent. PaymentStatus here is a nullable bool, while ApplicationManager
 * stores it as a string.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LANVIRIA.Models
{
    public class InvoiceDisplay
    {
        public long? InvoiceID { get; set; }
        public string SubServiceName { get; set; }

        public decimal? Amount { get; set; }

        public string Currency { get; set; }

        public DateTime? StartDate { get; set; }

        public DateTime? Expiredate { get; set; }

       public string BillItemRefNo { get; set; }
       public string ControlNo { get; set; }

       public bool? PaymentStatus { get; set; }
        public string ApplicationCode { get; set; }
    }
}
