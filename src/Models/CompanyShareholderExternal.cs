/*
 * Entity and form model for one shareholder of a company, tied to the company profile by
 * CompanyTIN. First name, last name, country and share percent are required, and the percent is
 * range-checked.
 */
namespace LANVIRIA.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web.Mvc;

    public class CompanyShareholderExternal
    {
        /// <summary>
        /// Identity key, so a company can have many shareholder rows that share one TIN.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)] [Key]
        public int ShareholderID { get; set; }

        [Required] public string CompanyTIN { get; set; }

        [StringLength(255)]
        [Required]
        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        [Required]
        public string LastName { get; set; }

        public string ShareStatus { get; set; }

        [Required]
        public string Country { get; set; }
        public string CategoryofShares { get; set; }
        public string TypeofShare { get; set; }

        #region other initialisations

        /// <summary>
        /// Choices for the country drop-down.
        /// </summary>
        public IEnumerable<SelectListItem> ListofCountries { get; set; }
        #endregion  
        /// <summary>
        /// The lower bound is double.Epsilon, so 0 fails while any positive value up to 100 passes;
        /// 0.5 and 100 pass, 100.1 fails.
        /// </summary>
        [Required]
        [Range(double.Epsilon, 100d, ErrorMessage = "Wrong Value")]
        public float SharePercent { get; set; }

        public string NIDAorPassport { get; set; }

        public string AddedBy { get; set; }
        public string UpdatedBy { get; set; }

        [Column(TypeName = "datetime2")] public DateTime CreatedDate { get; set; }

        [Column(TypeName = "datetime2")] public DateTime UpdatedDate { get; set; }
        [ForeignKey("CompanyTIN")]

        public virtual CompanyProfileExternal CompanyProfiles { get; set; }
    }
}
