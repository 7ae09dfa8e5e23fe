/*
 * Holds one sector row: an identity key that the database assigns on insert, and a name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LANVIRIA.Models
{
    public class Sector
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int SectorID { get; set; }

        public string SectorName { get; set; }
    }
}
