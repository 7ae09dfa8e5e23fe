/*
 * Builds an empty company profile with its region, district and ward dropdown lists already set
 * for a new form.
 */
using LANVIRIA.Models;
using System.Web;

namespace LANVIRIA.Repositories
{
    public class CompanyRepository
    {

        /// <summary>
        /// All three lists come from parameterless getters, and each of these returns one blank
        /// item with a null Value, without reading the database.
        /// </summary>
        public CompanyProfileExternal CreateLocation()
        {
            RegionRepository RegionRepo = new RegionRepository();
            DistrictRepository DistrictRepo = new DistrictRepository();
            WardRepository WardRepo = new WardRepository();
            CompanyProfileExternal CompanyLocation = new CompanyProfileExternal
            {
                
                ListofDistricts = DistrictRepo.GetDistricts(),
                ListofRegions = RegionRepo.GetRegions(),
                ListofWards = WardRepo.GetWard()
            };
            return CompanyLocation;
        }
    }
}
