/*
 * Supplies country dropdown lists read from the Countries table in CountryID order, with Tanzania
 * filtered out of the query, plus a placeholder list with one blank item. Each database call opens
 * and disposes its own OSSDBContext and reads without change tracking.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using LANVIRIA.Models;

namespace LANVIRIA.Repositories
{
    public class Countries 
    {
        /// <summary>
        /// Returns a one-item list whose Text is a single space and whose Value is null; no
        /// database query is made.
        /// </summary>
        public IEnumerable<SelectListItem> GetDistricts()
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


        public IEnumerable<SelectListItem> GetCountries()
        {
            using (var dbFcn = new OSSDBContext())
            {
                // ToList runs the query inside the using block, before the context is disposed;
                // Value and Text both hold the country name.
                var selectListItems = dbFcn.Countries.AsNoTracking().OrderBy(t => t.CountryID).Where(m=>m.CountryName!="Tanzania").Select(n =>
                           new SelectListItem
                           {
                                Value = n.CountryName,
                               Text = n.CountryName,                            
                           }).ToList();

                // A "Please Select" entry with a null Value is put at index 0, ahead of every
                // country. Tanzania is not added back here, unlike in GetCountriesByName.
                var defItem = new SelectListItem()
                {
                    Value = null,
                    Text = "Please Select"
                }; selectListItems.Insert(0, defItem);
                // SelectList reads each item's Value and Text properties by those names for the
                // dropdown helper.
                return new SelectList(selectListItems, "Value", "Text");              
            }
        }


        /// <summary>
        /// Value and Text are both the country name, as in GetCountries, so the form posts back
        /// the name.
        /// </summary>
        public IEnumerable<SelectListItem> GetCountriesByName()
        {
            using (var dbFcn = new OSSDBContext())
            {
                var selectListItems = dbFcn.Countries.AsNoTracking().OrderBy(t => t.CountryID).Where(m=>m.CountryName!="Tanzania").Select(n =>
                           new SelectListItem
                           {
                               Value = n.CountryName,
                               Text = n.CountryName,
                           }).ToList();

                // Tanzania is left out above and inserted first, so it is the first choice and is
                // listed once.
                var defItem = new SelectListItem()
                {
                    Value = "Tanzania",
                    Text = "Tanzania"
                }; selectListItems.Insert(0, defItem);
                return new SelectList(selectListItems, "Value", "Text");
            }
        }



    }

}
