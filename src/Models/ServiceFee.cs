/*
 * Entity for a billable service mapped to the table tblService, with its status, fee, currency and
 * GFS code.
 */
namespace LANVIRIA.Models

{
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.Spatial;
    [Table("tblService")]
    public class ServiceFee
    {
        /// <summary>
        /// No DatabaseGenerated option is given, so Entity Framework's convention treats a long key
        /// as an identity column.
        /// </summary>
        [Key]
        public long ServiID { get; set; }

        public string ServiceName { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// Nullable, so a service can be stored with no fee.
        /// </summary>
        public decimal? Fee { get; set; }
        public string GFSCode { get; set; }
        public string Currency { get; set; }
        
    }
}
