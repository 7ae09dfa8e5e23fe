/*
 * Serves read-only pages that show a company, project, financing or amendment record back to the
 * user. Each action reads a key from session, loads the one matching row through myContext with
 * SingleOrDefault, fills the record's dropdown list properties and passes it to a view. Company
 * pages match on CompanyEmail, and the other pages match on ProjectCode. The dropdown entries come
 * from a repository's CreateLocation or CreateCountry, from Countries.GetCountries, or from
 * GetListofRegionsEdit, which opens its own short-lived OSSDBContext. The actions therefore rely
 * on an earlier request having put those keys in session, and ShowFinancingProfile writes
 * TypeOfOwnership back for later requests.
 */
using LANVIRIA.Models;
using LANVIRIA.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {
        /// <summary>
        /// Shows the signed-in company's profile with region, district and ward dropdowns built
        /// from the repository's location lists.
        /// </summary>
        public ActionResult ShowCompleteCompanyExpansion()
        {
            // The session email is compared with AddedBy, so the profile found is the one whose
            // AddedBy value equals the signed-in company email.
            object Username = Session["CompanyEmail"];

            // SingleOrDefault throws if more than one profile has the same AddedBy value. If none
            // matches, the user is sent to the company form.
            CompanyProfileExternal companyPro = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (companyPro == null) return RedirectToAction("LoadgeNewExpansion");
            var profileRepository = new CompanyRepository();
            // The object from CreateLocation serves only as the source of region, district and
            // ward entries; none of its other fields are read here.
            CompanyProfileExternal compan = profileRepository.CreateLocation();

            // Select is deferred, so this projection runs only when the view enumerates
            // ListofRegions. It reads companyPro.Region at that moment, and Selected is true for
            // the entries whose source Text equals that region.
            var checkListRegions = compan.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == companyPro.Region), //company objects,
                Text = companyPro.Region,
                Value = companyPro.Region
            });

            companyPro.ListofRegions = checkListRegions;


            var checkListDistricts = compan.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == companyPro.District), //company objects,
                Text = companyPro.District,
                Value = companyPro.District
            });

            // Districts and wards follow the same deferred pattern as regions, each matched
            // against the profile's own stored value.
            companyPro.ListofDistricts = checkListDistricts;

            var checkListWards = compan.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == companyPro.Ward), //company objects,
                Text = companyPro.Ward,
                Value = companyPro.Ward
            });

            companyPro.ListofWards = checkListWards;

            return View(companyPro);
        }

        /// <summary>
        /// Looks up the amendment row for the session ProjectCode. When none matches, the view
        /// receives a null model, and two or more matches make SingleOrDefault throw.
        /// </summary>
        public ActionResult ShowAmendmentDetails()
        {
            object ProjectCode = Session["ProjectCode"];

            CompanyAmmendmentExternal companyAmmendmentExt = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();

            return View(companyAmmendmentExt);
        }

        /// <summary>
        /// Runs the same query as ShowAmendmentDetails, so both pages show the same
        /// CompanyAmmendmentExternal row for a project; only the view rendered differs.
        /// </summary>
        public ActionResult ShowExtensionDetails()
        {
            object ProjectCode = Session["ProjectCode"];

            CompanyAmmendmentExternal companyAmmendmentExt = myContext.CompanyAmmendmentsExternal.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();

            return View(companyAmmendmentExt);
        }

        /// <summary>
        /// Works like ShowCompleteCompanyExpansion, but a missing profile redirects to
        /// LoadgeNewAmendment.
        /// </summary>
        public ActionResult ShowCompleteCompanyAmendment()
        {
            object Username = Session["CompanyEmail"];

            // SingleOrDefault returns null when no profile matches, and the user is sent to the
            // company form.
            CompanyProfileExternal company = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (company == null) return RedirectToAction("LoadgeNewAmendment");
            var profileRepository = new CompanyRepository();
            CompanyProfileExternal compan = profileRepository.CreateLocation();

            // Deferred like the other projections: company.Region is read when the view enumerates
            // the list, not here.
            var checkListRegions = compan.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == company.Region), //company objects,
                Text = company.Region,
                Value = company.Region
            });

            company.ListofRegions = checkListRegions;


            var checkListDistricts = compan.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == company.District), //company objects,
                Text = company.District,
                Value = company.District
            });

            company.ListofDistricts = checkListDistricts;

            var checkListWards = compan.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == company.Ward), //company objects,
                Text = company.Ward,
                Value = company.Ward
            });

            company.ListofWards = checkListWards;

            return View(company);
        }

        /// <summary>
        /// Loads both the financing and the project profile for the session ProjectCode. Neither
        /// result is checked, so a missing financing row throws NullReferenceException at the first
        /// property assignment, and a missing project row throws when TypeofOwnership is read.
        /// </summary>
        public ActionResult ShowFinancingProfile()
        {
            object ProjectCode = Session["ProjectCode"];

            FinancingProfileExternal financingPro = myContext.FinancingProfilesExternals.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
            ProjectProfileExternal projPro = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();

            var profileRepository = new FinancingRepository();
            var location = new Countries();
            // CreateCountry supplies the object whose ListofForeignEquity and ListofForeignLoan
            // are projected below.
            FinancingProfileExternal country = profileRepository.CreateCountry();

            var checkListRegions = country.ListofForeignEquity.Select(s => new SelectListItem
            {
                Selected = (s.Text == financingPro.SourceCountryEquity), //company objects,
                Text = financingPro.SourceCountryEquity,
                Value = financingPro.SourceCountryEquity
            });

            // The foreign equity dropdown shown to the user is the full list returned by
            // Countries.GetCountries.
            financingPro.ListofForeignEquity = location.GetCountries();

            var checkListDistricts = country.ListofForeignLoan.Select(s => new SelectListItem
            {
                Selected = (s.Text == financingPro.SourceCountryLoan), //company objects,
                Text = financingPro.SourceCountryLoan,
                Value = financingPro.SourceCountryLoan
            });

            // The foreign loan dropdown also takes a fresh Countries.GetCountries list.
            financingPro.ListofForeignLoan = location.GetCountries();


            // Stores the project's ownership type in session, where it outlasts this request and
            // can be read by the view or by later actions.
            Session["TypeOfOwnership"] = projPro.TypeofOwnership;


            return View(financingPro);
        }


        /// <summary>
        /// Renders the error view with no model.
        /// </summary>
        public ActionResult ShowErrorPage()
        {
            return View();
        }
        /// <summary>
        /// Expansion counterpart of ShowFinancingProfile. It does not load the project profile or
        /// set TypeOfOwnership, so that session value stays whatever an earlier request left there.
        /// A missing financing row throws NullReferenceException at the first list assignment.
        /// </summary>
        public ActionResult ShowFinancingProfileExpansion()
        {
            object ProjectCode = Session["ProjectCode"];

            FinancingProfileExternal financingPro = myContext.FinancingProfilesExternals.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
            var profileRepository = new FinancingRepository();
            var location = new Countries();
            FinancingProfileExternal country = profileRepository.CreateCountry();

            var checkListRegions = country.ListofForeignEquity.Select(s => new SelectListItem
            {
                Selected = (s.Text == financingPro.SourceCountryEquity), //company objects,
                Text = financingPro.SourceCountryEquity,
                Value = financingPro.SourceCountryEquity
            });

            financingPro.ListofForeignEquity = location.GetCountries();

            var checkListDistricts = country.ListofForeignLoan.Select(s => new SelectListItem
            {
                Selected = (s.Text == financingPro.SourceCountryLoan), //company objects,
                Text = financingPro.SourceCountryLoan,
                Value = financingPro.SourceCountryLoan
            });

            financingPro.ListofForeignLoan = location.GetCountries();


            return View(financingPro);
        }
        /// <summary>
        /// Builds a region dropdown from every row of the Regions table, with the given name
        /// inserted first. For example, regions A and B with RegionName B yield B, A, B, since the
        /// inserted entry is not removed from the rest. A null RegionName gives a first entry with
        /// null Value and Text.
        /// </summary>
        public IEnumerable<SelectListItem> GetListofRegionsEdit(string RegionName)
        {
            using (OSSDBContext dc = new OSSDBContext())
            {
                // ToList runs the query while dc is still open; a deferred query would only
                // execute after the using block had disposed the context. AsNoTracking skips
                // change tracking because the rows are only read.
                List<SelectListItem> items = dc.Regions.AsNoTracking().Select(n =>
                new SelectListItem
                {
                    Value = n.RegionName,
                    Text = n.RegionName
                }).ToList();

                var defItem = new SelectListItem() { Value = RegionName, Text = RegionName };
                // Insert at index 0 places the current region at the top of the list.
                items.Insert(0, defItem);
                // No selected value is given to the SelectList, so it marks no item as selected;
                // it copies each entry's Value and Text by those property names.
                return new SelectList(items, "Value", "Text");
            }
        }

        /// <summary>
        /// Shows a project with its region list from GetListofRegionsEdit and the sector,
        /// subsector, district and ward lists from ProjectRepository.CreateLocation.
        /// </summary>
        public ActionResult ShowProjectDetails()
        {
            object ProjectCode = Session["ProjectCode"];

            // No null check follows, so a missing project throws NullReferenceException when
            // projectPro.Region is read to build the region list.
            ProjectProfileExternal projectPro = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
            var profileRepository = new ProjectRepository();
            ProjectProfileExternal proj = profileRepository.CreateLocation();

            var checkListRegions = proj.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == projectPro.Region), //customer objects,
                Text = projectPro.Region,
                Value = projectPro.Region
            });

            // GetListofRegionsEdit runs its query now, unlike the deferred projections, so the
            // region list is fixed before the view renders.
            projectPro.ListofRegions = GetListofRegionsEdit(projectPro.Region);

            // Sector, subsector, district and ward lists are deferred projections, each matching
            // the source entry's Text against the project's stored value when the view enumerates
            // it.
            var checkListSectors = proj.ListofSectors.Select(s => new SelectListItem
            {
                Selected = (s.Text == projectPro.Sector), //customer objects,
                Text = projectPro.Sector,
                Value = projectPro.Sector
            });

            projectPro.ListofSectors = checkListSectors;

            var checkListSubSectors = proj.ListofSubectors.Select(s => new SelectListItem
            {
                Selected = (s.Text == projectPro.SubSector), //customer objects,
                Text = projectPro.SubSector,
                Value = projectPro.SubSector
            });

            projectPro.ListofSubectors = checkListSubSectors;

            var checkListDistricts = proj.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == projectPro.District),
                Text = projectPro.District,
                Value = projectPro.District
            });

            projectPro.ListofDistricts = checkListDistricts;


            var checkListWards = proj.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == projectPro.Ward),
                Text = projectPro.Ward,
                Value = projectPro.Ward
            });

            projectPro.ListofWards = checkListWards;

            return View(projectPro);
        }

        /// <summary>
        /// Company profile page like ShowCompleteCompanyExpansion, but its region list comes from
        /// GetListofRegionsEdit, so every region in the table appears with the stored one first. A
        /// missing profile redirects to LoadgeNewCOI.
        /// </summary>
        public ActionResult ShowDMDetailsDetails()
        {
            object Username = Session["CompanyEmail"];

            // Two profiles with the same AddedBy make SingleOrDefault throw instead of
            // redirecting.
            CompanyProfileExternal company = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (company == null) return RedirectToAction("LoadgeNewCOI");
            var profileRepository = new CompanyRepository();
            CompanyProfileExternal compan = profileRepository.CreateLocation();

            var checkListRegions = compan.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == company.Region), //company objects,
                Text = company.Region,
                Value = company.Region
            });

            // GetListofRegionsEdit runs its query at once, while the district and ward lists below
            // stay deferred until rendering.
            company.ListofRegions = GetListofRegionsEdit(company.Region);


            var checkListDistricts = compan.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == company.District), //company objects,
                Text = company.District,
                Value = company.District
            });

            company.ListofDistricts = checkListDistricts;

            var checkListWards = compan.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == company.Ward), //company objects,
                Text = company.Ward,
                Value = company.Ward
            });

            company.ListofWards = checkListWards;
            return View(company);
        }


        /// <summary>
        /// Same as ShowDMDetailsDetails except that regions come from the CreateLocation projection
        /// rather than the Regions table. A missing profile also redirects to LoadgeNewCOI.
        /// </summary>
        public ActionResult ShowDMDetailsDetailsDetails()
        {
            object Username = Session["CompanyEmail"];

            CompanyProfileExternal company = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (company == null) return RedirectToAction("LoadgeNewCOI");
            var profileRepository = new CompanyRepository();
            CompanyProfileExternal compan = profileRepository.CreateLocation();

            var checkListRegions = compan.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == company.Region), //company objects,
                Text = company.Region,
                Value = company.Region
            });

            company.ListofRegions = checkListRegions;


            var checkListDistricts = compan.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == company.District), //company objects,
                Text = company.District,
                Value = company.District
            });

            company.ListofDistricts = checkListDistricts;

            var checkListWards = compan.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == company.Ward), //company objects,
                Text = company.Ward,
                Value = company.Ward
            });

            company.ListofWards = checkListWards;
            return View(company);
        }
        /// <summary>
        /// Same body as ShowDMDetailsDetailsDetails; the only difference is that a missing profile
        /// redirects to LoadgeNewExtesion.
        /// </summary>
        public ActionResult ShowDMDetailsDetailsExtension()
        {
            object Username = Session["CompanyEmail"];

            // Matched by AddedBy against the session email. More than one match throws, and none
            // redirects.
            CompanyProfileExternal company = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (company == null) return RedirectToAction("LoadgeNewExtesion");
            var profileRepository = new CompanyRepository();
            CompanyProfileExternal compan = profileRepository.CreateLocation();

            var checkListRegions = compan.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == company.Region), //company objects,
                Text = company.Region,
                Value = company.Region
            });

            company.ListofRegions = checkListRegions;


            var checkListDistricts = compan.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == company.District), //company objects,
                Text = company.District,
                Value = company.District
            });

            company.ListofDistricts = checkListDistricts;

            var checkListWards = compan.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == company.Ward), //company objects,
                Text = company.Ward,
                Value = company.Ward
            });

            company.ListofWards = checkListWards;
            return View(company);
        }
        /// <summary>
        /// Same steps as ShowCompleteCompanyExpansion, including the redirect to LoadgeNewExpansion
        /// when no profile exists.
        /// </summary>
        public ActionResult ShowDMDetailsDetailsExpansion()
        {
            object Username = Session["CompanyEmail"];

            CompanyProfileExternal company = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (company == null) return RedirectToAction("LoadgeNewExpansion");
            var profileRepository = new CompanyRepository();
            CompanyProfileExternal compan = profileRepository.CreateLocation();

            // Deferred like the other projections: company.Region is compared when the view
            // enumerates the list.
            var checkListRegions = compan.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == company.Region), //company objects,
                Text = company.Region,
                Value = company.Region
            });

            company.ListofRegions = checkListRegions;


            var checkListDistricts = compan.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == company.District), //company objects,
                Text = company.District,
                Value = company.District
            });

            company.ListofDistricts = checkListDistricts;

            var checkListWards = compan.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == company.Ward), //company objects,
                Text = company.Ward,
                Value = company.Ward
            });

            company.ListofWards = checkListWards;
            return View(company);
        }

        /// <summary>
        /// Like ShowProjectDetails, but the region list is a deferred projection over the
        /// CreateLocation regions instead of a query on the Regions table.
        /// </summary>
        public ActionResult ShowProjectDetailsExpansion()
        {
            object ProjectCode = Session["ProjectCode"];

            // A missing project leaves projectPro null, and the first list assignment then throws
            // NullReferenceException. Duplicate project codes make SingleOrDefault throw.
            ProjectProfileExternal projectPro = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
            var profileRepository = new ProjectRepository();
            ProjectProfileExternal proj = profileRepository.CreateLocation();

            var checkListRegions = proj.ListofRegions.Select(s => new SelectListItem
            {
                Selected = (s.Text == projectPro.Region), //customer objects,
                Text = projectPro.Region,
                Value = projectPro.Region
            });

            projectPro.ListofRegions = checkListRegions;

            var checkListSectors = proj.ListofSectors.Select(s => new SelectListItem
            {
                Selected = (s.Text == projectPro.Sector), //customer objects,
                Text = projectPro.Sector,
                Value = projectPro.Sector
            });

            projectPro.ListofSectors = checkListSectors;

            var checkListSubSectors = proj.ListofSubectors.Select(s => new SelectListItem
            {
                Selected = (s.Text == projectPro.SubSector), //customer objects,
                Text = projectPro.SubSector,
                Value = projectPro.SubSector
            });

            projectPro.ListofSubectors = checkListSubSectors;

            // District and ward entries are matched against projectPro.District and
            // projectPro.Ward when the view enumerates them.
            var checkListDistricts = proj.ListofDistricts.Select(t => new SelectListItem
            {
                Selected = (t.Text == projectPro.District),
                Text = projectPro.District,
                Value = projectPro.District
            });

            projectPro.ListofDistricts = checkListDistricts;


            var checkListWards = proj.ListofWards.Select(y => new SelectListItem
            {
                Selected = (y.Text == projectPro.Ward),
                Text = projectPro.Ward,
                Value = projectPro.Ward
            });

            projectPro.ListofWards = checkListWards;

            return View(projectPro);
        }
    }
}
