/*
 * Entity Framework entity for one service application, holding the fee amount, currency, billing
 * dates, control number and payment fields. It links to a company profile through CompanyTIN and
 * to an investor profile through CompanyEmail. The declaration flag is [NotMapped], so it lives
 * only in memory and is never stored.
 */
namespace LANVIRIA.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web.Mvc;
    public  class ApplicationManager
    {
        /// <summary>
        /// The database identity column fills ApplicationID on insert, so new rows need no value
        /// here.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ApplicationID { get; set; }
        public string CompanyName { get; set; }
        /// <summary>
        /// Not stored: any value set is gone once the entity is reloaded from the database.
        /// </summary>
        [NotMapped]
        public bool declaration { get; set; }
        public string ProjectName { get; set; }
        public string Comments{ get; set; }
        public string CompanyTIN { get; set; }
        public string ProjectCode { get; set; }
        public string EvaluationStatus { get; set; }
        public string MobileNo { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Nullable, so an application row can be saved with no invoice attached.
        /// </summary>
        public long? InvoiceID { get; set; }
        public string Station { get; set; }
        public string Currency { get; set; }
        [Column(TypeName = "datetime2")] public DateTime StartDate { get; set; }
        [Column(TypeName = "datetime2")] public DateTime CreatedDate { get; set; }
        [Column(TypeName = "datetime2")] public DateTime Expiredate { get; set; }

        public decimal Amount { get; set; }
        public string ControlNo { get; set; }

        [Column(TypeName = "datetime2")] public DateTime? UpdatedDate { get; set; }
        public string PaymentStatus  { get; set; }
        public string CompanyEmail { get; set; }
        public string ReceiptNo { get; set; }
        [Column(TypeName = "datetime2")] public DateTime? PayedDate { get; set; }
        public string GePGComment { get; set; }
        public string CertificateNo { get; set; }
        public string ServiceName { get; set; }

        /// <summary>
        /// Both links reuse plain columns of this entity: CompanyTIN matches the key of
        /// CompanyProfileExternal, and CompanyEmail matches the key of InvestorProfileExternal.
        /// </summary>
        [ForeignKey("CompanyTIN")]public virtual CompanyProfileExternal CompanyProfileExternal { get; set; }
        [ForeignKey("CompanyEmail")]public virtual InvestorProfileExternal InvestorProfileExternals { get; set; }
    }

    
}
