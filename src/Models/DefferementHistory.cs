/*
 * Entity logging one deferment of a project application. It keeps the project code and ID, the
 * application ID, two message fields, the approval and creation dates, and who created, added and
 * updated it.
 */
namespace LANVIRIA.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    public class DefferementHistory
    {

        /// <summary>
        /// The identity column fills this key on insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int DefferedD { get; set; }

        [Required]
        public string ProjectCode { get; set; }

        [Required]
        public long ProjectID { get; set; }

        public string DIFMsg { get; set; }

        public string InvestorMsg { get; set; }

        public string AddedBy { get; set; }

        public string UpdatedBy { get; set; }
        public string CompanyName { get; set; }

        public string ProjectName { get; set; }

        public string ServiceName { get; set; }

        public long ApplicationID { get; set; }
        public string CreatedBy { get; set; }

        [Column(TypeName = "datetime2")] public DateTime ApprovedDate { get; set; }

        #region Auditing
        [Column(TypeName = "datetime2")] public DateTime CreatedDate { get; set; }
        #endregion
        /// <summary>
        /// Marked NotMapped, so Entity Framework ignores this property and its ForeignKey; it stays
        /// null unless code sets it.
        /// </summary>
        [ForeignKey("ProjectCode")]
        [NotMapped]
        public virtual ProjectProfileExternal ProjectProfilesExternals { get; set; }



    }
}
