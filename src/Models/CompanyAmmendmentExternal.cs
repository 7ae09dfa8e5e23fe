/*
 * Entity for an amendment request as the external workflow handles it: company and project keys,
 * the requested change flags, assignment and review comments, the approval outcome and the date of
 * each stage. Only AmendmentID is generated by the database. CompanyTIN is required, and
 * CompanyName must contain only letters, digits, spaces and the characters - ' ( ) & . _.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Models
{
    public class CompanyAmmendmentExternal
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int AmendmentID { get; set; }
        [Required]
        public string CompanyTIN { get; set; }       
        //Workflow Assignment
        public string AssignedStatus { get; set; }
        /// <summary>
        /// Like every date in this entity it is non-nullable, so it reads DateTime.MinValue until
        /// it is set; the datetime2 column type can store that value.
        /// </summary>
        [Column(TypeName = "datetime2")]
        public DateTime AssignedDate { get; set; }
        public string AssignedTo { get; set; }
        //workflow Fields
        public string PVVCommentOfficer { get; set; }
        public string DIFEXDComment { get; set; }
        public string EXDCommentDIF { get; set; }
        public string PVVCommentDIF { get; set; }
        public string PVVCommentEXD { get; set; }

        [Column(TypeName = "datetime2")]
        public DateTime PVVReportingDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime PaymentDate { get; set; }

        public string DefferedReason { get; set; }   

        //ProjectInformation

        public string ProjectCode { set; get; }

        public string ProjectName { set; get; }

        /// <summary>
        /// Key of the project, named by the ForeignKey attribute on the ProjectProfilesExternal
        /// navigation below.
        /// </summary>
        public long ProjectID { get; set; }

        //Amendment Boll
        public bool ChangeofCompanyName { get; set; }
        public bool ChangeofMajorityShare { get; set; }
        public bool ChangeOfAddress { get; set; }
        public bool ChangeOfLocation { get; set; }
        public bool ChangeofShareholders { get; set; }
        public bool ChangeofImplementationPeriod { get; set; }
        public bool LostCertificate { get; set; }
        public bool CancellingProject { get; set; }
        public bool ReIssueCertificate { get; set; }
        //----approval
        public string ApprovalStatus { get; set; }
        public string Reason { get; set; }
        //Company Properties
        [RegularExpression(@"^[a-zA-Z0-9-'()&._ ]+$", ErrorMessage = "Please enter proper name")]
        public string CompanyName { get; set; }
        public string ApprovedBy { get; set; }
        public string UpdatedBy { get; set; }
        public string CertificateNo { get; set; }
        public string LoadgeBy { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime UpdatedDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime ApprovedDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime CreatedDate { get; set; }
        [Column(TypeName = "datetime2")]
        public DateTime IssuedDate { get; set; }
        /// <summary>
        /// Both navigations are marked NotMapped, so Entity Framework neither loads nor saves them
        /// through these properties; they hold values only when code assigns them. Their ForeignKey
        /// attributes name CompanyTIN and ProjectID as the keys.
        /// </summary>
        [ForeignKey("CompanyTIN")]
        [NotMapped]
        public virtual CompanyProfileExternal CompanyProfileExternal { get; set; }
        [ForeignKey("ProjectID")]
        [NotMapped]
        public virtual ProjectProfileExternal ProjectProfilesExternal { get; set; }

    }

}
