/*
 * Carries the login email and password with validation rules: each is required, empty or
 * whitespace-only input fails, and lengths are capped at 40 and 20 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace LANVIRIA.Models
{
    public class LoginViewModel
    {
        [Required(ErrorMessage = "Enter Company Email", AllowEmptyStrings = false)]
        [DataType(DataType.EmailAddress)]
        [StringLength(40)]
        public string CompanyEmail { get; set; }
        [Required(ErrorMessage = "Enter Password", AllowEmptyStrings = false)]
        [DataType(DataType.Password)]
        [StringLength(20)]
        public string Password { get; set; }
    }
}
