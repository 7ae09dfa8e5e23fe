/*
 * Serves the pages and checks of an investor application workflow: new, expansion, amendment and
 * extension applications, their deferred resubmissions, per-application status pages, and PDF
 * attachment upload. The class-level Authorize attribute means every action needs an authenticated
 * user. State passes through session: the status actions load one ApplicationManager row, refuse
 * it unless its company email equals Session["CompanyEmail"], and copy its fields into session,
 * including the ProjectCode that the validators and the upload read later. Each validator looks up
 * the required attachment names for that project in a fixed order. It sends the user back to the
 * matching upload page with the first missing name in TempData, or forward to a pick-up or
 * resubmit page when all are present. The upload action saves one PDF per attachment name per
 * project under a configured folder and records an AttachmentsList row, which is exactly what the
 * validators later look for.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using Newtonsoft.Json;
using System.Data.Entity;
using System.Net.Http.Headers;
using DevExtreme.AspNet.Data;
using DevExtreme.AspNet.Mvc;
using LANVIRIA.Models;

using System.Net.NetworkInformation;
using System.Drawing.Imaging;
using DevExpress.XtraReports.UI;

namespace LANVIRIA.Controllers
{
    [Authorize]
    public partial class NewCOIController : Controller
    {

        /// <summary>
        /// One Entity Framework context lives as long as this controller instance, and every query
        /// and insert in the class goes through it. So the upload's existence check and its insert
        /// read and write the same context.
        /// </summary>
        private OSSDBContext myContext = new OSSDBContext();
        // GET: NewCOI
        public ActionResult Index()
        {
            return View();
        }


        /// <summary>
        /// Index, IndexExpansion and IndexAmendment render the view named after the action, with no
        /// model and no session access.
        /// </summary>
        public ActionResult IndexExpansion()
        {

            return View();
        }

        public ActionResult IndexAmendment()
        {

            return View();
        }



        /// <summary>
        /// These actions name their view explicitly, and the name matches the action, so renaming
        /// the method would not change which view is rendered.
        /// </summary>
        public ActionResult AmendmentApplication()
        {

            return View("AmendmentApplication");
        }


        public ActionResult Extension()
        {

            return View("Extension");
        }

        /// <summary>
        /// Renders the extension landing view; like the other view-only actions it reads no session
        /// state.
        /// </summary>
        public ActionResult ExtensionIndex()
        {

            return View("ExtensionIndex");
        }

        /// <summary>
        /// The pick-up office pages are where the non-deferred validators redirect once every
        /// required attachment exists.
        /// </summary>
        public ActionResult PickUpOfficeAmendment()
        {

            return View("PickUpOfficeAmendment");
        }
        public ActionResult PickUpOfficeNew()
        {

            return View("PickUpOfficeNew");
        }


        public ActionResult PickUpOfficeExpansion()
        {

            return View("PickUpOfficeExpansion");
        }


        public ActionResult PickUpOfficeExtension()
        {

            return View("PickUpOfficeExtension");
        }




        /// <summary>
        /// Loads one application by id and, when the session's company owns it, exposes its details
        /// through session for the status view.
        /// </summary>
        public ActionResult ApplicationStatus(long Id)
        {

            // SingleOrDefault returns null when no row has this ApplicationID and throws if more
            // than one does.
            ApplicationManager applicationManager = myContext.ApplicationManagers.Where(t => t.ApplicationID == Id).SingleOrDefault();
            // The session value is read with an as-cast, so a missing or non-string CompanyEmail
            // becomes null and cannot equal a stored email. A missing id and another company's id
            // both get the same 404, so the response does not show which ids exist.
            if (applicationManager == null || applicationManager.CompanyEmail != Session["CompanyEmail"] as string) return HttpNotFound();
            // No model is passed to the view, so these session entries are the only data handed
            // on, and they stay in session until a later status action overwrites them.
            // ProjectCode set here is the key the attachment validators and the upload use.
            Session["CompanyName"] = applicationManager.CompanyName;
            Session["ProjectName"] = applicationManager.ProjectName;
            Session["ProjectCode"] = applicationManager.ProjectCode;
            Session["ApplicationDate"] = applicationManager.CreatedDate;
            Session["ApplicationType"] = applicationManager.ServiceName;
            // Only this action and ApplicationStatuAmend write EvaluationStatus; after the Comment
            // or Extension variants, session keeps whatever value an earlier status page stored.
            Session["EvaluationStatus"] = applicationManager.EvaluationStatus;
            Session["Comment"] = applicationManager.Comments;



            return View("ApplicationStatus");
        }
        /// <summary>
        /// Same lookup, ownership rule and session copying as ApplicationStatus, rendering the
        /// amendment status view instead.
        /// </summary>
        public ActionResult ApplicationStatuAmend(long Id)
        {

            ApplicationManager applicationManager = myContext.ApplicationManagers.Where(t => t.ApplicationID == Id).SingleOrDefault();
            if (applicationManager == null || applicationManager.CompanyEmail != Session["CompanyEmail"] as string) return HttpNotFound();
            Session["CompanyName"] = applicationManager.CompanyName;
            Session["ProjectName"] = applicationManager.ProjectName;
            Session["ProjectCode"] = applicationManager.ProjectCode;
            Session["ApplicationDate"] = applicationManager.CreatedDate;
            Session["ApplicationType"] = applicationManager.ServiceName;
            Session["EvaluationStatus"] = applicationManager.EvaluationStatus;
            Session["Comment"] = applicationManager.Comments;



            return View("ApplicationStatuAmend");
        }
        /// <summary>
        /// Same lookup and ownership rule, but it does not touch Session["EvaluationStatus"].
        /// </summary>
        public ActionResult ApplicationStatusComment(long Id)
        {


            ApplicationManager applicationManager = myContext.ApplicationManagers.Where(t => t.ApplicationID == Id).SingleOrDefault();
            if (applicationManager == null || applicationManager.CompanyEmail != Session["CompanyEmail"] as string) return HttpNotFound();
            Session["CompanyName"] = applicationManager.CompanyName;
            Session["ProjectName"] = applicationManager.ProjectName;
            Session["ProjectCode"] = applicationManager.ProjectCode;
            Session["ApplicationDate"] = applicationManager.CreatedDate;
            Session["ApplicationType"] = applicationManager.ServiceName;
            Session["Comment"] = applicationManager.Comments;

            return View("ApplicationStatusComment");
        }
        /// <summary>
        /// Extension status page. It copies the same fields as ApplicationStatusComment and also
        /// leaves EvaluationStatus as it was.
        /// </summary>
        public ActionResult ApplicationStatusExtension(long Id)
        {



            ApplicationManager applicationManager = myContext.ApplicationManagers.Where(t => t.ApplicationID == Id).SingleOrDefault();
            if (applicationManager == null || applicationManager.CompanyEmail != Session["CompanyEmail"] as string) return HttpNotFound();
            Session["CompanyName"] = applicationManager.CompanyName;
            Session["ProjectName"] = applicationManager.ProjectName;
            Session["ProjectCode"] = applicationManager.ProjectCode;
            Session["ApplicationDate"] = applicationManager.CreatedDate;
            Session["ApplicationType"] = applicationManager.ServiceName;
            Session["Comment"] = applicationManager.Comments;
            return View("ApplicationStatusExtension");
        }




        /// <summary>
        /// Requires Session["ProjectCode"] to be set, since ToString on a missing entry throws
        /// before any check runs. The checks stop at the first missing attachment, so their order
        /// decides which message the user sees.
        /// </summary>
        public ActionResult ValidateAttachments()
        {
            // Get variable appliction number
            string ProjectCode = Session["ProjectCode"].ToString();


            // The name is matched in the database query. A second row with the same project and
            // name makes SingleOrDefault throw instead of passing the check.
            Attachments ApplicationForm = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application Form").SingleOrDefault();
            if (ApplicationForm == null)
            {

                // TempData survives exactly one redirect, so the upload page can show this message
                // after AttachmentsNew loads.
                TempData["error"] = " Please upload Application form";
                return RedirectToAction("AttachmentsNew");
            }
            Attachments BankStatement = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Bank Statement").SingleOrDefault();
            if (BankStatement == null)
            {

                TempData["error"] = " Please upload Bank Statement";
                return RedirectToAction("AttachmentsNew");
            }
            Attachments BoardResolution = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Board Resolution").SingleOrDefault();
            if (BoardResolution == null)
            {

                TempData["error"] = " Please upload Board Resolution";
                return RedirectToAction("AttachmentsNew");
            }

            Attachments BusinessPlan = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Business Plan").SingleOrDefault();
            if (BusinessPlan == null)
            {

                TempData["error"] = " Please upload Business Plan";
                return RedirectToAction("AttachmentsNew");
            }

            Attachments INCORPORATION = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "INCORPORATION").SingleOrDefault();
            if (INCORPORATION == null)
            {

                TempData["error"] = " Please upload   Certificate of Incorporation";
                return RedirectToAction("AttachmentsNew");
            }



            // All five names found: the new application moves to pick-up office selection. No
            // success message is set on this path.
            return RedirectToAction("PickUpOfficeNew");
        }


        // deffered state
        public ActionResult ValidateAttachmentsDeffered()
        {
            // Get variable appliction number
            string ProjectCode = Session["ProjectCode"].ToString();


            // Deferred variant: the same five names and order as ValidateAttachments, but failures
            // return to AttachmentsNewDeffered.
            Attachments ApplicationForm = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application Form").SingleOrDefault();
            if (ApplicationForm == null)
            {

                TempData["error"] = " Please upload Application form";
                return RedirectToAction("AttachmentsNewDeffered");
            }
            Attachments BankStatement = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Bank Statement").SingleOrDefault();
            if (BankStatement == null)
            {

                TempData["error"] = " Please upload Bank Statement";
                return RedirectToAction("AttachmentsNewDeffered");
            }
            Attachments BoardResolution = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Board Resolution").SingleOrDefault();
            if (BoardResolution == null)
            {

                TempData["error"] = " Please upload Board Resolution";
                return RedirectToAction("AttachmentsNewDeffered");
            }

            Attachments BusinessPlan = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Business Plan").SingleOrDefault();
            if (BusinessPlan == null)
            {

                TempData["error"] = " Please upload Business Plan";
                return RedirectToAction("AttachmentsNewDeffered");
            }

            Attachments INCORPORATION = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "INCORPORATION").SingleOrDefault();
            if (INCORPORATION == null)
            {

                TempData["error"] = " Please upload   Certificate of Incorporation";
                return RedirectToAction("AttachmentsNewDeffered");
            }



            // With everything present, a deferred application goes to ResubmitNew instead of the
            // pick-up office page.
            return RedirectToAction("ResubmitNew");
        }
        
        
        
        /// <summary>
        /// The amendment checklist uses a different set of five names from new applications,
        /// checked in this order. Failures return to AttachmentsAmendments.
        /// </summary>
        public ActionResult ValidateAttachmentsAmendment()
        {

            // Get variable appliction number

            string ProjectCode = Session["ProjectCode"].ToString();


            // Each lookup needs an exact name match for the session's project. The uploaded row's
            // AttachmentName must therefore carry exactly this text, as PostAppoloadedFile stores
            // it.
            Attachments ApplicationLetter = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application Letter")
                .SingleOrDefault();

            if (ApplicationLetter == null)
            {

                TempData["error"] = " Please upload Application Letter";
                return RedirectToAction("AttachmentsAmendments");
            }


            Attachments TICCertificate = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "TIC Certificate")
                .SingleOrDefault();

            if (TICCertificate == null)
            {

                TempData["error"] = " Please upload TIC Certificate";
                return RedirectToAction("AttachmentsAmendments");
            }


            Attachments BrelaOfficalSearch = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Brela Offical Search")
                .SingleOrDefault();

            if (BrelaOfficalSearch == null)
            {

                TempData["error"] = " Please upload Brela Offical Search";
                return RedirectToAction("AttachmentsAmendments");
            }

            Attachments ProgresssReport = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Progresss Report")
                .SingleOrDefault();

            if (ProgresssReport == null)
            {

                TempData["error"] = " Please upload Progresss Report";
                return RedirectToAction("AttachmentsAmendments");
            }


            Attachments PicturesofyourProject = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Pictures of your Project")
                .SingleOrDefault();

            if (PicturesofyourProject == null)
            {

                TempData["error"] = " Please upload   Pictures of your Project";
                return RedirectToAction("AttachmentsAmendments");
            }




            // All five amendment attachments present, so the flow continues to amendment pick-up
            // office selection.
            return RedirectToAction("PickUpOfficeAmendment");




        }


        /// <summary>
        /// Expansion uses the new-application list plus "TIC Certificate", which is checked just
        /// before incorporation. Every failure returns to AttachmentsExpansion.
        /// </summary>
        public ActionResult ValidateAttachmentsExpansion()
        {
            // Get variable appliction number
            string ProjectCode = Session["ProjectCode"].ToString();


            Attachments ApplicationForm = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application Form").SingleOrDefault();
            if (ApplicationForm == null)
            {

                TempData["error"] = " Please upload Application form";
                return RedirectToAction("AttachmentsExpansion");
            }
            Attachments BankStatement = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Bank Statement").SingleOrDefault();
            if (BankStatement == null)
            {

                TempData["error"] = " Please upload Bank Statement";
                return RedirectToAction("AttachmentsExpansion");
            }
            Attachments BoardResolution = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Board Resolution").SingleOrDefault();
            if (BoardResolution == null)
            {

                TempData["error"] = " Please upload Board Resolution";
                return RedirectToAction("AttachmentsExpansion");
            }

            Attachments BusinessPlan = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Business Plan").SingleOrDefault();
            if (BusinessPlan == null)
            {

                TempData["error"] = " Please upload Business Plan";
                return RedirectToAction("AttachmentsExpansion");
            }


            Attachments TICCertificate = myContext.AttachmentsList
               .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "TIC Certificate")
               .SingleOrDefault();

            if (TICCertificate == null)
            {

                TempData["error"] = " Please upload TIC Certificate";
                return RedirectToAction("AttachmentsExpansion");
            }




            Attachments INCORPORATION = myContext.AttachmentsList.Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "INCORPORATION").SingleOrDefault();
            if (INCORPORATION == null)
            {

                TempData["error"] = " Please upload   Certificate of Incorporation";
                return RedirectToAction("AttachmentsExpansion");
            }


            // Six attachments found for the project; the flow moves on to expansion pick-up office
            // selection.
            return RedirectToAction("PickUpOfficeExpansion");
        }


        // deffered state
        public ActionResult ValidateAttachmentsAmendmentDeffered()
        {

            // Get variable appliction number

            string ProjectCode = Session["ProjectCode"].ToString();


            // Deferred amendment: the same five names and order as ValidateAttachmentsAmendment,
            // with failures returning to AttachmentsAmendmentDeffered.
            Attachments ApplicationLetter = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application Letter")
                .SingleOrDefault();

            if (ApplicationLetter == null)
            {

                TempData["error"] = " Please upload Application Letter";
                return RedirectToAction("AttachmentsAmendmentDeffered");
            }


            Attachments TICCertificate = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "TIC Certificate")
                .SingleOrDefault();

            if (TICCertificate == null)
            {

                TempData["error"] = " Please upload TIC Certificate";
                return RedirectToAction("AttachmentsAmendmentDeffered");
            }


            Attachments BrelaOfficalSearch = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Brela Offical Search")
                .SingleOrDefault();

            if (BrelaOfficalSearch == null)
            {

                TempData["error"] = " Please upload Brela Offical Search";
                return RedirectToAction("AttachmentsAmendmentDeffered");
            }

            Attachments ProgresssReport = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Progresss Report")
                .SingleOrDefault();

            if (ProgresssReport == null)
            {

                TempData["error"] = " Please upload Progresss Report";
                return RedirectToAction("AttachmentsAmendmentDeffered");
            }


            Attachments PicturesofyourProject = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Pictures of your Project")
                .SingleOrDefault();

            if (PicturesofyourProject == null)
            {

                TempData["error"] = " Please upload   Pictures of your Project";
                return RedirectToAction("AttachmentsAmendmentDeffered");
            }




            // When complete, the deferred amendment goes to ResubmitAmendment.
            return RedirectToAction("ResubmitAmendment");




        }



        /// <summary>
        /// The extension checklist has six names: the amendment list plus an application form,
        /// checked second. Failures return to AttachmentsExtension.
        /// </summary>
        public ActionResult ValidateAttachmentsExtension()
        {

            // Get variable appliction number

            string ProjectCode = Session["ProjectCode"].ToString();


            Attachments ApplicationLetter = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application Letter")
                .SingleOrDefault();

            if (ApplicationLetter == null)
            {

                TempData["error"] = " Please upload Application Letter";
                return RedirectToAction("AttachmentsExtension");
            }

            // The comparison runs in the database, so whether "Application form" matches a row
            // stored with a capital F depends on the column's collation, not on C# string rules.
            Attachments ApplicationForm = myContext.AttachmentsList
              .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application form")
              .SingleOrDefault();

            if (ApplicationForm == null)
            {

                TempData["error"] = " Please upload Application form ";
                return RedirectToAction("AttachmentsExtension");
            }

            Attachments TICCertificate = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "TIC Certificate")
                .SingleOrDefault();

            if (TICCertificate == null)
            {

                TempData["error"] = " Please upload TIC Certificate";
                return RedirectToAction("AttachmentsExtension");
            }


            Attachments BrelaOfficalSearch = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Brela Offical Search")
                .SingleOrDefault();

            if (BrelaOfficalSearch == null)
            {

                TempData["error"] = " Please upload Brela Offical Search";
                return RedirectToAction("AttachmentsExtension");
            }

            Attachments ProgresssReport = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Progresss Report")
                .SingleOrDefault();

            if (ProgresssReport == null)
            {

                TempData["error"] = " Please upload Progresss Report";
                return RedirectToAction("AttachmentsExtension");
            }


            Attachments PicturesofyourProject = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Pictures of your Project")
                .SingleOrDefault();

            if (PicturesofyourProject == null)
            {

                TempData["error"] = " Please upload   Pictures of your Project";
                return RedirectToAction("AttachmentsExtension");
            }

            // Only the extension validators set a success message before leaving. It tells the
            // user approval comes before a control number is generated.
            TempData["success"] = " Your application has been submitted , waiting for approval before generating control number";


            // A complete extension continues to extension pick-up office selection, carrying the
            // success message for one request.
            return RedirectToAction("PickUpOfficeExtension");




        }

        /// <summary>
        /// Deferred extension: the same six names as ValidateAttachmentsExtension, but the
        /// application form is checked fourth. Only the order of reported errors differs. Failures
        /// return to AttachmentsExtensionDeffered.
        /// </summary>
        public ActionResult ValidateAttachmentsExtensionDeffered()
        {

            // Get variable appliction number

            string ProjectCode = Session["ProjectCode"].ToString();


            Attachments ApplicationLetter = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application Letter")
                .SingleOrDefault();

            if (ApplicationLetter == null)
            {

                TempData["error"] = " Please upload Application Letter";
                return RedirectToAction("AttachmentsExtensionDeffered");
            }

            Attachments TICCertificate = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "TIC Certificate")
                .SingleOrDefault();

            if (TICCertificate == null)
            {

                TempData["error"] = " Please upload TIC Certificate";
                return RedirectToAction("AttachmentsExtensionDeffered");
            }


            Attachments BrelaOfficalSearch = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Brela Offical Search")
                .SingleOrDefault();

            if (BrelaOfficalSearch == null)
            {

                TempData["error"] = " Please upload Brela Offical Search";
                return RedirectToAction("AttachmentsExtensionDeffered");
            }

            Attachments ApplicationForm = myContext.AttachmentsList
              .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Application form")
              .SingleOrDefault();

            if (ApplicationForm == null)
            {

                TempData["error"] = " Please upload Application form ";
                return RedirectToAction("AttachmentsExtensionDeffered");
            }


            Attachments ProgresssReport = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Progresss Report")
                .SingleOrDefault();

            if (ProgresssReport == null)
            {

                TempData["error"] = " Please upload Progresss Report";
                return RedirectToAction("AttachmentsExtensionDeffered");
            }


            Attachments PicturesofyourProject = myContext.AttachmentsList
                .Where(t => t.ProjectCode == ProjectCode && t.AttachmentName == "Pictures of your Project")
                .SingleOrDefault();

            if (PicturesofyourProject == null)
            {

                TempData["error"] = " Please upload   Pictures of your Project";
                return RedirectToAction("AttachmentsExtensionDeffered");
            }

            TempData["success"] = " Your application has been submitted , waiting for approval before generating control number";


            // When complete, the deferred extension goes to ResubmitExtension with the same
            // success message.
            return RedirectToAction("ResubmitExtension");




        }



        // File  upload

        // This logic checks whether file is uploaded and is pdf  then uplods to server
        [HttpPost]
        public ActionResult PostAppoloadedFile(HttpPostedFileBase UploadedPdf, Attachments model)
        {

            // A missing file or file name becomes "", whose extension is "", so it falls to the
            // non-PDF branch. For "Plan.pdf" this yields ".PDF", and the check passes whatever the
            // case of the original extension.
            string FileExtension = Path.GetExtension(UploadedPdf?.FileName ?? "").ToUpper();

            // Only the extension is tested; the file content is not inspected.
            if (FileExtension == ".PDF")
            {

                // Get variable appliction number
                string ProjectCode = Session["ProjectCode"].ToString();


                // Check if file already exists

                var ListedAttachemnts = myContext.AttachmentsList.Where(t => t.AttachmentName == model.AttachmentName && t.ProjectCode == ProjectCode).SingleOrDefault();
                // If a row already exists for this name and project, nothing is written, and the
                // user is told it is already uploaded. This keeps at most one row per name through
                // this path, which the validators' SingleOrDefault relies on.
                if (ListedAttachemnts == null)
                {


                    // grabs value of where application is stored
                    string folderPath = System.Configuration.ConfigurationManager.AppSettings["AttachmentsFolder"] + Session["ProjectCode"].ToString();


                    // The size limit reads the bound model's UploadedPdf, while the extension test
                    // and the save use the UploadedPdf parameter. A file of 1 to 7,000,000 bytes
                    // passes; zero bytes or more goes to the size message.
                    if (model.UploadedPdf != null && model.UploadedPdf.ContentLength > 0 && model.UploadedPdf.ContentLength <= 7000000)
                    {
                        try
                        {


                            // The AttachmentsFolder setting is joined to the project code with no
                            // separator in between. For each project to get its own directory, the
                            // setting must end with one.
                            string fileNameWithPath = null;


                            // Declare variable filename
                            string FileName = model.AttachmentName + FileExtension;

                            // The folder is normalised to end in exactly one separator, so
                            // "root/P1" becomes "root/P1/". A sibling like "root/P12/x" then
                            // cannot pass the prefix test meant for P1.
                            string fullFolderPath = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                            // GetFullPath resolves any ".." in the attachment name. A name
                            // "../P2/x" under root/P1 resolves to root/P2/x.PDF, which fails the
                            // check below.
                            fileNameWithPath = Path.GetFullPath(Path.Combine(folderPath, FileName));

                            // The prefix is compared without regard to case, as Windows paths are.
                            // Any target outside the project folder is rejected before a directory
                            // is created or a file is written.
                            if (!fileNameWithPath.StartsWith(fullFolderPath, StringComparison.OrdinalIgnoreCase))
                            {
                                TempData["error"] = "Error!... Failed to upload attachement";
                                return RedirectToAction("AttachmentsNew");
                            }


                            // Checks if the folder exist
                            if (!Directory.Exists(folderPath))
                            {

                                // This create if folder do not exist
                                Directory.CreateDirectory(folderPath);
                            }


                            // Prepare model data for database
                            UploadedPdf.SaveAs(fileNameWithPath);




                            // Save model to database

                            Attachments modelPost = new Attachments
                            {


                                 AttachmentPath = Session["ProjectCode"].ToString() + "/" + FileName,
                                ProjectCode = Session["ProjectCode"].ToString(),
                                UploadedBy = Session["CompanyEmail"].ToString(),
                                UploadedDate = DateTime.Now,
                                AttachmentName = model.AttachmentName


                            };

                            // Save Model to database
                            myContext.AttachmentsList.Add(modelPost);
                            // The file is written to disk before the row is saved. If SaveChanges
                            // throws, the file stays, no row exists, and a later upload of the
                            // same name passes the existence check again.
                            myContext.SaveChanges();
                            // The stored path is relative to the attachments folder (project code,
                            // slash, file name), so the configured root can change without
                            // rewriting rows.
                            TempData["success"] = model.AttachmentName + "     successfully saved";
                            // Every outcome of this action returns to AttachmentsNew, whichever
                            // checklist the upload belonged to.
                            return RedirectToAction("AttachmentsNew");



                        }

                        catch (Exception x)
                        {
                            // Any failure while resolving the path, creating the folder, saving
                            // the file or writing the row ends here with one generic message.
                            TempData["error"] = "Error!... Failed to upload attachement";

                            return RedirectToAction("AttachmentsNew");
                        }
                    }


                    else
                    {


                       // Reached when the model's file is null, empty or larger than 7,000,000
                       // bytes.
                       TempData["error"] = "Maximum file size  7Mb";
                        return RedirectToAction("AttachmentsNew");
                    }




                }


                else
                {
                    // Reported as success, since the required attachment is already on record for
                    // this project.
                    TempData["success"] = model.AttachmentName + "     Already uploaded";
                    return RedirectToAction("AttachmentsNew");
                }



            }

            else
            {
                // No file, or a file whose extension is not .pdf in any case.
                TempData["error"] = "Please upload pdf file";
                return RedirectToAction("AttachmentsNew");
            }



        }


        // New project code (also the investor number): the date and time to the second and two random digits, drawn again while taken
        private string GenerateINo()
        {
            // Builds "P" plus a 12-digit local timestamp plus a two-digit suffix, for 15
            // characters in all.
            long suffix;
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[4];
                rng.GetBytes(bytes);
                // The 32-bit value modulo 90 lies in 0 to 89, so the suffix is always 10 to 99 and
                // always two digits. For example, 1234 % 90 = 64 gives suffix 74.
                suffix = 10 + (BitConverter.ToUInt32(bytes, 0) % 90);
            }
            string code = "P" + DateTime.Now.ToString("yyMMddHHmmss") + suffix.ToString();
            // Uniqueness is checked only against StepsManagements.ProjectCode. A clash draws a new
            // suffix, and possibly a new second, by calling itself again.
            return myContext.StepsManagements.Any(t => t.ProjectCode == code) ? GenerateINo() : code;
        }

        // Prefix of the file names stored by the deferred uploads, so a resubmitted file keeps its earlier copy
        private string GenerateINoCN()
        {
            // Gives 14 timestamp digits plus an underscore, 15 characters. Two calls within the
            // same second return the same prefix.
            return DateTime.Now.ToString("yyyyMMddHHmmss") + "_";
        }

    }
}
