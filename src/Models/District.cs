/*
 * Entity for a district within a region, keyed by DistrictCode and joined to Region through
 * RegionCode.
 */
namespace LANVIRIA.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    public class District
    {
        /// <summary>
        /// The identity column fills DistrictID, but it is not the key; lookups and joins go
        /// through DistrictCode.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long DistrictID { get; set; }

        [Required]
        public string RegionCode { get; set; }

        [Required]
        public string DistrictName { get; set; }

        [Key]
        public string DistrictCode { get; set; }
        public string RegionName { get; set; }

        [ForeignKey("RegionCode")]
        public virtual Region Regions { get; set; }
    }
}
