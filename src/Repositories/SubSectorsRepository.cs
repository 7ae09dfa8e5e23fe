/*
 * Gives subsector dropdown lists: either a one-item blank placeholder, or the subsectors of one
 * sector, matched by name and sorted alphabetically.
 */
using LANVIRIA.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Repositories
{
    public class SubSectorsRepository
    {

        //default dropdown option
        public IEnumerable<SelectListItem> GetSubSectors()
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
       

        /// <summary>
        /// There is no check for a blank name, so any string, including an empty one, goes straight
        /// into the filter. A name that matches nothing gives an empty list, and no prompt item is
        /// added.
        /// </summary>
        public IEnumerable<SelectListItem> GetSubSectors(string SectorName)
        {
            using (var dbFcn = new OSSDBContext())
            {

                
                var selectListItems = dbFcn.SubSectors.AsNoTracking().OrderBy(t => t.SubSectorName).Where(t=>t.SectorName==SectorName).Select(n =>
                           new SelectListItem
                           {
                               Value = n.SubSectorName,
                               Text = n.SubSectorName,

                           }).ToList();


                return new SelectList(selectListItems, "Value", "Text");
            }
        }


    }

}
