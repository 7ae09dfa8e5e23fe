/*
 * Entity recording one shareholder's stake in a project. It repeats the shareholder's name,
 * country, share type and percent next to company, location and sector fields, so each row reads
 * on its own. It also keeps registration and approval dates plus audit fields, and links to the
 * project by ProjectID.
 */
namespace LANVIRIA.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    public class CountryInvestment
    {
       
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long CountryInvestmentID { get; set; }

        /// <summary>
        /// Plain int with no foreign key declared, so nothing here ties it to a
        /// CompanyShareholderExternal row.
        /// </summary>
        public int ShareholderID { get; set; }

        [Required]
        public string CompanyTIN { get; set; }

        [Required]
        public long ProjectID { get; set; }

        public string CategoryofShares { get; set; }

        [StringLength(255)]
        [Required]
        public string FirstName { get; set; }

        public string CompanyName { get; set; }

        public string ShareStatus { get; set; }

        [Required]
        public string LastName { get; set; }

        [Required]
        public string Country { get; set; }
        public string TypeofShare { get; set; }

        public string Region { get; set; }

        public string District { get; set; }

        public string ProjectName { get; set; }
        public string MajorityShare { get; set; }

        [Required]
        public double SharePercent { get; set; }

        /// <summary>
        /// The type is nullable but the field is Required, so a missing value fails validation
        /// instead of being saved as null; ShareJob works the same way.
        /// </summary>
        [Required]
        public double? ShareCapital { get; set; }

        [Required]
        public double? ShareJob { get; set; }

        public string NIDAorPassport { get; set; }

        public string ReportingStatus { get; set; }

        public string Sector { get; set; }

        public string SubSector { get; set; }

        #region otherinitialisation
        [Column(TypeName = "datetime2")]
        public DateTime RegisteredDate { get; set; }

        [Column(TypeName = "datetime2")]
        public DateTime ApprovedDate { get; set; }

        public string Activity { get; set; }

        #endregion
        #region auditial
        public string AddedBy { get; set; }
        public string UpdatedBy { get; set; }

        public string ApprovedBy { get; set; }
        [Column(TypeName = "datetime2")] public DateTime CreatedDate { get; set; }
        [Column(TypeName = "datetime2")] public DateTime UpdatedDate { get; set; }
        #endregion
        /// <summary>
        /// ProjectID holds the key of the related ProjectProfileExternal row.
        /// </summary>
        [ForeignKey("ProjectID")]
        public virtual ProjectProfileExternal ProjectProfiles { get; set; }


    }
}
