/*
 * Entity and registration form model for an investor account keyed by CompanyEmail. It holds name,
 * identity document, nationality, mobile, password and status fields, all checked by data
 * annotations. ConfirmPassword is NotMapped, so it exists only for the form; nothing in this class
 * compares it to LoginPassword.
 */
namespace LANVIRIA.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Web.Mvc;

    public class InvestorProfileExternal
    {

        [Key]
        [DataType(DataType.EmailAddress)]
        [MaxLength(40)]
        [RegularExpression("[a-z0-9._%+-]+@[a-z0-9.-]+\\.[a-z]{2,4}", ErrorMessage = "Please enter correct email")]
        public string CompanyEmail { get; set; }

        [RegularExpression(@"^[a-zA-Z0-9- ]+$", ErrorMessage = "Please enter valid inpute")]
        public string NIDAOrPassport { get; set; }
        public string Nationality { get; set; }
        [MaxLength(40)]
        [RegularExpression("[a-z0-9._%+-]+@[a-z0-9.-]+\\.[a-z]{2,4}", ErrorMessage = "Please enter correct email")]

        [DataType(DataType.EmailAddress)]
        public string AlternativeEmail { get; set; }

        /// <summary>
        /// The identity column fills InvestorID, but it is not the key.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int InvestorID { get; set; }
        public string CompanyTIN { get; set; }

        /// <summary>
        /// Between 2 and 15 letters, spaces, hyphens or apostrophes; "Jo" passes, while "J" and
        /// names with digits fail.
        /// </summary>
        [Required]
        [StringLength(15, MinimumLength = 2)]
        [RegularExpression(@"^[a-zA-Z-' ]+$", ErrorMessage = "Please enter first name")]
        public string FirstName { get; set; }

        /// <summary>
        /// Optional: an empty value skips both the length and pattern checks.
        /// </summary>
        [StringLength(15, MinimumLength = 2)]
        [RegularExpression(@"^[a-zA-Z-' ]+$", ErrorMessage = "Please enter middle name")]
        public string MiddleName { get; set; }

        [Required]
        [StringLength(15, MinimumLength = 2)]
        [RegularExpression(@"^[a-zA-Z-' ]+$", ErrorMessage = "Please enter  last name")]
        public string LastName { get; set; }

        public string CompanyName { get; set; }
        [Required]
        public string LoginPassword { get; set; }

        [NotMapped]
        public string ConfirmPassword { get; set; }

         /// <summary>
         /// Must be exactly 10 characters; these attributes do not require digits, so any
         /// 10-character text passes the length rule.
         /// </summary>
         [DataType(DataType.PhoneNumber)]
        [Required]
        [StringLength(10, MinimumLength = 10)]
        public string Mobile { get; set; }

        public string Position { get; set; }

        public bool Status { get; set; }

        public string VerificationStatus { get; set; }

        [Column(TypeName = "datetime2")] public DateTime CreatedDate { get; set; }

        [Column(TypeName = "datetime2")] public DateTime UpdatedDate { get; set; }
        #region other initialisations
        public IEnumerable<SelectListItem> ListofCountries { get; set; }
        #endregion
    }
}
