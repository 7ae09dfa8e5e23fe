/*
 * Lists every sector by name in alphabetical order behind a "Please Select" prompt, for use in
 * dropdowns.
 */
using LANVIRIA.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Repositories
{
    public class SectorsRepository
    {

        public IEnumerable<SelectListItem> GetSectors()
        {
            using (var dbFcn = new OSSDBContext())
            {

                // Value and Text both carry SectorName, and that is also the field
                // GetSubSectors(string) filters on.
                var selectListItems = dbFcn.Sectors.AsNoTracking().OrderBy(t => t.SectorName).Select(n =>
                           new SelectListItem
                           {
                               Value = n.SectorName,
                               Text = n.SectorName,
                               
                           }).ToList();
                
                
                // The prompt has a null Value and is inserted at index 0 after the query has run,
                // so the sorting does not move it.
                var defItem = new SelectListItem()
                {
                    Value = null,
                    Text = "Please Select"
                }; selectListItems.Insert(0, defItem);
                return new SelectList(selectListItems, "Value", "Text");
            }
        }


    }

}
