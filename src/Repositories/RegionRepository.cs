/*
 * Produces region dropdown lists from the Regions table, with the region name as both value and
 * text, plus a one-item blank placeholder list. Each query opens its own OSSDBContext and reads
 * without change tracking.
 */
using LANVIRIA.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Repositories
{
    public class RegionRepository
    {
        /// <summary>
        /// One entry whose Text is a single space and whose Value is null; no database access.
        /// </summary>
        public IEnumerable<SelectListItem> GetRegions()
        {
            var selectListItems = new List<SelectListItem>()
                    {
                        new SelectListItem
                        {
                             Value = null,
                            Text =" ",

                        },
                     }; return selectListItems;

        }

        public IEnumerable<SelectListItem> GetRegions(long CountryID)
        {
            if ((!string.IsNullOrWhiteSpace(CountryID.ToString())))
            {
                using (var dbFcn = new OSSDBContext())
                {
                    // The query does not filter on CountryID, so all regions are listed, ordered
                    // by RegionCode.
                    var selectListItems = dbFcn.Regions.AsNoTracking().OrderBy(t => t.RegionCode).Select(n =>
                        new SelectListItem
                        {
                            Value = n.RegionName,
                            Text = n.RegionName,
                        }).ToList();
                    // ToList has already loaded the rows, so the list stays usable after the
                    // context is disposed at the end of the using block.
                    return new SelectList(selectListItems, "Value", "Text");

                }

            }
            else { return null; }


        }

        /// <summary>
        /// Same as GetRegions(long), except the regions are ordered by RegionID rather than
        /// RegionCode.
        /// </summary>
        public IEnumerable<SelectListItem> GetRegionsD(long CountryID)
        {
            if ((!string.IsNullOrWhiteSpace(CountryID.ToString())))
            {
                using (var dbFcn = new OSSDBContext())
                {
                    var selectListItems = dbFcn.Regions.AsNoTracking().OrderBy(t => t.RegionID).Select(n =>
                        new SelectListItem
                        {
                            Value = n.RegionName.ToString(),
                            Text = n.RegionName,
                        }).ToList();
                    return new SelectList(selectListItems, "Value", "Text");

                }

            }
            else { return null; }
        }



    }

}
