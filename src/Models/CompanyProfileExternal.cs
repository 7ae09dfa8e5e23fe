/*
 * Entity and form model for a company profile keyed by its TIN, holding name, contact, address,
 * location and status fields. Data annotations set the input rules that MVC validation checks
 * before a profile is saved. Three select-list properties carry district, region and ward choices
 * for drop-downs. The profile links to an investor profile through the CompanyTIN value.
 */
namespace LANVIRIA.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web.Mvc;

    public class CompanyProfileExternal
    {

        /// <summary>
        /// The database identity fills CompanyID, but the key is CompanyTIN, so rows are told apart
        /// by TIN and not by this number.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int CompanyID { get; set; }

        /// <summary>
        /// The required string key is what other entities, such as applications, shareholders and
        /// financing rows, use to point to this company.
        /// </summary>
        [Required, Key] public string CompanyTIN { get; set; }

        /// <summary>
        /// Up to 50 characters drawn only from letters, digits, space and - ' ( ) &amp; . _, so
        /// "A&amp;B Co." passes and "A,B Ltd" fails.
        /// </summary>
        [StringLength(50)]
        [Required]
        [RegularExpression(@"^[a-zA-Z0-9-'()&._ ]+$", ErrorMessage = "Please enter valid  name")]
        public string CompanyName { get; set; }

        [DataType(DataType.EmailAddress)] [Required]
        public string CompanyEmail { get; set; }

        public string StepName { get; set; }
        public string LandMarkType { get; set; }
        public string PlotNumber { get; set; }
        public string HouseNo { get; set; }
        public string Area { get; set; }
        public string LandMarkDescription { get; set; }
        public string Street { get; set; }

        public string Ward { get; set; }
        public string ReportingStatus { get; set; }

        [DefaultValue(false)] public bool StrategicInvestor { get; set; }

        /// <summary>
        /// Digits only, so a leading plus sign, spaces or dashes fail.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter valid  name")]
        public string Telephone { get; set; }

        public string Category { get; set; }

        /// <summary>
        /// Digits only, as with Telephone; for example "1234" passes.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter valid  input")]
        public string PostalAddress { get; set; }

        /// <summary>
        /// Same character set as CompanyName plus forward slash and backslash, up to 255
        /// characters, so "Plot 12/4" passes.
        /// </summary>
        [StringLength(255)]
        [RegularExpression(@"^[a-zA-Z0-9-'()&._\\/ ]+$", ErrorMessage = "Please enter valid  name")]
        public string BlockPlotNumber { get; set; }

        [StringLength(255)] public string PhysicalAddress { get; set; }
        [StringLength(255)] public string CompanyCode { get; set; }
        /// <summary>
        /// Latitude and longitude are single-precision floats, which hold about seven significant
        /// digits.
        /// </summary>
        public float Latitude { get; set; }
        public float longitude { get; set; }

        [DataType(DataType.PhoneNumber)] public string CompanyMobile { get; set; }

        [StringLength(255)] public string CompanyType { get; set; }

        [StringLength(255)] [Required] public string Region { get; set; }

        [StringLength(255)] [Required] public string District { get; set; }
        #region other initialisations

        public IEnumerable<SelectListItem> ListofDistricts { get; set; }
        public IEnumerable<SelectListItem> ListofRegions { get; set; }
        public IEnumerable<SelectListItem> ListofWards { get; set; }
        #endregion
        public string AddedBy { get; set; }

        [StringLength(255)] public string OperatingStatus { get; set; }

        /// <summary>
        /// Optional, because RegularExpression passes null or empty input; a value that is given
        /// must be digits only.
        /// </summary>
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter valid  name")]
        public string IncorpCertNo { get; set; }

        public string AreaType { get; set; }
        public string CleaningStatus { get; set; }

        /// <summary>
        /// Nullable, so a company can be stored with no incorporation date, unlike LastLoginDate
        /// and CreatedDate.
        /// </summary>
        [Column(TypeName = "datetime2")] public DateTime? IncorpCertDate { get; set; }

        [Column(TypeName = "datetime2")] public DateTime LastLoginDate { get; set; }

        [Column(TypeName = "datetime2")] public DateTime CreatedDate { get; set; }

        public string UpdatedBy { get; set; }
        /// <summary>
        /// The navigation is resolved through this profile's own CompanyTIN value.
        /// </summary>
        [ForeignKey("CompanyTIN")]

        public virtual InvestorProfileExternal InvestorProfileExternal { get; set; }



    }
}
