/*
 * Ward entity within a district. Its required DistrictCode links it to the District record, and
 * the database assigns WardID on insert.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace LANVIRIA.Models
{
    public class Ward
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long WardID { get; set; }

        [Required]
        public string DistrictCode { get; set; }

        [Required]
        public string WardName { get; set; }

        public string DistrictName { get; set; }

        [ForeignKey("DistrictCode")]
        public virtual District Districts { get; set; }
    }
}
