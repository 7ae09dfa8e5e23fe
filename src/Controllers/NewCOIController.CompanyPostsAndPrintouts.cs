/*
 * Handles the company-details step of the new, expansion, amendment and extension application
 * flows, plus redirects to the ASPX printout pages. Each POST keys on the posted CompanyTIN and on
 * the signed-in email in Session["CompanyEmail"], which is compared with a profile's AddedBy to
 * decide ownership. Update paths copy the form onto the tracked CompanyProfileExternal row and
 * call SaveChanges. Create paths add a profile, copy the TIN and name onto the user's investor
 * row, put CompanyName, CompanyTIN and a new ProjectCode in session, and add a step-1
 * StepsManagement row, all committed by one SaveChanges. The Browse actions later read those
 * session values to build printout query strings.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using LANVIRIA.Models;
using LANVIRIA.Repositories;
using Microsoft.Security.Application;
using System.Data.Entity;


namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {
        /// <summary>
        /// Updates only a profile whose TIN matches the posted one and whose AddedBy is the session
        /// email, and never creates one. A missing session, more than one match for
        /// SingleOrDefault, or a failed save all end in the catch.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostCompanyProfileUpdate(CompanyProfileExternal model)
        {
            try
            {
                string Username = Session["CompanyEmail"].ToString();
                var val = myContext.CompanyProfileExternal.SingleOrDefault(t => t.CompanyTIN == model.CompanyTIN && t.AddedBy == Username);
                if (val != null)
                {
                  
                    // Text fields pass through Sanitizer.GetSafeHtmlFragment before they are
                    // stored; the lookup above used the raw TIN, and the stored TIN is replaced by
                    // its sanitized form.
                    val.CompanyName = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                    val.CompanyTIN = Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                    val.Category = Sanitizer.GetSafeHtmlFragment(model.Category);
                    val.IncorpCertNo = Sanitizer.GetSafeHtmlFragment(model.IncorpCertNo);
                    // The date and the Region, District and Ward values are copied as received,
                    // without the sanitizer.
                    val.IncorpCertDate = model.IncorpCertDate;
                    val.Region = model.Region;
                    val.District = model.District;
                    val.Ward = model.Ward;
                    val.CompanyEmail = Sanitizer.GetSafeHtmlFragment(model.CompanyEmail);
                    val.CompanyMobile = Sanitizer.GetSafeHtmlFragment(model.CompanyMobile);
                    val.Street = Sanitizer.GetSafeHtmlFragment(model.Street);
                    val.PostalAddress = Sanitizer.GetSafeHtmlFragment(model.PostalAddress);
                    val.AreaType = Sanitizer.GetSafeHtmlFragment(model.AreaType);
                    val.Area = Sanitizer.GetSafeHtmlFragment(model.Area);
                    val.LandMarkType = Sanitizer.GetSafeHtmlFragment(model.LandMarkType);
                    val.LandMarkDescription = Sanitizer.GetSafeHtmlFragment(model.LandMarkDescription);
                    val.PlotNumber = Sanitizer.GetSafeHtmlFragment(model.PlotNumber);
                    val.Telephone = Sanitizer.GetSafeHtmlFragment(model.Telephone);
                    val.BlockPlotNumber = Sanitizer.GetSafeHtmlFragment(model.BlockPlotNumber);
                    val.HouseNo = Sanitizer.GetSafeHtmlFragment(model.HouseNo);
                    // Only the tracked row val has changed, so this saves just the profile update.
                    myContext.SaveChanges();
                    TempData["success"] = "Project profile page";
                    return RedirectToAction("RedirectProject");
                }
                else
                {
                    // When no owned profile has this TIN, nothing is saved and the new-application
                    // form is rendered with a model from CompanyRepository.CreateLocation rather
                    // than the posted one, so the entered values are not shown again.
                    TempData["error"] = "Failed to update Company Profiles";
                    CompanyRepository repository = new CompanyRepository();
                    CompanyProfileExternal profile = repository.CreateLocation();
                    return View("LoadgeNewCOI", profile);
                }
                
            }
            catch (Exception)
            {
                // Renders the same view as the not-found path, with a different message.
                TempData["error"] = "Error!....failed to register company";
                CompanyRepository repository = new CompanyRepository();
                CompanyProfileExternal profile = repository.CreateLocation();
                return View("LoadgeNewCOI", profile);

            }

        }

        /// <summary>
        /// Unlike the update and amendment handlers, this one has no try block, so exceptions from
        /// the session read, the lookups or SaveChanges reach the caller.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostCompanyProfileExpansion(CompanyProfileExternal model)
        {
            if (ModelState.IsValid)
            {
                string Username = Session["CompanyEmail"].ToString();
                CompanyProfileExternal ca = new CompanyProfileExternal();
                // Looks up by TIN first and falls back to any profile added by this user;
                // SingleOrDefault throws when either query matches more than one row. For example,
                // a user who already owns a profile under another TIN gets that profile as val, so
                // the create branch is skipped.
                var val = myContext.CompanyProfileExternal.SingleOrDefault(t => t.CompanyTIN == model.CompanyTIN) ?? myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);
                // The create path runs only when neither the TIN nor the user has a profile yet.
                if (val == null)
                {
                    //save company details;
                    ca.CompanyName = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                    ca.CompanyTIN = Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                    ca.Category = Sanitizer.GetSafeHtmlFragment(model.Category);
                    ca.IncorpCertNo = Sanitizer.GetSafeHtmlFragment(model.IncorpCertNo);
                    ca.IncorpCertDate = model.IncorpCertDate;
                    ca.Region = model.Region;
                    ca.District = model.District;
                    ca.Ward = model.Ward;
                    ca.CompanyEmail = Sanitizer.GetSafeHtmlFragment(model.CompanyEmail);
                    ca.CompanyMobile = Sanitizer.GetSafeHtmlFragment(model.CompanyMobile);
                    ca.Street = Sanitizer.GetSafeHtmlFragment(model.Street);
                    ca.PostalAddress = Sanitizer.GetSafeHtmlFragment(model.PostalAddress);
                    ca.AreaType = Sanitizer.GetSafeHtmlFragment(model.AreaType);
                    ca.Area = Sanitizer.GetSafeHtmlFragment(model.Area);
                    ca.LandMarkType = Sanitizer.GetSafeHtmlFragment(model.LandMarkType);
                    ca.LandMarkDescription = Sanitizer.GetSafeHtmlFragment(model.LandMarkDescription);
                    ca.PlotNumber = Sanitizer.GetSafeHtmlFragment(model.PlotNumber);
                    ca.Telephone = Sanitizer.GetSafeHtmlFragment(model.Telephone);
                    ca.BlockPlotNumber = Sanitizer.GetSafeHtmlFragment(model.BlockPlotNumber);
                    ca.HouseNo = Sanitizer.GetSafeHtmlFragment(model.HouseNo);

                    // StepName here and the step row below both record step "1" for the new
                    // profile.
                    ca.StepName = "1";
                    ca.AddedBy = Session["CompanyEmail"].ToString();
                    ca.CreatedDate = DateTime.Now;
                    ca.OperatingStatus = "Operating";
                    //save in a session  
                    Session["CompanyName"]= Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                    Session["CompanyTIN"]= Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                    // The session values are set before the step row is built, because the step
                    // row reads CompanyName, CompanyTIN and ProjectCode back from session; the
                    // session holds the sanitized name and TIN.
                    Session["ProjectCode"] = GenerateINo();

                    //update investor profiles
                    var pr = myContext.InvestorExternl.Where(t => t.CompanyEmail == Username).SingleOrDefault();
                    // If the user has no investor row, pr is null and this line throws, and more
                    // than one row makes SingleOrDefault throw. The investor TIN and name take the
                    // unsanitized posted values.
                    pr.CompanyTIN = model.CompanyTIN;
                    pr.CompanyName = model.CompanyName;

                 
                    TempData["success"] = "Company Information Successfully Saved";
                    //save to dbase
                    myContext.CompanyProfileExternal.Add(ca);
                    //save step
                    var sman = new StepsManagement();
                    // The profile add, the investor change and this step row all stay pending
                    // until the single SaveChanges below, so they are committed together or not at
                    // all.
                    sman.ProjectCode = Session["ProjectCode"].ToString();
                    sman.CompanyName = Session["CompanyName"].ToString();
                    sman.StepNo = "1";
                    sman.CreatedDate = DateTime.Now;
                    sman.CompanyTIN = Session["CompanyTIN"].ToString();
                    sman.CompanyEmail = Username;
                    sman.UpdatedDate = DateTime.Now;
                    sman.EvaluationStatus = "Company Details";
                    sman.SubmittedStatus = "Not Submitted"; 
                    // ApplicationType is what tells this step row apart from the amendment and
                    // extension rows that the sibling handlers add.
                    sman.ApplicationType = "Expansion";
                    myContext.StepsManagements.Add(sman);
                    myContext.SaveChanges();
                    return RedirectToAction("ExpansionProject");
                  }
                else
                {

                    // Where returns a query and never null, and that query is never executed, so
                    // the test below depends only on ownership and on val carrying the posted TIN.
                    var val1= myContext.ApplicationManagers.Where(t => t.CompanyTIN == model.CompanyTIN);
                    // Because of the fallback lookup, val can be the user's profile under another
                    // TIN; the TIN test then fails and the else branch runs.
                    if (val1!= null && val.AddedBy == Username && val.CompanyTIN == model.CompanyTIN)
                    {
                        val.CompanyName = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                        val.CompanyTIN = Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                        val.Category = Sanitizer.GetSafeHtmlFragment(model.Category);
                        val.IncorpCertNo = Sanitizer.GetSafeHtmlFragment(model.IncorpCertNo);
                        val.IncorpCertDate = model.IncorpCertDate;
                        val.Region = model.Region;
                        val.District = model.District;
                        val.Ward = model.Ward;
                        val.CompanyEmail = Sanitizer.GetSafeHtmlFragment(model.CompanyEmail);
                        val.CompanyMobile = Sanitizer.GetSafeHtmlFragment(model.CompanyMobile);
                        val.Street = Sanitizer.GetSafeHtmlFragment(model.Street);
                        val.PostalAddress = Sanitizer.GetSafeHtmlFragment(model.PostalAddress);
                        val.AreaType = Sanitizer.GetSafeHtmlFragment(model.AreaType);
                        val.Area = Sanitizer.GetSafeHtmlFragment(model.Area);
                        val.LandMarkType = Sanitizer.GetSafeHtmlFragment(model.LandMarkType);
                        val.LandMarkDescription =Sanitizer.GetSafeHtmlFragment(model.LandMarkDescription);
                        val.PlotNumber = Sanitizer.GetSafeHtmlFragment(model.PlotNumber);
                        val.Telephone = Sanitizer.GetSafeHtmlFragment(model.Telephone);
                        val.BlockPlotNumber = Sanitizer.GetSafeHtmlFragment(model.BlockPlotNumber);
                        val.HouseNo = model.HouseNo;
                        // Saves the edits to the existing profile; this path creates no new
                        // project code and no step row.
                        myContext.SaveChanges();
                        TempData["success"] = "Project profile page";
                        return RedirectToAction("RedirectProjectExpansion");
                    }
                    else
                    {
                        // When the user is not the owner or the TIN differs, nothing is saved and
                        // the expansion project page is rendered with a
                        // ProjectRepository.CreateLocation model.
                        TempData["success"] = "Project profile page";
                        ProjectRepository repository = new ProjectRepository();
                        ProjectProfileExternal profile = repository.CreateLocation();
                        return View("ExpansionProject", profile);
                    }
                }
            }
            else
            {
                // The form is re-rendered with a fresh model, so the posted values are not shown
                // again.
                TempData["error"] = "Please fill proper  company details";
                CompanyRepository repository = new CompanyRepository();
                CompanyProfileExternal profile = repository.CreateLocation();
                return View("LoadgeNewExpansion", profile);
            }
        }

        /// <summary>
        /// Creates a profile only when no profile with this TIN exists, then starts an amendment.
        /// It has no ModelState check and copies every field as posted, without the sanitizer.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostCompanyProfileAmendment(CompanyProfileExternal model)
        {
            try
            {
                
                string Username = Session["CompanyEmail"].ToString();
                CompanyProfileExternal ca = new CompanyProfileExternal();
                // The lookup uses the TIN only, so a profile the user owns under another TIN does
                // not block the create path.
                var val = myContext.CompanyProfileExternal.SingleOrDefault(t => t.CompanyTIN == model.CompanyTIN );
                if (val == null)
                {
                    //save company details;
                    ca.CompanyName = model.CompanyName;
                    ca.CompanyTIN = model.CompanyTIN;
                    ca.Category = model.Category;
                    ca.IncorpCertNo = model.IncorpCertNo;
                    ca.IncorpCertDate = model.IncorpCertDate;
                    ca.Region = model.Region;
                    ca.District = model.District;
                    ca.Ward = model.Ward;
                    ca.CompanyEmail = model.CompanyEmail;
                    ca.CompanyMobile = model.CompanyMobile;
                    ca.Street = model.Street;
                    ca.PostalAddress = model.PostalAddress;
                    ca.AreaType = model.AreaType;
                    ca.Area = model.Area;
                    ca.LandMarkType = model.LandMarkType;
                    ca.LandMarkDescription = model.LandMarkDescription;
                    ca.PlotNumber = model.PlotNumber;
                    ca.Telephone = model.Telephone;
                    ca.BlockPlotNumber = model.BlockPlotNumber;
                    ca.HouseNo = model.HouseNo;
                    ca.StepName = "1";
                    ca.AddedBy = Session["CompanyEmail"].ToString();
                    ca.CreatedDate = DateTime.Now;
                    ca.OperatingStatus = "Operating";
                    //save in a session  
                    Session["CompanyName"] = model.CompanyName;
                    Session["CompanyTIN"] = model.CompanyTIN;
                    // The project code is generated before the step row below reads it back from
                    // session.
                    Session["ProjectCode"] = GenerateINo();

                    //update investor profiles
                    var pr = myContext.InvestorExternl.Where(t => t.CompanyEmail == Username).SingleOrDefault();
                    // A missing investor row makes pr null and this line throws; the catch then
                    // renders the amendment form, and nothing is saved because SaveChanges has not
                    // run yet.
                    pr.CompanyTIN = model.CompanyTIN;
                    pr.CompanyName = model.CompanyName;

                    TempData["success"] = "Company Information Successfully Saved";
                    //save to dbase
                    myContext.CompanyProfileExternal.Add(ca);
                    //save step
                    var sman = new StepsManagement();
                    sman.ProjectCode = Session["ProjectCode"].ToString();
                    sman.CompanyName = Session["CompanyName"].ToString();
                    sman.StepNo = "1";
                    sman.CreatedDate = DateTime.Now;
                    sman.ApplicationType = "Amendment";
                    sman.CompanyTIN = Session["CompanyTIN"].ToString();
                    sman.CompanyEmail = Username;
                    sman.UpdatedDate = DateTime.Now;
                    sman.EvaluationStatus = "Company Details";
                    sman.SubmittedStatus = "Not Submitted";
                    myContext.StepsManagements.Add(sman);
                    // Commits the new profile, the investor update and the step row in a single
                    // call.
                    myContext.SaveChanges();
                    
                    return RedirectToAction("AmendmentApplication");
                }
                else
                {

                    // An existing TIN blocks the create whoever owns it, and the message includes
                    // that row's AddedBy value.
                    TempData["error"] = "Failed to save Company Details, Company already  exists created by  " + val.AddedBy;
                    CompanyRepository repository = new CompanyRepository();
                    CompanyProfileExternal profile = repository.CreateLocation();
                    return View("LoadgeNewAmendment", profile);
                }

            }
            catch (Exception)
            {
                // Any exception, including a missing session or a failed save, ends here with the
                // same empty amendment form.
                TempData["error"] = "Error occured while saving  details.. Please contact ABC call centre";
                CompanyRepository repository = new CompanyRepository();
                CompanyProfileExternal profile = repository.CreateLocation();
                return View("LoadgeNewAmendment", profile);
            }
        }

        /// <summary>
        /// Follows the expansion handler's flow but has no ModelState check and no try block, and
        /// copies fields as posted. Any existing profile, found by TIN or by user, sends the user
        /// on to Extension with nothing changed.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostCompanyProfileExtension(CompanyProfileExternal model)
        {
            string Username = Session["CompanyEmail"].ToString();
            CompanyProfileExternal ca = new CompanyProfileExternal();
            // Looks up by TIN first, then falls back to the user's own profile; each
            // SingleOrDefault throws on more than one match.
            var val = myContext.CompanyProfileExternal.SingleOrDefault(t => t.CompanyTIN == model.CompanyTIN) ?? myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);
            if (val == null)
            {
                //save company details;
                ca.CompanyName = model.CompanyName;
                ca.CompanyTIN = model.CompanyTIN;
                ca.Category = model.Category;
                ca.IncorpCertNo = model.IncorpCertNo;
                ca.IncorpCertDate = model.IncorpCertDate;
                ca.Region = model.Region;
                ca.District = model.District;
                ca.Ward = model.Ward;
                ca.CompanyEmail = model.CompanyEmail;
                ca.CompanyMobile = model.CompanyMobile;
                ca.Street = model.Street;
                ca.PostalAddress = model.PostalAddress;
                ca.AreaType = model.AreaType;
                ca.Area = model.Area;
                ca.LandMarkType = model.LandMarkType;
                ca.LandMarkDescription = model.LandMarkDescription;
                ca.PlotNumber = model.PlotNumber;
                ca.Telephone = model.Telephone;
                ca.BlockPlotNumber = model.BlockPlotNumber;
                ca.HouseNo = model.HouseNo;

                ca.StepName = "1";
                ca.AddedBy = Session["CompanyEmail"].ToString();
                ca.CreatedDate = DateTime.Now;
                ca.OperatingStatus = "Operating";
                //save in a session  
                Session["CompanyName"] = model.CompanyName;
                Session["CompanyTIN"] = model.CompanyTIN;
                // A new project code is made only on this create path; the existing-profile path
                // keeps whatever ProjectCode the session already holds.
                Session["ProjectCode"] = GenerateINo();

                //update investor profiles
                var pr = myContext.InvestorExternl.Where(t => t.CompanyEmail == Username).SingleOrDefault();
                // A null investor row throws here, and with no try block the exception leaves the
                // action before anything is saved.
                pr.CompanyTIN = model.CompanyTIN;
                pr.CompanyName = model.CompanyName;

                TempData["success"] = "Company Information Successfully Saved";
                //save to dbase
                myContext.CompanyProfileExternal.Add(ca);
                //save step
                var sman = new StepsManagement();
                sman.ProjectCode = Session["ProjectCode"].ToString();
                sman.CompanyName = Session["CompanyName"].ToString();
                sman.StepNo = "1";
                // Marks this step row as an extension application.
                sman.ApplicationType = "Extension";
                sman.CreatedDate = DateTime.Now;
                sman.CompanyTIN = Session["CompanyTIN"].ToString();
                sman.CompanyEmail = Username;
                sman.UpdatedDate = DateTime.Now;
                sman.EvaluationStatus = "Company Details";
                sman.SubmittedStatus = "Not Submitted";
                myContext.StepsManagements.Add(sman);
                myContext.SaveChanges();
                return RedirectToAction("Extension");
            }
            else
            {
                // Nothing is saved on this path, and no session value changes.
                TempData["success"] = "Project profile page";
                return RedirectToAction("Extension");
            }
        }

        /// <summary>
        /// Edits an existing profile owned by the session user; only CompanyName and CompanyTIN
        /// pass through the sanitizer. The failure paths render AmendmentApplication directly with
        /// no model, while success redirects to it.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostCompanyProfileAmendmentChange(CompanyProfileExternal model)
        {
            if (ModelState.IsValid)
            {
                string Username = Session["CompanyEmail"].ToString();
                // SingleOrDefault throws when more than one profile has this TIN, and there is no
                // try block.
                var val = myContext.CompanyProfileExternal.SingleOrDefault(t => t.CompanyTIN == model.CompanyTIN);
                if (val != null)
                {
                    // As in the expansion handler, this query is never null and never executed, so
                    // only the AddedBy test decides.
                    var val1 = myContext.ApplicationManagers.Where(t => t.CompanyTIN == model.CompanyTIN);
                    if (val1 != null && val.AddedBy == Username)
                    {
                        val.CompanyName = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                        val.CompanyTIN = Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                        val.Category = model.Category;
                        val.IncorpCertNo = model.IncorpCertNo;
                        val.IncorpCertDate = model.IncorpCertDate;
                        val.Region = model.Region;
                        val.District = model.District;
                        val.Ward = model.Ward;
                        val.CompanyEmail = model.CompanyEmail;
                        val.CompanyMobile = model.CompanyMobile;
                        val.Street = model.Street;
                        val.PostalAddress = model.PostalAddress;
                        val.AreaType = model.AreaType;
                        val.Area = model.Area;
                        val.LandMarkType = model.LandMarkType;
                        val.LandMarkDescription = model.LandMarkDescription;
                        val.PlotNumber = model.PlotNumber;
                        val.Telephone = model.Telephone;
                        val.BlockPlotNumber = model.BlockPlotNumber;
                        val.HouseNo = model.HouseNo;
                        myContext.SaveChanges();
                        // Because the save is followed by a redirect, a browser refresh repeats
                        // the GET rather than the POST.
                        return RedirectToAction("AmendmentApplication");
                    }
                    else
                    {
                        // The profile exists but belongs to another user, so nothing is saved.
                        TempData["success"] = "Project profile page";
                        return View("AmendmentApplication");
                         }

                }
                else
                { return View("AmendmentApplication"); }
               
            }
            else
            {
                // Sets an error message, unlike the not-found path above, which renders the same
                // view without one.
                TempData["error"] = "Failed to save details";
                return View("AmendmentApplication");
            }

        }

        /// <summary>
        /// Mirrors the amendment change handler for the extension flow, with the same ownership
        /// test and with only CompanyName and CompanyTIN sanitized.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostCompanyProfileExtensionChange(CompanyProfileExternal model)
        {
            if (ModelState.IsValid)
            {
                string Username = Session["CompanyEmail"].ToString();
                var val = myContext.CompanyProfileExternal.SingleOrDefault(t => t.CompanyTIN == model.CompanyTIN);
                if (val != null)
                {
                    var val1 = myContext.ApplicationManagers.Where(t => t.CompanyTIN == model.CompanyTIN);
                    if (val1 != null && val.AddedBy == Username)
                    {
                        val.CompanyName = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                        val.CompanyTIN = Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                        val.Category = model.Category;
                        val.IncorpCertNo = model.IncorpCertNo;
                        val.IncorpCertDate = model.IncorpCertDate;
                        val.Region = model.Region;
                        val.District = model.District;
                        val.Ward = model.Ward;
                        val.CompanyEmail = model.CompanyEmail;
                        val.CompanyMobile = model.CompanyMobile;
                        val.Street = model.Street;
                        val.PostalAddress = model.PostalAddress;
                        val.AreaType = model.AreaType;
                        val.Area = model.Area;
                        val.LandMarkType = model.LandMarkType;
                        val.LandMarkDescription = model.LandMarkDescription;
                        val.PlotNumber = model.PlotNumber;
                        val.Telephone = model.Telephone;
                        val.BlockPlotNumber = model.BlockPlotNumber;
                        val.HouseNo = model.HouseNo;
                        myContext.SaveChanges();
                        return RedirectToAction("Extension");
                    }
                    else
                    {
                        // The profile belongs to another user, so nothing is saved.
                        TempData["success"] = "Project profile page";
                        return View("Extension");
                    }

                }
                else
                { return View("Extension"); }

            }
            else
            {
                TempData["error"] = "Failed to save details";
                // An invalid model renders the LoadgeNewExtesion view, while every other failure
                // in this handler renders Extension.
                return View("LoadgeNewExtesion");
            }

        }

        /// <summary>
        /// The printout link is built by joining the session values as they are, so a missing
        /// CompanyTIN or ProjectCode gives an empty parameter.
        /// </summary>
        public ActionResult BrowseApplicantDocumentsNew()
        {
            return Redirect("/PrintAppProfileNew.aspx?CompanyTIN=" + Session["CompanyTIN"] +""+"&ProjectCode=" + Session["ProjectCode"] + "");
        }
        /// <summary>
        /// ID is a non-nullable long, so MVC rejects a request without it before this body runs;
        /// the value goes straight into the receipt page's query string.
        /// </summary>
        public ActionResult ProcessReceipt(long ID)
        {
            return Redirect("/PrintReceipt.aspx?InvoiceID=" + ID + "");
        }

        /// <summary>
        /// The expansion printout page is named on a different pattern from the other three
        /// printout pages.
        /// </summary>
        public ActionResult BrowseApplicantDocumentsExpansion()
        {
            return Redirect("/ProjectAppProfileExpansion.aspx?CompanyTIN=" + Session["CompanyTIN"] + "" + "&ProjectCode=" + Session["ProjectCode"] + "");
        }

        /// <summary>
        /// Uses the same query-string shape as the new-application printout, for the amendment
        /// page.
        /// </summary>
        public ActionResult BrowseApplicantDocumentsAmendment()
        {
            return Redirect("/PrintAppProfileAmendment.aspx?CompanyTIN=" + Session["CompanyTIN"] + "" + "&ProjectCode=" + Session["ProjectCode"] + "");
        }
        /// <summary>
        /// Uses the same query-string shape, for the extension page.
        /// </summary>
        public ActionResult BrowseApplicantDocumentsExtension()
        {
            return Redirect("/PrintAppProfileExtension.aspx?CompanyTIN=" + Session["CompanyTIN"] + "" + "&ProjectCode=" + Session["ProjectCode"] + "");
        }


    }
}
