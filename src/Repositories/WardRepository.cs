/*
 * Gives ward dropdown lists: either a one-item blank placeholder, or the wards of a named
 * district.
 */
using LANVIRIA.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Repositories
{
    public class WardRepository
    {


        /// <summary>
        /// Single entry with a space as Text and a null Value, built without a database query.
        /// </summary>
        public IEnumerable<SelectListItem> GetWard()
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
        //get by district
        public IEnumerable<SelectListItem> GetWardsByDistrict(string DistrictName)
        {
            using (var dbFcn = new OSSDBContext())
            {

                // Wards are matched on the exact DistrictName and ordered by WardID, not by name.
                // The ward name serves as both value and text, and no prompt item is added at the
                // front.
                var selectListItems = dbFcn.Wards.AsNoTracking().OrderBy(t=>t.WardID).Where(t=>t.DistrictName == DistrictName ).Select(n =>
                           new SelectListItem
                           {
                               Value = n.WardName,
                               Text = n.WardName,

                           }).ToList();
               
               return new SelectList(selectListItems, "Value", "Text");
            }
        }

    }

}
