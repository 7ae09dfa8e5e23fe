/*
 * Builds an InvestorProfileExternal whose ListofCountries comes from Countries.GetCountriesByName,
 * leaving every other property as its constructor sets it.
 */
using LANVIRIA.Repositories;
using System.Web;

namespace LANVIRIA.Models
{
    public class InvestorRepository
    {
        public InvestorProfileExternal CreateCountry()
        {
             Countries countries = new Countries();
            InvestorProfileExternal investorVM = new InvestorProfileExternal
            { ListofCountries = countries.GetCountriesByName()};

            return investorVM;

        }
    }
}
