/*
 * Produces district dropdown lists from the Districts table, either filtered by region name or
 * unfiltered behind a prompt, plus a one-item blank placeholder list. Each district is offered
 * with its name as both value and text.
 */
using LANVIRIA.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Repositories
{
    public class DistrictRepository
    {
        /// <summary>
        /// Placeholder list with one entry (Text a single space, Value null) and no database
        /// access.
        /// </summary>
        public IEnumerable<SelectListItem> GetDistricts()
        {
            //default dropdown option
            var selectListItems = new List<SelectListItem>()
                    {
                        new SelectListItem
                        {
                             Value = null,
                             Text =" ",

                        },
                     }; return selectListItems;

        }



        /// <summary>
        /// Returns null, not an empty list, when RegionName is null, empty or whitespace, so
        /// callers must check for null. Otherwise it returns the districts whose RegionName exactly
        /// equals the argument, in DistrictCode order; an unknown region gives an empty list.
        /// </summary>
        public IEnumerable<SelectListItem> GetDistricts(string RegionName)
        {
            if ((!string.IsNullOrWhiteSpace(RegionName)))
            {
                using (var dbFcn = new OSSDBContext())
                {
                    var selectListItems = dbFcn.Districts.AsNoTracking().OrderBy(t => t.DistrictCode).Where(n => n.RegionName == RegionName).Select(n =>
                        new SelectListItem
                        {
                            Value = n.DistrictName,
                            Text = n.DistrictName,
                        }).ToList();
                    return new SelectList(selectListItems, "Value", "Text");

                }

            }
            else { return null; }
        }


        /// <summary>
        /// All districts, with no OrderBy applied so they come in whatever order the database
        /// returns them, preceded by a "Select District" item with a null Value.
        /// </summary>
        public IEnumerable<SelectListItem> GetDistrictsAll()
        {
            using (var dbFcn = new OSSDBContext())
            {
                var selectListItems = dbFcn.Districts.AsNoTracking().Select(n =>
                           new SelectListItem
                           {
                               Value = n.DistrictName,
                               Text = n.DistrictName,
                           }).ToList();

                var defItem = new SelectListItem()
                {
                    Value = null,
                    Text = "Select District"
                }; selectListItems.Insert(0, defItem);
                return new SelectList(selectListItems, "Value", "Text");
            }
        }

        /// <summary>
        /// Same list as GetDistrictsAll, except the prompt's Value is the empty string rather than
        /// null.
        /// </summary>
        public IEnumerable<SelectListItem> GetDistByName()
        {
            using (var dbFcn = new OSSDBContext())
            {
                var selectListItems = dbFcn.Districts.AsNoTracking().Select(n =>
                           new SelectListItem
                           {
                               Value = n.DistrictName,
                               Text = n.DistrictName,
                           }).ToList();

                var defItem = new SelectListItem()
                {
                    Value = "",
                    Text = "Select District"
                }; selectListItems.Insert(0, defItem);
                return new SelectList(selectListItems, "Value", "Text");
            }
        }

        /// <summary>
        /// Works like GetDistricts(string), including the null return on a blank RegionName, but
        /// sorts by DistrictName instead of DistrictCode. The region is copied into a local
        /// variable before the query uses it.
        /// </summary>
        public IEnumerable<SelectListItem> GetDistrictsNameByRegion(string RegionName)
        {
            if ((!string.IsNullOrWhiteSpace(RegionName)))
            {
                using (var dbFcn = new OSSDBContext())
                {
                    var regionName = RegionName.ToString();
                    var selectListItems = dbFcn.Districts.AsNoTracking().OrderBy(t => t.DistrictName).Where(n => n.RegionName == regionName).Select(n =>
                        new SelectListItem
                        {
                            Value = n.DistrictName,
                            Text = n.DistrictName,
                        }).ToList();
                    return new SelectList(selectListItems, "Value", "Text");

                }

            }
            else { return null; }
        }



    }

}
