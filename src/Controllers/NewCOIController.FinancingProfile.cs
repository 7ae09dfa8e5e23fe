/*
 * Takes the financing form posted during a New or Expansion application and stores it against the
 * project code in session. The session values ProjectCode, CompanyTIN, CompanyEmail and
 * ServiceName must have been set by the earlier steps. Any failure re-renders the financing form
 * of the matching flow.
 */
using LANVIRIA.Models;
using LANVIRIA.Repositories;
using System;
using System.Linq;
using System.Web.Mvc;

namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {
        /// <summary>
        /// Saves the financing profile of the session's project (a second post updates the same row)
        /// and moves its steps row to step 3 unless it has passed it, then goes on to the attachments of the New or
        /// Expansion flow.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostFinancingProfile(FinancingProfileExternal model)
        {
            // This is worked out before the try so that both the catch and the invalid-model path
            // pick the right view. Any value other than "Expansion", including null, uses the New
            // pages.
            bool expansion = (Session["ServiceName"] as string) == "Expansion";
            try
            {
                if (ModelState.IsValid)
                {
                    string ProjectCode = Session["ProjectCode"].ToString();
                    FinancingProfileExternal CheckData = myContext.FinancingProfilesExternals.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();
                    // The creation fields are set only on a new row, so a repeat post keeps the
                    // original CreatedDate and AddedBy.
                    FinancingProfileExternal entryData = CheckData ?? new FinancingProfileExternal { CreatedDate = DateTime.Now, AddedBy = Session["CompanyEmail"].ToString() };
                    ProjectProfileExternal project = myContext.ProjectProfilesExternal.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();

                    // The profile is saved with ProjectID 0 when the project has no profile row.
                    entryData.ProjectID = project != null ? project.ProjectID : 0;
                    entryData.ProjectCode = ProjectCode;
                    entryData.CompanyTIN = Session["CompanyTIN"].ToString();
                    entryData.StepName = "3";
                    entryData.TypeofApp = Session["ServiceName"] as string;
                    entryData.SourceCountryEquity = model.SourceCountryEquity;
                    entryData.SourceCountryLoan = model.SourceCountryLoan;
                    entryData.FixedAsset = model.FixedAsset;
                    entryData.WorkingCapital = model.WorkingCapital;
                    entryData.TotalDDI = model.TotalDDI;
                    entryData.LocalEquity = model.LocalEquity;
                    entryData.LocalLoan = model.LocalLoan;
                    entryData.ForeignEquity = model.ForeignEquity;
                    entryData.ForeignLoan = model.ForeignLoan;
                    entryData.MTotalFDI = model.MTotalFDI;
                    entryData.TotalForeign = model.TotalForeign;
                    entryData.TotalLocal = model.TotalLocal;
                    entryData.TotalCapital = model.TotalCapital;
                    entryData.MFixedAsset = model.MFixedAsset;
                    entryData.MWorkingCapital = model.MWorkingCapital;
                    entryData.Jobs = model.Jobs;
                    entryData.MInvestmentBreakDown = model.MInvestmentBreakDown;
                    entryData.TotalFDI = model.TotalFDI;
                    entryData.MTotalDDI = model.MTotalDDI;
                    entryData.MLocalEquity = model.MLocalEquity;
                    entryData.MLocalLoan = model.MLocalLoan;
                    entryData.MForeignEquity = model.MForeignEquity;
                    entryData.MForeignLoan = model.MForeignLoan;
                    entryData.MTotalForeign = model.MTotalForeign;
                    entryData.MTotalLocal = model.MTotalLocal;
                    entryData.MTotalCapital = model.MTotalCapital;
                    entryData.UpdatedBy = Session["CompanyEmail"].ToString();
                    entryData.UpdatedDate = DateTime.Now;

                    if (CheckData == null)
                        myContext.FinancingProfilesExternals.Add(entryData);
                    var getData = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode).SingleOrDefault();
                    // The step only moves forward: 1 or 2 becomes 3, and any other value is kept.
                    // The steps row must exist, or the error is reported as unexpected.
                    if (getData.StepNo == "1" || getData.StepNo == "2")
                        getData.StepNo = "3";
                    getData.UpdatedDate = DateTime.Now;
                    myContext.SaveChanges();

                    TempData["success"] = "Financing Information Successfully Saved";
                    return RedirectToAction(expansion ? "AttachmentsExpansion" : "AttachmentsNew");
                }
                // An invalid model falls through to the re-render below with its messages grouped
                // by field.
                TempData["error"] = "Your inputs have some errors! correct and retry.";
                TempData["validation_errors"] = ModelState.ToDictionary(
                   k => k.Key,
                   v => v.Value.Errors.Select(x => x.ErrorMessage).ToArray()
               );
            }
            catch (Exception)
            {
                TempData["error"] = "Unexpected error occured! Please retry";
            }
            // The form is rebuilt from CreateCountry rather than from the posted model.
            FinancingProfileExternal profile = new FinancingRepository().CreateCountry();
            return View(expansion ? "FinancingDetailsExpansion" : "FinancingDetailsExternal", profile);
        }
    }
}
