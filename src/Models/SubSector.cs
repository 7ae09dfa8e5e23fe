/*
 * Holds one sub-sector row: an identity key that the database assigns, its name, and a sector
 * stored as name text rather than as a SectorID key.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace LANVIRIA.Models
{
    public class SubSector
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int SubSectorID { get; set; }

        public string SubSectorName { get; set; }

        public string SectorName { get; set; }
    }
}
