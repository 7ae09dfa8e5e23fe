/*
 * Entity for one entry in a country list, with an identity key, a display name and a separately
 * stored value.
 */
namespace LANVIRIA.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    public class Country
    {
        
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int CountryID { get; set; }

        public string CountryName { get; set; }

        public string CountryValue { get; set; }
    }
}
