/*
 * Entity for one step of a company's application. It holds the project code, application type,
 * step number, created and updated dates, and submitted and evaluation statuses.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace LANVIRIA.Models
{
    public class StepsManagement
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int StepID { get; set; }

        [Required]
        public String CompanyName { get; set; }

        public String CompanyTIN { get; set; }

        [StringLength(255)]
        public String ProjectCode { get; set; }

        [DataType(DataType.EmailAddress)]
        public String CompanyEmail { get; set; }

        public String ApplicationType { get; set; }

        public String StepNo { get; set; }

        public DateTime CreatedDate { get; set; }

        public DateTime UpdatedDate { get; set; }

        public string SubmittedStatus { get; set; }

        public string EvaluationStatus { get; set; }

        /// <summary>
        /// CompanyTIN links the step to a company profile, and CompanyEmail below links it to an
        /// investor profile.
        /// </summary>
        [ForeignKey("CompanyTIN")]
        public virtual CompanyProfileExternal CompanyProfileExternal { get; set; }

        [ForeignKey("CompanyEmail")]
        public virtual InvestorProfileExternal InvestorProfileExternals { get; set; }

    }
}
