/*
 * Entity recording one amendment request for a company's project: which changes are requested,
 * where the request stands in processing and approval, and the date of each stage. CompanyTIN and
 * ProjectID are required, and AmendmentID is assigned by the database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LANVIRIA.Models
{
    public class CompanyAmmendment
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int AmendmentID { get; set; }
        [Required]
        public string CompanyTIN { get; set; }

        [Required]
        public long ProjectID { get; set; }

        /// <summary>
        /// Each flag marks one kind of requested change, and nothing here stops several being set
        /// on the same request.
        /// </summary>
        public bool ChangeofCompanyName { get; set; }
        public string ProjectName { set; get; }
        public string ProjectCode { set; get; }
        
        public bool ChangeofMajorityShare { get; set; }
        public bool ChangeOfAddress { get; set; }
        public bool ChangeOfLocation { get; set; }
        public bool ChangeofShareholders { get; set; }
        public bool ChangeofImplementationPeriod { get; set; }
        public bool LostCertificate { get; set; }
        public bool CancellingProject { get; set; }
        public bool ReIssueCertificate { get; set; }
        public string ProcessingStatus { get; set; }      
        public string CurrentlyWith { get; set; }
        public string ApprovalStatus { get; set; }
        public string CompanyName { get; set; }
        public string ApprovedBy { get; set; }
        public string UpdatedBy { get; set; }
        /// <summary>
        /// Free-text remarks are stored separately for each stage, with one field each for Officer,
        /// DIF and EXD.
        /// </summary>
        public string CommentOfficer { get; set; }
        public string CommentDIF { get; set; }
        public string CommentEXD { get; set; }
        public string LoadgeBy { get; set; }
        /// <summary>
        /// The dates are non-nullable, so an unset date holds DateTime.MinValue (year 1). The
        /// datetime2 column type can store that value, where the older SQL datetime type would
        /// reject it.
        /// </summary>
        [Column(TypeName = "datetime2")]
        public DateTime UpdatedDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime PaymentDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime ApprovedDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime CreatedDate { get; set; }
        public string CertificateNo { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime IssuedDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime EvaluationDate { get; set; }

    }
}
