/*
 * Entity and form model for a project's financing: fixed asset, working capital, local and foreign
 * equity and loans, and their totals, each with a parallel M-prefixed figure. Range checks keep
 * every money figure at zero or above. The record has its own identity key and also holds
 * ProjectID, CompanyTIN and ProjectCode. It carries select lists for the foreign equity and loan
 * source drop-downs. Both navigation properties are NotMapped, so Entity Framework loads neither
 * and neither adds a join.
 */
namespace LANVIRIA.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web.Mvc;

    public class FinancingProfileExternal
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int FinancingID { get; set; }

        public long ProjectID { get; set; }

        [Required]
        public string CompanyTIN { get; set; }

        public string ProjectCode { get; set; }
        public string StepName { get; set; }

        public string AddedBy { get; set; }

        public string SourceCountryLoan { get; set; }

        public string SourceCountryEquity { get; set; }
        public string TypeofApp { get; set; }

        #region otherinitialisations
        public IEnumerable<SelectListItem> ListofForeignEquity { get; set; }
        public IEnumerable<SelectListItem> ListofForeignLoan { get; set; }
        #endregion
        /// <summary>
        /// A long bound on a double: values from 0 up to about 9.22e18 pass, and any negative value
        /// fails.
        /// </summary>
        [Required]
        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double FixedAsset { get; set; }
        
        /// <summary>
        /// Only this figure uses double.MaxValue as its upper bound.
        /// </summary>
        [Required]
        [Range(0, double.MaxValue, ErrorMessage = "Invalid")]
        public double WorkingCapital { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double TotalDDI { get; set; }

        /// <summary>
        /// The regular expression runs on the number's string form in the current culture, so only
        /// digits and dots pass; a negative value, an exponent form such as "1E+20", or a comma
        /// decimal separator fails.
        /// </summary>
        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        [RegularExpression(@"^[0-9.]+$", ErrorMessage = "Please enter valid  input")]
        public double LocalEquity { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        [RegularExpression(@"^[0-9.]+$", ErrorMessage = "Please enter valid  input")]
        public double LocalLoan { get; set; }

        public string UpdatedBy { get; set; }

        [Column(TypeName = "datetime2")] public DateTime CreatedDate { get; set; }

        [Column(TypeName = "datetime2")] public DateTime UpdatedDate { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        [RegularExpression(@"^[0-9.]+$", ErrorMessage = "Please enter valid  input")]
        public double ForeignEquity { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        [RegularExpression(@"^[0-9.]+$", ErrorMessage = "Please enter valid  input")]
        public double ForeignLoan { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MTotalFDI { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double TotalForeign { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double TotalLocal { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double TotalCapital { get; set; }

        [Required]
        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MFixedAsset { get; set; }
        
        [Required]
        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MWorkingCapital { get; set; }

        /// <summary>
        /// Jobs has no range check, so a negative count passes validation.
        /// </summary>
        public long Jobs { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MInvestmentBreakDown { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double TotalFDI { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MTotalDDI { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MLocalEquity { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MLocalLoan { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MForeignEquity { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MForeignLoan { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MTotalForeign { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MTotalLocal { get; set; }

        [Range(0, long.MaxValue, ErrorMessage = "Invalid")]
        public double MTotalCapital { get; set; }

        /// <summary>
        /// NotMapped, so the ForeignKey on CompanyTIN has no effect and the property stays null
        /// unless code sets it; ProjectProfiles below works the same way.
        /// </summary>
        [ForeignKey("CompanyTIN")]
        [NotMapped]
        public virtual CompanyProfileExternal CompanyProfile { get; set; }
        [ForeignKey("ProjectCode")]
        [NotMapped]
        public virtual ProjectProfileExternal ProjectProfiles { get; set; }
    }
}
