/*
 * Entity and view model for a project profile. Data Annotations check form input such as names,
 * addresses and headcounts. Entity Framework maps the stored columns. SelectListItem lists carry
 * dropdown choices for regions, districts, wards, sectors and subsectors, and CompanyTIN ties the
 * project to a company.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Models
{
    public class ProjectProfileExternal
    {
        /// <summary>
        /// The database assigns ProjectID on insert, so a new instance holds zero until it is
        /// saved.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ProjectID { get; set; }
        
        public string ProjectCode { get; set; }

        /// <summary>
        /// Required rejects a null or empty name, and the pattern then limits it to letters,
        /// digits, spaces and a set of punctuation.
        /// </summary>
        [Required]
        [RegularExpression(@"^[a-zA-Z0-9 &'\(\)-\/_.,]+$", ErrorMessage = "Please enter a valid project name")]
        public string ProjectName { get; set; }

        public string CompanyTIN { get; set; }

        [RegularExpression(@"^[a-zA-Z0-9 &'\(\)-\/_.,]+$", ErrorMessage = "Please enter a valid activity description")]
        [Required]
        public string MainActivity { get; set; }


        /// <summary>
        /// The value is stored as text, but Range checks it as a number of at least 0, so "40"
        /// passes and "-3" fails.
        /// </summary>
        [Required(ErrorMessage = "Production capacity is required.")]
        [Range(0, double.MaxValue, ErrorMessage = "Production capacity must be a decimal value.")]
        public string ProductionCapacity { get; set; }

        [StringLength(255)]
        public string CompanyName { get; set; }

        [DataType(DataType.EmailAddress, ErrorMessage = "Invalid email address")]
        [Required]
        public string ContactEmail { get; set; }

        public string StepName { get; set; }

        public string ServiceName { get; set; }

        public string LandMarkType { get; set; }

        /// <summary>
        /// Both checks must pass: letters, digits, hyphen and slash only, and at most 10
        /// characters. "12/A" is accepted, and an 11-character value is not. A missing value passes
        /// because the field is not required.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z0-9-\/]+$", ErrorMessage = "Invalid plot number")]
        [StringLength(10, ErrorMessage = "Plot number too long (10)")]
        public string PlotNumber { get; set; }

        [RegularExpression(@"^[a-zA-Z0-9-\/]+$", ErrorMessage = "Invalid house number")]
        [StringLength(10, ErrorMessage = "House number too long (10)")]
        public string HouseNo { get; set; }

        [RegularExpression(@"^[a-zA-Z0-9-'\(\)&._\/ ]+$", ErrorMessage = "Invalid area description")]
        [StringLength(20, ErrorMessage = "Area description too long (20)")]
        public string Area { get; set; }

        [RegularExpression(@"^[a-zA-Z0-9-'\(\)&._\/ ]+$", ErrorMessage = "Invalid area description")]
        [StringLength(20, ErrorMessage = "Land mark too long (20)")]
        public string LandMarkDescription { get; set; }

        public string Ward { get; set; }

        public string Street { get; set; }

        [Required]
        public string Sector { get; set; }

        [Required]
        public string SubSector { get; set; }

        public string UnitMeasure { get; set; }

        public string TypeofOwnership { get; set; }

        /// <summary>
        /// RegularExpression tests the number's text form, so only whole numbers of zero or more
        /// pass. Required rejects the null that the nullable type would otherwise allow. The three
        /// headcount fields below follow the same rules.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter a number")]
        public long? MenForeign { get; set; }

        [Required]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter a number")]
        public long? WomenForeign { get; set; }

        [Required]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter a number")]
        public long? MenLocal { get; set; }

        [Required]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter a number")]
        public long? WomenLocal { get; set; }

        [Required]
        public string Telephone { get; set; }

        /// <summary>
        /// Only digits are accepted, so "1234" passes, and a value containing letters or spaces
        /// fails.
        /// </summary>
        [Required]
        [RegularExpression(@"^[0-9]+$", ErrorMessage = "Please enter a valid postal address")]
        public string PostalAddress { get; set; }

        [RegularExpression(@"^[a-zA-Z0-9-\/]+$", ErrorMessage = "Invalid block number")]
        [StringLength(10, ErrorMessage = "Block number too long (10)")]
        public string BlockPlotNumber { get; set; }

        [StringLength(255)]
        [DataType(DataType.PhoneNumber)]
        public string ContactMobile { get; set; }

        [StringLength(255)]
        public string CompanyType { get; set; }

        [StringLength(255)]
        [Required]
        public string Region { get; set; }

        [StringLength(255)]
        [Required]
        public string District { get; set; }

        public string AddedBy { get; set; }

        public string TICCertificateNo { get; set; }

        public string OriginalCOI { get; set; }

        public string IssuedDate { get; set; }

        /// <summary>
        /// Allows only letters, hyphen, apostrophe and space, so a name containing digits fails.
        /// </summary>
        [RegularExpression(@"^[a-zA-Z-' ]+$", ErrorMessage = "Please enter person name")]
        public string ContactPerson { get; set; }

        public string Title { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public string AreaType { get; set; }

        public string ApprovalStatus { get; set; }

        /// <summary>
        /// datetime2 can store DateTime.MinValue, which is what these non-nullable dates hold when
        /// never set. The older SQL datetime type cannot store that value.
        /// </summary>
        [Column(TypeName = "datetime2")]
        public DateTime PaymentDate { get; set; }

        public string EvaluationStatus { get; set; }

        [Column(TypeName = "datetime2")]
        public DateTime LastUpdateDate { get; set; }

        [Column(TypeName = "datetime2")]
        public DateTime CreatedDate { get; set; }

        public string UpdatedBy { get; set; }

        /// <summary>
        /// Option lists for view dropdowns, kept apart from the Region, District, Ward, Sector and
        /// SubSector strings that hold the selection.
        /// </summary>
        public IEnumerable<SelectListItem> ListofDistricts { get; set; }

        public IEnumerable<SelectListItem> ListofRegions { get; set; }

        public IEnumerable<SelectListItem> ListofWards { get; set; }

        public IEnumerable<SelectListItem> ListofSectors { get; set; }

        public IEnumerable<SelectListItem> ListofSubectors { get; set; }

        /// <summary>
        /// NotMapped stops Entity Framework from storing or loading this link, so the company
        /// profile is present only when code sets it.
        /// </summary>
        [ForeignKey("CompanyTIN")]
        [NotMapped]
        public virtual CompanyProfileExternal CompanyProfilesExternal { get; set; }
    }
}
