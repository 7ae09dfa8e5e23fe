using LANVIRIA.Models;
using System.Web;

namespace LANVIRIA.Repositories
{
    public class ShareholderRepository
    {
        /// <summary>
        /// Shareholder country list uses GetCountriesByName, where Tanzania comes first and every
        /// value is the country name.
        /// </summary>
        public CompanyShareholderExternal CreateShareholder()
        {
            Countries IncCountry = new Countries();
            CompanyShareholderExternal Shareholder = new CompanyShareholderExternal
            {
               
                ListofCountries = IncCountry.GetCountriesByName()
            };
            return Shareholder;
        }
    }
}
