/*
 * Builds a financing profile whose foreign equity and foreign loan dropdowns each get a separate
 * GetCountries list, which starts with "Please Select" and leaves out Tanzania.
 */
using LANVIRIA.Models;
using System.Web;

namespace LANVIRIA.Repositories
{
    public class FinancingRepository
    {
        public FinancingProfileExternal CreateCountry()
        {
            Countries IncCountry = new Countries();
            FinancingProfileExternal ForeignCountry = new FinancingProfileExternal
            {

                ListofForeignEquity = IncCountry.GetCountries(),
                ListofForeignLoan = IncCountry.GetCountries()
            };
            return ForeignCountry;
        }
    }
}
