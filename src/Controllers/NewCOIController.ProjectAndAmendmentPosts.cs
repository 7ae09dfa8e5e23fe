/*
 * Handles the form posts of a company-registration wizard. It covers registering a company
 * profile, saving or changing project profiles for new and expansion applications, and saving
 * amendment and extension requests. Each action reads the user's email and current project code
 * from Session, finds that user's company row by AddedBy, and copies posted fields onto a tracked
 * entity. The shared myContext commits everything with one SaveChanges, then the action redirects
 * to the next step. PostCompanyProfile puts the project code into Session and adds the
 * StepsManagement row that the later actions read and update, so it must run first in the session.
 */
using Microsoft.Security.Application;
using LANVIRIA.Models;
using LANVIRIA.Repositories;
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;

namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {

        /// <summary>
        /// Updates the existing project row for the session's project code in the "New" flow. It is
        /// the only action here that checks ModelState. Every failure path renders
        /// ShowProjectDetails directly with a fresh model from ProjectRepository.CreateLocation, so
        /// the posted values are not handed back to the view. The errors reach it through TempData
        /// in the same request.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostProjectProfileChange(ProjectProfileExternal model)
        {

            try
            {

                if (ModelState.IsValid)
                {
                    // If either session key is missing, ToString on null throws; the general catch
                    // below turns that into the "Unexpected error" message.
                    string Username = Session["CompanyEmail"].ToString();
                    string ProjectCode = Session["ProjectCode"].ToString();

                    // SingleOrDefault returns null when no row matches and throws when more than
                    // one matches, so each user is expected to own at most one company and each
                    // project code to name at most one project.
                    CompanyProfileExternal Company = myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);
                    ProjectProfileExternal Project = myContext.ProjectProfilesExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode);
                    if (Company != null)
                    {
                        if (Project != null)
                        {
                            // Session is refreshed from the stored company before the copy below,
                            // because CompanyTIN and CompanyName are taken from Session rather
                            // than from the posted model.
                            Session["CompanyTIN"] = Company.CompanyTIN;
                            Session["CompanyName"] = Company.CompanyName;
                            Session["ServiceName"] = "New";

                            // Project is tracked by the context, so setting its properties is
                            // enough; no Add or Attach is needed before SaveChanges. Email and
                            // ContactEmail both take model.ContactEmail, and Telephone takes
                            // model.ContactMobile.
                            Project.ProjectName = model.ProjectName;
                            Project.TypeofOwnership = model.TypeofOwnership;
                            Project.UnitMeasure = model.UnitMeasure;
                            Project.MainActivity = model.MainActivity;
                            Project.Region = model.Region;
                            Project.District = model.District;
                            Project.ServiceName = Session["ServiceName"].ToString();
                            Project.Email = model.ContactEmail;
                            Project.Mobile = model.Mobile;
                            Project.ProductionCapacity = model.ProductionCapacity;
                            Project.Ward = model.Ward;
                            Project.Sector = model.Sector;
                            Project.SubSector = model.SubSector;
                            Project.MenForeign = model.MenForeign;
                            Project.WomenForeign = model.WomenForeign;
                            Project.MenLocal = model.MenLocal;
                            Project.PostalAddress = model.PostalAddress;
                            Project.ContactMobile = model.ContactMobile;
                            Project.WomenLocal = model.WomenLocal;
                            Project.Street = model.Street;
                            Project.AreaType = model.AreaType;
                            Project.Area = model.Area;
                            Project.LandMarkType = model.LandMarkType;
                            Project.LandMarkDescription = model.LandMarkDescription;
                            Project.PlotNumber = model.PlotNumber;
                            Project.LastUpdateDate = DateTime.Now;
                            Project.UpdatedBy = Session["CompanyEmail"].ToString();
                            Project.Telephone = model.ContactMobile;
                            Project.CompanyTIN = Session["CompanyTIN"].ToString();
                            Project.CompanyName = Session["CompanyName"].ToString();
                            Project.BlockPlotNumber = model.BlockPlotNumber;
                            Project.HouseNo = model.HouseNo;
                            // StepName records how far the wizard has got for this project; "2"
                            // marks the project step as done.
                            Project.StepName = "2";
                            Project.AddedBy = Session["CompanyEmail"].ToString();
                            Project.CreatedDate = DateTime.Now;
                            Project.ContactPerson = model.ContactPerson;
                            Project.ContactEmail = model.ContactEmail;
                            // This writes back the same session value the row was looked up by, so
                            // the key does not change.
                            Project.ProjectCode = Session["ProjectCode"].ToString();
                            Project.Title = model.Title;
                            Session["TypeofOwnership"] = model.TypeofOwnership;


                            TempData["success"] = "Project Information Successfully Saved";

                            // SaveChanges comes after TempData is set, so the success message is
                            // already queued when a save failure reaches the catch blocks; those
                            // blocks set TempData["error"] and clear TempData["success"].
                            myContext.SaveChanges();
                            // The redirect makes TempData carry the success message into the next
                            // request.
                            return RedirectToAction("RedirectFinancing");

                        }
                        else
                        {
                            // Only reached when the user has a company but no project row matches
                            // the session code.
                            TempData["error"] = "Project with code " + ProjectCode + " does not exist";
                            ProjectRepository repository = new ProjectRepository();
                            ProjectProfileExternal profile = repository.CreateLocation();
                            return View("ShowProjectDetails", profile);
                        }


                    }
                    else
                    {
                        // The message uses the posted CompanyTIN, because no company row exists to
                        // read one from.
                        TempData["error"] = "Company with TIN " + model.CompanyTIN + " is not yet registered at RALLEREX";
                        ProjectRepository repository = new ProjectRepository();
                        ProjectProfileExternal profile = repository.CreateLocation();
                        return View("ShowProjectDetails", profile);
                    }



                }

                else
                {
                    TempData["error"] = "Your inputs have some errors! correct and retry.";
                    // Builds one array of messages per ModelState key, and every key is included
                    // even when it has no errors. For example, a key "ProjectName" with two failed
                    // rules maps to a two-element array, and a valid key maps to an empty array.
                    TempData["validation_errors"] = ModelState.ToDictionary(
                        k => k.Key,
                        v => v.Value.Errors.Select(x => x.ErrorMessage).ToArray()
                        );
                    ProjectRepository repository = new ProjectRepository();
                    ProjectProfileExternal profile = repository.CreateLocation();
                    return View("ShowProjectDetails", profile);
                }
            }
            catch (DbEntityValidationException e)
            {
                // Regroups the entity errors into the same property-to-messages shape used for
                // model-state errors, so the view reads one format either way.
                IDictionary<String, String[]> entityValidationErrors =
                     new Dictionary<String, String[]>();
                foreach (DbEntityValidationResult eve in e.EntityValidationErrors)
                {
                    foreach (DbValidationError ve in eve.ValidationErrors)
                    {
                        // The first error for a property creates a one-element array; each later
                        // one is appended with Concat into a new array. Two errors on "Region"
                        // therefore end as a two-element array under "Region".
                        if (!entityValidationErrors.ContainsKey(ve.PropertyName))

                            entityValidationErrors[ve.PropertyName] = new string[]
                            { ve.ErrorMessage };
                        else
                            entityValidationErrors[ve.PropertyName] =
                                entityValidationErrors[ve.PropertyName]
                                .Concat(new string[] { ve.ErrorMessage }).ToArray();
                    }
                }

                TempData["error"] = "Your inputs have some errors! correct and retry.";
                // Drops the success message queued before the save so the view does not show both
                // messages.
                TempData.Remove("success");

                TempData["validation_errors"] = entityValidationErrors;

                ProjectRepository repository = new ProjectRepository();
                ProjectProfileExternal profile = repository.CreateLocation();
                return View("ShowProjectDetails", profile);
            }
            catch (Exception)
            {
                // Catches everything else, including a missing session key, duplicate rows found
                // by SingleOrDefault and other save failures.
                TempData["error"] = "Unexpected error occured! Please retry";
                TempData.Remove("success");
                ProjectRepository repository = new ProjectRepository();
                ProjectProfileExternal profile = repository.CreateLocation();
                return View("ShowProjectDetails", profile);
            }



        }




        /// <summary>
        /// Saves the amendment request for the session's project code and resets its step row to
        /// step 2 and "Not Submitted". It inserts a new amendment row when none exists for the
        /// code, or overwrites the existing one. There is no ModelState check or try block here, so
        /// any exception leaves the action unhandled. The user's company row and the project's
        /// StepsManagement row must already exist, since both are used without a null check.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostAmendmentApplication(CompanyAmmendmentExternal model)
        {


            string Username = Session["CompanyEmail"].ToString();


            // This new object is only stored by the insert branch; the update branch copies the
            // same values onto the tracked row instead.
            CompanyAmmendmentExternal ammend = new CompanyAmmendmentExternal();




            CompanyProfileExternal Company = myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);

            // Company is used directly, so a company row for this user is a precondition of the
            // action.
            Session["CompanyTIN"] = Company.CompanyTIN;
            Session["CompanyName"] = Company.CompanyName;
            // Only Session records "Amendment"; the amendment entity gets no service name.
            Session["ServiceName"] = "Amendment";



            // CompanyName and CompanyTIN come from the stored company row, while the rest come
            // from the posted model.
            ammend.ChangeofCompanyName = model.ChangeofCompanyName;
            ammend.ChangeOfLocation = model.ChangeOfLocation;
            ammend.ChangeofImplementationPeriod = model.ChangeofImplementationPeriod;
            ammend.LostCertificate = model.LostCertificate;
            ammend.ReIssueCertificate = model.ReIssueCertificate;
            ammend.CompanyName = Company.CompanyName;
            ammend.ProjectName = model.ProjectName;
            ammend.CompanyTIN = Company.CompanyTIN;
            ammend.ChangeofShareholders = model.ChangeofShareholders;
            ammend.ChangeOfAddress = model.ChangeOfAddress;
            ammend.CertificateNo = model.CertificateNo;
            ammend.IssuedDate = model.IssuedDate;
            ammend.ProjectCode = Session["ProjectCode"].ToString();
            ammend.LoadgeBy = Session["ProjectCode"].ToString();
            ammend.CreatedDate = DateTime.Now;
            ammend.LoadgeBy = Session["CompanyEmail"].ToString();

            Object ProjectCode = Session["ProjectCode"];
            // Expects exactly one step row per project code; none would fail on the next line, and
            // more than one makes SingleOrDefault throw.
            StepsManagement stepsm = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
            // These step changes are saved by whichever branch's SaveChanges runs, together with
            // the amendment insert or update.
            stepsm.StepNo = "2";
            stepsm.SubmittedStatus = "Not Submitted";
            stepsm.UpdatedDate = DateTime.Now;

            TempData["success"] = "Project Information Successfully Saved";

            // Keeping one amendment row per project code, with a later post updating it in place,
            // keeps this SingleOrDefault lookup from finding duplicates.
            CompanyAmmendmentExternal camend = myContext.CompanyAmmendmentsExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode.ToString());

            if (camend == null)
            {

                // Add only queues the insert; the SaveChanges that follows commits it with the
                // step changes in one save.
                myContext.CompanyAmmendmentsExternal.Add(ammend);
                myContext.SaveChanges();
                return RedirectToAction("AttachmentsAmendments");
            }
            else
            {
                // Assigns the same fields as the insert path. A field added to one list needs
                // adding to the other, or inserts and updates will store different data.
                camend.ChangeofCompanyName = model.ChangeofCompanyName;
                camend.ChangeOfLocation = model.ChangeOfLocation;
                camend.ChangeofImplementationPeriod = model.ChangeofImplementationPeriod;
                camend.LostCertificate = model.LostCertificate;
                camend.ReIssueCertificate = model.ReIssueCertificate;
                camend.CompanyName = Company.CompanyName;
                camend.ProjectName = model.ProjectName;
                camend.CompanyTIN = Company.CompanyTIN;
                camend.ChangeofShareholders = model.ChangeofShareholders;
                camend.ChangeOfAddress = model.ChangeOfAddress;
                camend.CertificateNo = model.CertificateNo;
                camend.IssuedDate = model.IssuedDate;
                camend.ProjectCode = Session["ProjectCode"].ToString();
                camend.LoadgeBy = Session["ProjectCode"].ToString();
                camend.CreatedDate = DateTime.Now;
                camend.LoadgeBy = Session["CompanyEmail"].ToString();

                myContext.SaveChanges();
                return RedirectToAction("AttachmentsAmendments");
            }


        }




        /// <summary>
        /// Same flow as the amendment post, with "Extension" as the session service name, Reason
        /// stored as well, and a redirect to the extension attachments. It reads and writes the
        /// same CompanyAmmendmentsExternal table by project code, so an amendment and an extension
        /// for one project code resolve to the same row. The same preconditions apply: a company
        /// row for the user and a step row for the project code.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostExtension(CompanyAmmendmentExternal model)
        {


            string Username = Session["CompanyEmail"].ToString();


            CompanyAmmendmentExternal ammend = new CompanyAmmendmentExternal();




            CompanyProfileExternal Company = myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);

            Session["CompanyTIN"] = Company.CompanyTIN;
            Session["CompanyName"] = Company.CompanyName;
            // As in the amendment post, the service name lives only in Session and is not written
            // to the entity.
            Session["ServiceName"] = "Extension";



            ammend.ChangeofCompanyName = model.ChangeofCompanyName;
            ammend.ChangeOfLocation = model.ChangeOfLocation;
            ammend.ChangeofImplementationPeriod = model.ChangeofImplementationPeriod;
            ammend.LostCertificate = model.LostCertificate;
            ammend.ReIssueCertificate = model.ReIssueCertificate;
            ammend.CompanyName = Company.CompanyName;
            ammend.ProjectName = model.ProjectName;
            ammend.CompanyTIN = Company.CompanyTIN;
            ammend.ChangeofShareholders = model.ChangeofShareholders;
            ammend.ChangeOfAddress = model.ChangeOfAddress;
            ammend.CertificateNo = model.CertificateNo;
            // Reason is the one field this action stores that the amendment action does not.
            ammend.Reason = model.Reason;
            ammend.IssuedDate = model.IssuedDate;
            ammend.ProjectCode = Session["ProjectCode"].ToString();
            ammend.LoadgeBy = Session["ProjectCode"].ToString();
            ammend.CreatedDate = DateTime.Now;
            ammend.LoadgeBy = Session["CompanyEmail"].ToString();

            Object ProjectCode = Session["ProjectCode"];
            // Same step reset as the amendment post: one row per project code must exist, and it
            // goes back to step 2, "Not Submitted".
            StepsManagement stepsm = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
            stepsm.StepNo = "2";
            stepsm.SubmittedStatus = "Not Submitted";
            stepsm.UpdatedDate = DateTime.Now;

            TempData["success"] = "Project Information Successfully Saved";

            // A row saved earlier by the amendment action for this code is found here and
            // overwritten.
            CompanyAmmendmentExternal camend = myContext.CompanyAmmendmentsExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode.ToString());

            if (camend == null)
            {

                myContext.CompanyAmmendmentsExternal.Add(ammend);
                myContext.SaveChanges();
                return RedirectToAction("AttachmentsExtension");
            }
            else
            {
                camend.ChangeofCompanyName = model.ChangeofCompanyName;
                camend.ChangeOfLocation = model.ChangeOfLocation;
                camend.ChangeofImplementationPeriod = model.ChangeofImplementationPeriod;
                camend.LostCertificate = model.LostCertificate;
                camend.ReIssueCertificate = model.ReIssueCertificate;
                camend.CompanyName = Company.CompanyName;
                camend.ProjectName = model.ProjectName;
                camend.CompanyTIN = Company.CompanyTIN;
                camend.ChangeofShareholders = model.ChangeofShareholders;
                camend.ChangeOfAddress = model.ChangeOfAddress;
                camend.CertificateNo = model.CertificateNo;
                // The update branch also stores Reason, matching the insert path.
                camend.Reason = model.Reason;
                camend.IssuedDate = model.IssuedDate;
                camend.ProjectCode = Session["ProjectCode"].ToString();
                camend.LoadgeBy = Session["ProjectCode"].ToString();
                camend.CreatedDate = DateTime.Now;
                camend.LoadgeBy = Session["CompanyEmail"].ToString();

                myContext.SaveChanges();
                return RedirectToAction("AttachmentsExtension");
            }


        }



        //Expansion

        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostProjectProfileExpansion(ProjectProfileExternal model)
        {


            // Builds a new expansion project profile from the posted model and marks the project's
            // step row as step 2. The profile is inserted only when the project code has none yet.
            // When one exists, the new object is never added, and only the step changes are saved.
            string Username = Session["CompanyEmail"].ToString();


            ProjectProfileExternal project = new ProjectProfileExternal();




            // As in the other actions, the user's company row must exist because it is used
            // without a null check.
            CompanyProfileExternal Company = myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);

            Session["CompanyTIN"] = Company.CompanyTIN;
            Session["CompanyName"] = Company.CompanyName;
            Session["ServiceName"] = "Expansion";



            project.ProjectName = model.ProjectName;
            project.TypeofOwnership = model.TypeofOwnership;
            project.UnitMeasure = model.UnitMeasure;
            project.MainActivity = model.MainActivity;
            project.Region = model.Region;
            project.District = model.District;
            // Carries the "Expansion" value just put in Session onto the stored profile.
            project.ServiceName = Session["ServiceName"].ToString();
            project.Email = model.ContactEmail;
            project.Mobile = model.ContactMobile;
            // TICCertificateNo, IssuedDate and OriginalCOI are the expansion-specific fields that
            // the new-project change action does not copy.
            project.TICCertificateNo = model.TICCertificateNo;
            project.IssuedDate = model.IssuedDate;
            project.ProductionCapacity = model.ProductionCapacity;
            project.Ward = model.Ward;
            project.Sector = model.Sector;
            project.SubSector = model.SubSector;
            project.MenForeign = model.MenForeign;
            project.WomenForeign = model.WomenForeign;
            project.MenLocal = model.MenLocal;
            project.PostalAddress = model.PostalAddress;
            project.ContactMobile = model.ContactMobile;
            project.WomenLocal = model.WomenLocal;
            project.Street = model.Street;
            project.AreaType = model.AreaType;
            project.Area = model.Area;
            project.LandMarkType = model.LandMarkType;
            project.LandMarkDescription = model.LandMarkDescription;
            project.PlotNumber = model.PlotNumber;
            project.LastUpdateDate = DateTime.Now;
            project.UpdatedBy = Session["CompanyEmail"].ToString();
            project.Telephone = model.ContactMobile;
            project.CompanyTIN = Session["CompanyTIN"].ToString();
            project.CompanyName = Session["CompanyName"].ToString();
            project.BlockPlotNumber = model.BlockPlotNumber;
            project.HouseNo = model.HouseNo;
            project.StepName = "2";
            project.AddedBy = Session["CompanyEmail"].ToString();
            project.CreatedDate = DateTime.Now;
            project.ContactPerson = model.ContactPerson;
            project.OriginalCOI = model.OriginalCOI;
            project.IssuedDate = model.IssuedDate;
            project.ContactEmail = model.ContactEmail;
            // The session project code is both the key stored here and the value checked before
            // Add below.
            project.ProjectCode = Session["ProjectCode"].ToString();
            project.Title = model.Title;
            Session["TypeofOwnership"] = model.TypeofOwnership;

            TempData["success"] = "Project Information Successfully Saved";

            // Add only queues the insert, once per project code. The insert and the step update below
            // are committed together by the single SaveChanges, so if that save fails neither is stored.
            if (!myContext.ProjectProfilesExternal.Any(t => t.ProjectCode == project.ProjectCode)) myContext.ProjectProfilesExternal.Add(project);

            Object ProjectCode = Session["ProjectCode"];
            // The step row for the project code must already exist, as in the amendment and
            // extension posts.
            StepsManagement stepsm = myContext.StepsManagements.Where(t => t.ProjectCode == ProjectCode.ToString()).SingleOrDefault();
            stepsm.StepNo = "2";
            stepsm.SubmittedStatus = "Not Submitted";
            stepsm.UpdatedDate = DateTime.Now;

            myContext.SaveChanges();
            // The redirect lets the success message in TempData reach the financing page.
            return RedirectToAction("FinancingDetailsExpansion");


        }



        /// <summary>
        /// Edits the existing expansion profile for the session's project code in place. Unlike the
        /// insert action, it does not touch StepsManagement, so only the profile row changes. The
        /// company row and the project row must both exist, since both are dereferenced directly.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostProjectProfileExpansionChange(ProjectProfileExternal model)
        {


            string Username = Session["CompanyEmail"].ToString();
            string ProjectCode = Session["ProjectCode"].ToString();







            CompanyProfileExternal Company = myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);
            // SingleOrDefault throws if more than one profile shares the project code.
            ProjectProfileExternal Project = myContext.ProjectProfilesExternal.SingleOrDefault(t => t.ProjectCode == ProjectCode);

            Session["CompanyTIN"] = Company.CompanyTIN;
            Session["CompanyName"] = Company.CompanyName;
            Session["ServiceName"] = "Expansion";



            Project.ProjectName = model.ProjectName;
            Project.TypeofOwnership = model.TypeofOwnership;
            Project.UnitMeasure = model.UnitMeasure;
            Project.MainActivity = model.MainActivity;
            Project.Region = model.Region;
            Project.District = model.District;
            Project.ServiceName = Session["ServiceName"].ToString();
            Project.Email = model.ContactEmail;
            Project.Mobile = model.ContactMobile;
            Project.TICCertificateNo = model.TICCertificateNo;
            Project.IssuedDate = model.IssuedDate;
            Project.ProductionCapacity = model.ProductionCapacity;
            Project.Ward = model.Ward;
            Project.Sector = model.Sector;
            Project.SubSector = model.SubSector;
            Project.MenForeign = model.MenForeign;
            Project.WomenForeign = model.WomenForeign;
            Project.MenLocal = model.MenLocal;
            Project.PostalAddress = model.PostalAddress;
            Project.ContactMobile = model.ContactMobile;
            Project.WomenLocal = model.WomenLocal;
            Project.Street = model.Street;
            Project.AreaType = model.AreaType;
            Project.Area = model.Area;
            Project.LandMarkType = model.LandMarkType;
            Project.LandMarkDescription = model.LandMarkDescription;
            Project.PlotNumber = model.PlotNumber;
            Project.LastUpdateDate = DateTime.Now;
            Project.UpdatedBy = Session["CompanyEmail"].ToString();
            Project.Telephone = model.ContactMobile;
            Project.CompanyTIN = Session["CompanyTIN"].ToString();
            Project.CompanyName = Session["CompanyName"].ToString();
            Project.BlockPlotNumber = model.BlockPlotNumber;
            Project.HouseNo = model.HouseNo;

            // StepName is not assigned in this action, so the stored step value is kept as it was.
            Project.AddedBy = Session["CompanyEmail"].ToString();
            Project.CreatedDate = DateTime.Now;
            Project.ContactPerson = model.ContactPerson;
            Project.OriginalCOI = model.OriginalCOI;
            Project.IssuedDate = model.IssuedDate;
            Project.ContactEmail = model.ContactEmail;
            Project.ProjectCode = Session["ProjectCode"].ToString();
            Project.Title = model.Title;
            Session["TypeofOwnership"] = model.TypeofOwnership;

            TempData["success"] = "Project Information Successfully Saved";



            // Only the edited profile is pending in this action, so this save commits just that
            // row.
            myContext.SaveChanges();
            return RedirectToAction("RedirectFinancingExpansion");


        }






        /// <summary>
        /// First wizard step: registers the user's company and opens a project code. A TIN already
        /// held by another user is rejected, as is a second company for the same user. When both
        /// checks pass, it sanitizes the text fields and generates the project code into Session.
        /// It then adds the company and its step-1 StepsManagement row and updates the investor
        /// row, all committed by one SaveChanges. Any exception renders LoadgeNewCOI with a generic
        /// error.
        /// </summary>
        [ValidateAntiForgeryToken]
        [HttpPost]
        public ActionResult PostCompanyProfile(CompanyProfileExternal model)
        {


            try
            {
                string Username = Session["CompanyEmail"].ToString();
                CompanyProfileExternal company = new CompanyProfileExternal();

                // Finds a company with the posted TIN owned by someone else. If a user posts a TIN
                // another user registered, the message names that user's AddedBy value. Two such
                // rows would make SingleOrDefault throw, which the catch reports as a failed
                // registration.
                CompanyProfileExternal otherUsersCompany = myContext.CompanyProfileExternal.SingleOrDefault(t => t.CompanyTIN == model.CompanyTIN && t.AddedBy != Username);
                if (otherUsersCompany != null)
                {
                    TempData["error"] = "Failed to save Company Details, Company already  exists created by  " + otherUsersCompany.AddedBy;

                    CompanyRepository repository = new CompanyRepository();
                    CompanyProfileExternal profile = repository.CreateLocation();
                    return View("LoadgeNewCOI", profile);
                }




                // This second check rejects a second company for the same user, whose one company the
                // later lookups by AddedBy expect, so a new row is only created for a user without one.
                CompanyProfileExternal ownCompany = myContext.CompanyProfileExternal.SingleOrDefault(t => t.AddedBy == Username);
                if (ownCompany == null)
                {

                    // Free-text fields pass through the AntiXSS sanitizer, which strips unsafe
                    // HTML before the values are stored.
                    company.CompanyName = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                    company.CompanyTIN = Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                    company.Category = Sanitizer.GetSafeHtmlFragment(model.Category);
                    company.IncorpCertNo = Sanitizer.GetSafeHtmlFragment(model.IncorpCertNo);
                    company.IncorpCertDate = model.IncorpCertDate;
                    company.Region = model.Region;
                    company.District = model.District;
                    company.Ward = model.Ward;
                    company.CompanyEmail = Sanitizer.GetSafeHtmlFragment(model.CompanyEmail);
                    company.CompanyMobile = Sanitizer.GetSafeHtmlFragment(model.CompanyMobile);
                    company.Street = Sanitizer.GetSafeHtmlFragment(model.Street);
                    company.PostalAddress = Sanitizer.GetSafeHtmlFragment(model.PostalAddress);
                    company.AreaType = Sanitizer.GetSafeHtmlFragment(model.AreaType);
                    company.Area = Sanitizer.GetSafeHtmlFragment(model.Area);
                    company.LandMarkType = Sanitizer.GetSafeHtmlFragment(model.LandMarkType);
                    company.LandMarkDescription = Sanitizer.GetSafeHtmlFragment(model.LandMarkDescription);
                    company.PlotNumber = Sanitizer.GetSafeHtmlFragment(model.PlotNumber);
                    company.Telephone = Sanitizer.GetSafeHtmlFragment(model.Telephone);
                    company.BlockPlotNumber = Sanitizer.GetSafeHtmlFragment(model.BlockPlotNumber);
                    company.HouseNo = Sanitizer.GetSafeHtmlFragment(model.HouseNo);
                    // The company starts at step "1" with OperatingStatus "Operating".
                    company.StepName = "1";
                    company.AddedBy = Session["CompanyEmail"].ToString();
                    company.CreatedDate = DateTime.Now;
                    company.OperatingStatus = "Operating";





                    // Session takes the sanitized values, so projects that later copy CompanyName
                    // and CompanyTIN from Session match the stored company row.
                    Session["CompanyName"] = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                    Session["CompanyTIN"] = Sanitizer.GetSafeHtmlFragment(model.CompanyTIN);
                    // The value GenerateINo returns becomes the project code. It keys the step row
                    // below, and later actions use it to look up projects, amendments and steps.
                    Session["ProjectCode"] = GenerateINo();


                    // The investor row is looked up by the user's email and must exist. Because it
                    // is tracked, the two assignments below are saved by the same SaveChanges as
                    // the new company.
                    InvestorProfileExternal Investor = myContext.InvestorExternl.Where(t => t.CompanyEmail == Username).SingleOrDefault();


                    Investor.CompanyTIN = model.CompanyTIN;
                    Investor.CompanyName = model.CompanyName;


                    // This message is replaced after the save by the later assignment, so a
                    // successful post ends with the second text.
                    TempData["success"] = "Company Information Successfully Saved";


                    // The company insert, the step insert and the investor update are all pending
                    // until the single SaveChanges, so a failed save stores none of them.
                    myContext.CompanyProfileExternal.Add(company);

                    // This is the row that the amendment, extension and expansion posts later find
                    // by project code and reset to step 2.
                    StepsManagement steps = new StepsManagement();

                    steps.ProjectCode = Session["ProjectCode"].ToString();
                    steps.CompanyName = Session["CompanyName"].ToString();
                    steps.StepNo = "1";
                    steps.CreatedDate = DateTime.Now;
                    steps.CompanyTIN = Session["CompanyTIN"].ToString();
                    steps.CompanyEmail = Username;
                    steps.UpdatedDate = DateTime.Now;
                    steps.EvaluationStatus = "Company Details";
                    steps.SubmittedStatus = "Not Submitted";
                    // Nothing in these actions changes ApplicationType afterwards, so the row
                    // keeps "New" whichever flow follows.
                    steps.ApplicationType = "New";
                    myContext.StepsManagements.Add(steps);

                    myContext.SaveChanges();
                    TempData["success"] = "Project profile page";
                    return RedirectToAction("RedirectProject");


                }
                else
                {
                    // Reached when this user already has a company, so the AddedBy named in the
                    // message is the user's own email.
                    TempData["error"] = "Failed to save Company Details, Company already  exists created by  " + ownCompany.AddedBy;

                    CompanyRepository repository = new CompanyRepository();
                    CompanyProfileExternal profile = repository.CreateLocation();
                    return View("LoadgeNewCOI", profile);
                }





            }


            catch (Exception)
            {
                // Catches every failure in this action, including a missing session key, a missing
                // investor row and save errors. All of them show the same registration-failed
                // message.
                TempData["error"] = "Error!" + "....failed to register company";
                CompanyRepository repository = new CompanyRepository();
                CompanyProfileExternal profile = repository.CreateLocation();
                return View("LoadgeNewCOI", profile);
            }
        }




    }
}
