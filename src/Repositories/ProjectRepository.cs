/*
 * Builds an empty project profile with its location and sector dropdowns already set.
 */
using LANVIRIA.Models;
using System.Web;

namespace LANVIRIA.Repositories
{
    public class ProjectRepository
    {
        /// <summary>
        /// Sectors are read from the database behind a "Please Select" prompt. Regions, districts,
        /// wards and subsectors each start as one blank item from their parameterless getters.
        /// </summary>
        public ProjectProfileExternal CreateLocation()
        {
            RegionRepository RegionRepo = new RegionRepository();
            DistrictRepository DistrictRepo = new DistrictRepository();
            SectorsRepository SectorRepo = new SectorsRepository();
            WardRepository WardRepo = new WardRepository();
            SubSectorsRepository SubSectorRepo = new SubSectorsRepository();
            ProjectProfileExternal ProjectLocation = new ProjectProfileExternal
            {

                ListofDistricts = DistrictRepo.GetDistricts(),
                ListofRegions = RegionRepo.GetRegions(),
                ListofWards = WardRepo.GetWard(),
                ListofSectors = SectorRepo.GetSectors(),
                ListofSubectors = SubSectorRepo.GetSubSectors()
            };
            return ProjectLocation;
        }
    }
}
