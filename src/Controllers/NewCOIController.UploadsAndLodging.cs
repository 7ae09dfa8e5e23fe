/*
 * Takes PDF attachments for a project and starts new applications. Each of the six upload actions
 * follows the same path. It checks that the uppercased extension is .PDF and rejects a name
 * already recorded for the session's project. It then checks the size of the bound file and uses
 * EnsureInsideFolder to confirm that the target stays inside the project folder. Finally it writes
 * the file, adds an Attachments row and redirects with a TempData message to the page for that
 * application kind. The Loadge actions find the user's company profile by session email, add a
 * step-one StepsManagement row and put a new ProjectCode in session, which every upload then reads
 * to choose its folder and record. The ShowComplete actions rebuild the location lists on a saved
 * profile for display.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.IO;
using System.Data.Entity;
using System.Data.Entity.Validation;
using LANVIRIA.Repositories;
using LANVIRIA.Models;


namespace LANVIRIA.Controllers
{
    public partial class NewCOIController : Controller
    {
        /// <summary>
        /// Handles an attachment upload for an expansion application. Every outcome, success or
        /// failure, redirects to AttachmentsExpansion and leaves its message in TempData under
        /// "error" or "success".
        /// </summary>
        [HttpPost]
        public ActionResult PostAppoloadedFileExpansion(HttpPostedFileBase UploadedPdf, Attachments model)
        {
            // A request that carries no file part has no extension and gets the PDF message below.
            // Only the extension is checked, not the file content.
            string extension = Path.GetExtension(UploadedPdf?.FileName ?? "").ToUpper();

            // Because of the ToUpper above, report.pdf and report.Pdf both match. A name such as
            // report.pdf.exe yields .EXE and is refused.
            if (extension == ".PDF")
            {
                // A ProjectCode must already be in session, put there by one of the Loadge
                // actions. Without it, ToString on null throws here, before any check and outside
                // the try, so no TempData message is set.
                string ProjectCode = Session["ProjectCode"].ToString();
                // Duplicates are matched on AttachmentName within the current project only, so the
                // same name can exist under another project code. SingleOrDefault throws if two
                // rows already match, and that exception is not caught by the try further down.
                var checkattachemnt = myContext.AttachmentsList.SingleOrDefault(t => t.AttachmentName == model.AttachmentName && t.ProjectCode == ProjectCode);



                if (checkattachemnt == null)
                {

                    // Declared before the try and filled inside it only once the size checks pass.
                    string fileName3 = null;
                    // The project code is appended to the setting with no separator. With a
                    // setting of C:\Files\ and code ABC the folder is C:\Files\ABC, but a setting
                    // without the trailing backslash would give C:\FilesABC.
                    string path = System.Configuration.ConfigurationManager.AppSettings["AttachmentsFolder"] + Session["ProjectCode"].ToString();
                    // The size is read from the file bound onto the model, while the bytes saved
                    // further down come from the UploadedPdf parameter.
                    if (model.UploadedPdf != null && model.UploadedPdf.ContentLength > 0)
                    {
                        // The limit is 7,000,000 bytes, so a file of 7,000,000 bytes passes and
                        // one of 7,000,001 is refused.
                        if (model.UploadedPdf.ContentLength > 7000000)
                        {
                            TempData["error"] = "Maximum file size  7Mb";
                            return RedirectToAction("AttachmentsExpansion");
                        }
                        else
                        {

                            try
                            {
                                // The stored file name is the user's attachment name plus the
                                // uppercased extension. An attachment named Licence is therefore
                                // saved as Licence.PDF. A null name would give just .PDF.
                                fileName3 = model.AttachmentName + extension;
                                // The path is checked before the folder is created, so a rejected
                                // name leaves nothing on disk. The InvalidOperationException it
                                // throws lands in the catch below and is shown as the generic
                                // upload failure.
                                EnsureInsideFolder(path, fileName3);


                                // CreateDirectory also builds any missing parent folders, and it
                                // does nothing if the folder already exists, so the first upload
                                // for a project creates its folder.
                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);

                                }
                                string path3 = Path.Combine(path, fileName3);

                                // The file is written before the row is saved. If SaveChanges
                                // throws, the file stays on disk with no Attachments row, and the
                                // catch still reports a failure.
                                UploadedPdf.SaveAs(path3);

                                // Only the fields set below are filled. The posted model supplies
                                // nothing but AttachmentName.
                                Attachments newad = new Attachments();

                                // The stored path is relative to the configured AttachmentsFolder
                                // and uses a forward slash, for example ABC/Licence.PDF, rather
                                // than the full disk path built above.
                                newad.AttachmentPath = Session["ProjectCode"].ToString() + "/" + fileName3;
                                newad.ProjectCode = Session["ProjectCode"].ToString();
                                // A CompanyEmail must also be in session, or ToString on null
                                // throws. That happens inside the try, so it is reported as an
                                // upload failure after the file has already been written.
                                newad.UploadedBy = Session["CompanyEmail"].ToString();
                                newad.UploadedDate = DateTime.Now;
                                newad.AttachmentName = model.AttachmentName;
                                myContext.AttachmentsList.Add(newad);

                                // This call persists the new Attachments row. Any validation or
                                // database error here is caught below.
                                myContext.SaveChanges();
                                TempData["success"] = model.AttachmentName + "     successfully saved";

                                return RedirectToAction("AttachmentsExpansion");
                            }
                            catch (Exception ex)
                            {
                                // One message covers every failure in the try: the path check,
                                // folder creation, the disk write and the database save. The
                                // exception details are not passed to the page.
                                TempData["error"] = "Error!...Failed to upload attachement";
                                return RedirectToAction("AttachmentsExpansion");

                            }







                        }
                    }
                    else
                    {
                        // This branch is reached when the bound file is absent or has zero length,
                        // yet it shows the same size message as an oversized file.
                        TempData["error"] = "Maximum file size  7Mb";
                        return RedirectToAction("AttachmentsExpansion");
                    }
                }
                else
                {
                    // A repeated name is refused before the size check or any disk access, so an
                    // existing file is never overwritten through this action.
                    TempData["error"] = model.AttachmentName + " Already uploaded" ;
                    return RedirectToAction("AttachmentsExpansion");
                }
            }


            else
            {
                // Also reached when the request had no file part at all, because the extension is
                // then empty.
                TempData["error"] = "Please pdf file only ";
                return RedirectToAction("AttachmentsExpansion");
            }
        }
        /// <summary>
        /// Runs the same steps as PostAppoloadedFileExpansion, but every outcome redirects to
        /// AttachmentsAmendments.
        /// </summary>
        [HttpPost]
        public ActionResult PostAppoloadedFileAmendment(HttpPostedFileBase UploadedPdf, Attachments model)
        {
            // With no posted file the null-conditional yields an empty name, so the extension is
            // empty and the request falls to the PDF-only message.
            string extension = Path.GetExtension(UploadedPdf?.FileName ?? "").ToUpper();

            if (extension == ".PDF")
            {
                // Like the other upload actions, this requires ProjectCode in session. A missing
                // value throws here, outside the try.
                string ProjectCode = Session["ProjectCode"].ToString();
                // The duplicate rule is shared with the other upload actions: name plus project
                // code, and SingleOrDefault throws if two rows already match.
                var checkattachemnt = myContext.AttachmentsList.SingleOrDefault(t => t.AttachmentName == model.AttachmentName && t.ProjectCode == ProjectCode);



                if (checkattachemnt == null)
                {

                    string fileName3 = null;
                    // The folder is the configured root with the project code appended directly,
                    // the same layout that every upload action writes to.
                    string path = System.Configuration.ConfigurationManager.AppSettings["AttachmentsFolder"] + Session["ProjectCode"].ToString();
                    // The size is taken from model.UploadedPdf, while the bytes come from the
                    // UploadedPdf parameter.
                    if (model.UploadedPdf != null && model.UploadedPdf.ContentLength > 0)
                    {
                        // This uses the same 7,000,000-byte ceiling as the other upload actions.
                        if (model.UploadedPdf.ContentLength > 7000000)
                        {
                            TempData["error"] = "Maximum file size  7Mb";
                            return RedirectToAction("AttachmentsAmendments");
                        }
                        else
                        {

                            try
                            {
                                // The name takes the form AttachmentName plus .PDF, with no
                                // prefix, so two projects can each hold a file with the same name
                                // in separate folders.
                                fileName3 = model.AttachmentName + extension;
                                // A name that resolves outside the project folder throws, and the
                                // catch reports it as a failed upload.
                                EnsureInsideFolder(path, fileName3);


                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);

                                }
                                string path3 = Path.Combine(path, fileName3);

                                // The file is saved under the name just checked, and the database
                                // row is added only afterwards.
                                UploadedPdf.SaveAs(path3);

                                Attachments newad = new Attachments();

                                // The stored path stays relative, ProjectCode/FileName, matching
                                // the other upload actions.
                                newad.AttachmentPath = Session["ProjectCode"].ToString() + "/" + fileName3;
                                newad.ProjectCode = Session["ProjectCode"].ToString();
                                newad.UploadedBy = Session["CompanyEmail"].ToString();
                                newad.UploadedDate = DateTime.Now;
                                newad.AttachmentName = model.AttachmentName;
                                myContext.AttachmentsList.Add(newad);

                                // If this save fails, the file written above remains on disk
                                // without a row.
                                myContext.SaveChanges();
                                TempData["success"] = model.AttachmentName + "     successfully saved";

                                return RedirectToAction("AttachmentsAmendments");
                            }
                            catch (Exception ex)
                            {
                                // This reports any failure inside the try with a single fixed
                                // text.
                                TempData["error"] = "Error!...Failed to upload attachement";
                                return RedirectToAction("AttachmentsAmendments");

                            }







                        }
                    }
                    else
                    {
                        // An absent or empty bound file gets the size message here too.
                        TempData["error"] = "Maximum file size  7Mb";
                        return RedirectToAction("AttachmentsAmendments");
                    }
                }
                else
                {
                    // A repeated name is reported under the success key in this action, while
                    // PostAppoloadedFileExpansion uses the error key.
                    TempData["success"] = model.AttachmentName + "    Already Uploaded";
                    return RedirectToAction("AttachmentsAmendments");
                }
            }


            else
            {
                // The non-PDF message here differs in wording from PostAppoloadedFileExpansion and
                // redirects to the amendment page.
                TempData["error"] = "Please upload pdf documents only";
                return RedirectToAction("AttachmentsAmendments");
            }
        }
        /// <summary>
        /// Runs the same steps as PostAppoloadedFileAmendment, except that the stored file name
        /// gets a prefix. Every outcome redirects to AttachmentsAmendmentDeffered.
        /// </summary>
        [HttpPost]
        public ActionResult PostAppoloadedFileAmendmentDeffered(HttpPostedFileBase UploadedPdf, Attachments model)
        {
            string extension = Path.GetExtension(UploadedPdf?.FileName ?? "").ToUpper();

            if (extension == ".PDF")
            {
                string ProjectCode = Session["ProjectCode"].ToString();
                // The duplicate check still uses the bare AttachmentName, not the prefixed file
                // name built below.
                var checkattachemnt = myContext.AttachmentsList.SingleOrDefault(t => t.AttachmentName == model.AttachmentName && t.ProjectCode == ProjectCode);



                if (checkattachemnt == null)
                {

                    string fileName3 = null;
                    string path = System.Configuration.ConfigurationManager.AppSettings["AttachmentsFolder"] + Session["ProjectCode"].ToString();
                    // The size is read from the model's file and the bytes from the parameter, as
                    // in the other upload actions.
                    if (model.UploadedPdf != null && model.UploadedPdf.ContentLength > 0)
                    {
                        if (model.UploadedPdf.ContentLength > 7000000)
                        {
                            // Files over 7,000,000 bytes stop here, before the name is generated
                            // or anything is written.
                            TempData["error"] = "Maximum file size  7Mb";
                            return RedirectToAction("AttachmentsAmendmentDeffered");
                        }
                        else
                        {

                            try
                            {
                                // GenerateINoCN is placed before the attachment name, so the file
                                // on disk and the name the duplicate check sees are different
                                // strings.
                                fileName3 = GenerateINoCN()+model.AttachmentName + extension;
                                // The check is applied to the prefixed name, so the prefix is part
                                // of what must resolve inside the folder.
                                EnsureInsideFolder(path, fileName3);


                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);

                                }
                                string path3 = Path.Combine(path, fileName3);

                                // The file is written under the prefixed name.
                                UploadedPdf.SaveAs(path3);

                                Attachments newad = new Attachments();

                                // AttachmentPath holds the prefixed file name while AttachmentName
                                // below holds the bare one, so code that opens the file has to go
                                // by AttachmentPath.
                                newad.AttachmentPath = Session["ProjectCode"].ToString() + "/" + fileName3;
                                newad.ProjectCode = Session["ProjectCode"].ToString();
                                newad.UploadedBy = Session["CompanyEmail"].ToString();
                                newad.UploadedDate = DateTime.Now;
                                newad.AttachmentName = model.AttachmentName;
                                myContext.AttachmentsList.Add(newad);

                                // A failure here leaves the prefixed file on disk and sends
                                // control to the catch.
                                myContext.SaveChanges();
                                TempData["success"] =  model.AttachmentName+ "     successfully saved" ;

                                return RedirectToAction("AttachmentsAmendmentDeffered");
                            }
                            catch (Exception ex)
                            {
                                // This reports every failure inside the try as one fixed message.
                                TempData["error"] = "Error!...Failed to upload attachement";
                                return RedirectToAction("AttachmentsAmendmentDeffered");

                            }







                        }
                    }
                    else
                    {
                        // An absent or zero-length bound file gets the size message.
                        TempData["error"] = "Maximum file size  7Mb";
                        return RedirectToAction("AttachmentsAmendmentDeffered");
                    }
                }
                else
                {
                    // A repeated name is reported through the success key.
                    TempData["success"] = model.AttachmentName + "    Already Uploaded";
                    return RedirectToAction("AttachmentsAmendmentDeffered");
                }
            }


            else
            {
                // Requests whose file is not named .pdf in any case, or that carry no file, end
                // here.
                TempData["error"] = "Please upload pdf documents only";
                return RedirectToAction("AttachmentsAmendmentDeffered");
            }
        }
        /// <summary>
        /// Runs the same steps as PostAppoloadedFileExpansion but redirects to
        /// AttachmentsExtension. Two of its rejections set no TempData message.
        /// </summary>
        [HttpPost]
        public ActionResult PostAppoloadedFileExtension(HttpPostedFileBase UploadedPdf, Attachments model)
        {
            // An absent file part gives an empty extension and ends in the PDF-only branch.
            string extension = Path.GetExtension(UploadedPdf?.FileName ?? "").ToUpper();

            if (extension == ".PDF")
            {
                // A missing ProjectCode in session throws here, outside the try.
                string ProjectCode = Session["ProjectCode"].ToString();
                // Duplicates are matched on name plus project code. SingleOrDefault throws if two
                // rows already match.
                var checkattachemnt = myContext.AttachmentsList.SingleOrDefault(t => t.AttachmentName == model.AttachmentName && t.ProjectCode == ProjectCode);



                if (checkattachemnt == null)
                {

                    string fileName3 = null;
                    string path = System.Configuration.ConfigurationManager.AppSettings["AttachmentsFolder"] + Session["ProjectCode"].ToString();
                    if (model.UploadedPdf != null && model.UploadedPdf.ContentLength > 0)
                    {
                        // An oversized file is refused with no TempData message, unlike the
                        // amendment and expansion actions.
                        if (model.UploadedPdf.ContentLength > 7000000)
                        {
                            return RedirectToAction("AttachmentsExtension");
                        }
                        else
                        {

                            try
                            {
                                // The stored name is the attachment name plus .PDF, with no
                                // prefix.
                                fileName3 = model.AttachmentName + extension;
                                // A name that escapes the project folder throws here, and the
                                // catch below handles it.
                                EnsureInsideFolder(path, fileName3);


                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);

                                }
                                string path3 = Path.Combine(path, fileName3);

                                // The file is written before its row is saved.
                                UploadedPdf.SaveAs(path3);

                                Attachments newad = new Attachments();

                                // The relative path ProjectCode/FileName is what the other upload
                                // actions store as well.
                                newad.AttachmentPath = Session["ProjectCode"].ToString() + "/" + fileName3;
                                newad.ProjectCode = Session["ProjectCode"].ToString();
                                newad.UploadedBy = Session["CompanyEmail"].ToString();
                                newad.UploadedDate = DateTime.Now;
                                newad.AttachmentName = model.AttachmentName;
                                myContext.AttachmentsList.Add(newad);

                                // If this save throws, the file already written remains on disk.
                                myContext.SaveChanges();
                                TempData["success"] = model.AttachmentName + "     successfully saved";

                                return RedirectToAction("AttachmentsExtension");
                            }
                            catch (Exception ex)
                            {
                                // All failures inside the try share this message.
                                TempData["error"] = "Error!...Failed to upload attachement";
                                return RedirectToAction("AttachmentsExtension");

                            }







                        }
                    }
                    else
                    {
                        // An absent or zero-length bound file redirects with no message.
                        return RedirectToAction("AttachmentsExtension");
                    }
                }
                else
                {
                    // A repeated name is reported through the success key.
                    TempData["success"] = model.AttachmentName + "     Already Uploaded";
                    return RedirectToAction("AttachmentsExtension");
                }
            }


            else
            {
                // This is the branch for non-PDF names and requests with no file.
                TempData["error"] = "Please upload pdf documents only";
                return RedirectToAction("AttachmentsExtension");
            }
        }
        /// <summary>
        /// Combines the prefixed file name of PostAppoloadedFileAmendmentDeffered with the silent
        /// size rejections of PostAppoloadedFileExtension. Every outcome redirects to
        /// AttachmentsExtensionDeffered.
        /// </summary>
        [HttpPost]
        public ActionResult PostAppoloadedFileExtensionDeffered(HttpPostedFileBase UploadedPdf, Attachments model)
        {
            // An empty extension from a missing file part leads to the PDF-only branch.
            string extension = Path.GetExtension(UploadedPdf?.FileName ?? "").ToUpper();

            if (extension == ".PDF")
            {
                // Requires ProjectCode in session, like every upload action here.
                string ProjectCode = Session["ProjectCode"].ToString();
                // The duplicate check uses the bare name, while the file written below carries a
                // prefix.
                var checkattachemnt = myContext.AttachmentsList.SingleOrDefault(t => t.AttachmentName == model.AttachmentName && t.ProjectCode == ProjectCode);



                if (checkattachemnt == null)
                {

                    string fileName3 = null;
                    string path = System.Configuration.ConfigurationManager.AppSettings["AttachmentsFolder"] + Session["ProjectCode"].ToString();
                    if (model.UploadedPdf != null && model.UploadedPdf.ContentLength > 0)
                    {
                        if (model.UploadedPdf.ContentLength > 7000000)
                        {
                            // An oversized file redirects with no TempData message.
                            return RedirectToAction("AttachmentsExtensionDeffered");
                        }
                        else
                        {

                            try
                            {
                                // The prefix from GenerateINoCN comes before the attachment name,
                                // and the whole name is then path-checked.
                                fileName3 = GenerateINoCN()+ model.AttachmentName + extension;
                                EnsureInsideFolder(path, fileName3);


                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);

                                }
                                string path3 = Path.Combine(path, fileName3);

                                // The file is written under the prefixed name.
                                UploadedPdf.SaveAs(path3);

                                Attachments newad = new Attachments();

                                // The stored relative path carries the prefixed name, and
                                // AttachmentName keeps the bare one.
                                newad.AttachmentPath = Session["ProjectCode"].ToString() + "/" + fileName3;
                                newad.ProjectCode = Session["ProjectCode"].ToString();
                                newad.UploadedBy = Session["CompanyEmail"].ToString();
                                newad.UploadedDate = DateTime.Now;
                                newad.AttachmentName = model.AttachmentName;
                                myContext.AttachmentsList.Add(newad);

                                // A failure here leaves the written file in place and goes to the
                                // catch.
                                myContext.SaveChanges();
                                TempData["success"] = model.AttachmentName + "     successfully saved";

                                return RedirectToAction("AttachmentsExtensionDeffered");
                            }
                            catch (Exception ex)
                            {
                                // One message covers every failure in the try.
                                TempData["error"] = "Error!...Failed to upload attachement";
                                return RedirectToAction("AttachmentsExtensionDeffered");

                            }







                        }
                    }
                    else
                    {
                        // An absent or zero-length bound file redirects silently.
                        return RedirectToAction("AttachmentsExtensionDeffered");
                    }
                }
                else
                {
                    // A repeated name is reported under the success key.
                    TempData["success"] = model.AttachmentName + "     Already Uploaded";
                    return RedirectToAction("AttachmentsExtensionDeffered");
                }
            }


            else
            {
                // This is the branch for non-PDF names and requests with no file.
                TempData["error"] = "Please upload pdf documents only";
                return RedirectToAction("AttachmentsExtensionDeffered");
            }
        }
        /// <summary>
        /// Handles the same flow as PostAppoloadedFileExtensionDeffered, including the prefixed
        /// name and silent size rejections, for the AttachmentsNewDeffered page.
        /// </summary>
        [HttpPost]
        public ActionResult PostAppoloadedFileNewDeffered(HttpPostedFileBase UploadedPdf, Attachments model)
        {
            // A missing file part leaves the extension empty and ends in the final else.
            string extension = Path.GetExtension(UploadedPdf?.FileName ?? "").ToUpper();

            if (extension == ".PDF")
            {
                // A ProjectCode must be in session, or ToString on null throws here.
                string ProjectCode = Session["ProjectCode"].ToString();                
                // Only the bare name plus project code is checked for duplicates.
                var checkattachemnt = myContext.AttachmentsList.SingleOrDefault(t => t.AttachmentName == model.AttachmentName && t.ProjectCode == ProjectCode);



                if (checkattachemnt == null)
                {

                    string fileName3 = null;                  
                    string path = System.Configuration.ConfigurationManager.AppSettings["AttachmentsFolder"] + Session["ProjectCode"].ToString();
                    if (model.UploadedPdf != null && model.UploadedPdf.ContentLength > 0)
                    {
                        if (model.UploadedPdf.ContentLength > 7000000)
                        {
                            // An oversized file is refused with no message.
                            return RedirectToAction("AttachmentsNewDeffered");
                        }
                        else
                        {

                            try
                            {
                                // The stored file gets the GenerateINoCN prefix ahead of the
                                // attachment name.
                                fileName3 = GenerateINoCN()+ model.AttachmentName + extension;
                                // The prefixed name must still resolve inside the project folder,
                                // or the catch reports a failure.
                                EnsureInsideFolder(path, fileName3);


                                if (!Directory.Exists(path))
                                {
                                    Directory.CreateDirectory(path);

                                }
                                string path3 = Path.Combine(path, fileName3);

                                // The disk write happens before the database save.
                                UploadedPdf.SaveAs(path3);

                                Attachments newad = new Attachments();

                                // AttachmentPath keeps the prefixed file name relative to the
                                // configured folder.
                                newad.AttachmentPath = Session["ProjectCode"].ToString() + "/" + fileName3;
                                newad.ProjectCode = Session["ProjectCode"].ToString();
                                newad.UploadedBy = Session["CompanyEmail"].ToString();
                                newad.UploadedDate = DateTime.Now;
                                newad.AttachmentName = model.AttachmentName;
                                myContext.AttachmentsList.Add(newad);

                                // If this save fails, the file stays on disk without a row.
                                myContext.SaveChanges();
                                TempData["success"] = model.AttachmentName + "     successfully saved";

                                return RedirectToAction("AttachmentsNewDeffered");
                            }
                            catch (Exception ex)
                            {
                                // Every failure inside the try gives this same message.
                                TempData["error"] = "Error!...Failed to upload attachement";
                                return RedirectToAction("AttachmentsNewDeffered");

                            }







                        }
                    }
                    else
                    {
                        // An absent or zero-length bound file redirects with no message.
                        return RedirectToAction("AttachmentsNewDeffered");
                    }
                }
                else
                {
                    // A repeated name is reported through the success key.
                    TempData["success"] = model.AttachmentName + "     Already uploaded";
                    return RedirectToAction("AttachmentsNewDeffered");
                }
            }


            else
            {
                // Non-PDF names and requests with no file end here.
                TempData["error"] = "Please upload pdf file";
                return RedirectToAction("AttachmentsNewDeffered");
            }
        }

        /// <summary>
        /// Starts a new application when the signed-in company already has a saved profile.
        /// Otherwise it shows the company form. When a profile is found it opens the ProjectDetails
        /// form.
        /// </summary>
        public ActionResult LoadgeNewCOI()
        {
            CompanyRepository repository = new CompanyRepository();
            // The empty profile model is built before the lookup but is only used when no saved
            // profile exists.
            CompanyProfileExternal profile = repository.CreateLocation();
            // A CompanyEmail must be in session, or ToString on null throws.
            var Username = Session["CompanyEmail"].ToString();
            // Profiles are looked up by the AddedBy field. SingleOrDefault throws if the same
            // email has added more than one profile.
            var checkIfCompanyProfileSaved = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (checkIfCompanyProfileSaved != null)
            {
                StepsManagement stepsManagement = new StepsManagement();
                stepsManagement.CompanyName = checkIfCompanyProfileSaved.CompanyName;
                // A new application starts at step 1, with its evaluation status at Company
                // Details and marked as not submitted. ApplicationType is what separates this
                // action from the other Loadge actions.
                stepsManagement.StepNo = "1";
                stepsManagement.CreatedDate = DateTime.Now;
                stepsManagement.CompanyTIN = checkIfCompanyProfileSaved.CompanyTIN;
                stepsManagement.CompanyEmail = Username;
                stepsManagement.UpdatedDate = DateTime.Now;
                stepsManagement.EvaluationStatus = "Company Details";
                stepsManagement.SubmittedStatus = "Not Submitted";
                stepsManagement.ApplicationType = "New";
                // These session values stand in for the saved profile on later pages.
                Session["CompanyName"] = checkIfCompanyProfileSaved.CompanyName;
                Session["CompanyTIN"] = checkIfCompanyProfileSaved.CompanyTIN;
                // Each call stores a new project code and replaces any earlier one in session.
                // Reloading this action therefore adds another StepsManagement row, and later
                // uploads go to the new code's folder and records.
                Session["ProjectCode"] = GenerateINo();
                // The row takes the same code that was just put in session, so the step record and
                // its uploads share one key.
                stepsManagement.ProjectCode = Session["ProjectCode"].ToString();



                myContext.StepsManagements.Add(stepsManagement);
                // The row is saved before the next form is shown, so the application exists even
                // if that form is never completed.
                myContext.SaveChanges();

                ProjectRepository proRep = new ProjectRepository();
                ProjectProfileExternal projectProfile = proRep.CreateLocation();
                // This returns the blank project form built by ProjectRepository.
                return View("ProjectDetails", projectProfile);
            }
            else
            {
                // With no saved profile, nothing is written and the company form is shown with the
                // lists prepared above.
                return View("LoadgeNewCOI", profile);
            }




        }

        /// <summary>
        /// Follows LoadgeNewCOI with ApplicationType Expansion, opening ExpansionProject when a
        /// profile exists and LoadgeNewExpansion when none does.
        /// </summary>
        public ActionResult LoadgeNewExpansion()
        {
            CompanyRepository repository = new CompanyRepository();
            CompanyProfileExternal profile = repository.CreateLocation();
            // Requires CompanyEmail in session.
            var Username = Session["CompanyEmail"].ToString();
            // This throws if two profiles share the same AddedBy.
            var checkIfCompanyProfileSaved = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (checkIfCompanyProfileSaved != null)
            {
                StepsManagement stepsManagement = new StepsManagement();
                stepsManagement.CompanyName = checkIfCompanyProfileSaved.CompanyName;
                stepsManagement.StepNo = "1";
                stepsManagement.CreatedDate = DateTime.Now;
                stepsManagement.CompanyTIN = checkIfCompanyProfileSaved.CompanyTIN;
                stepsManagement.CompanyEmail = Username;
                stepsManagement.UpdatedDate = DateTime.Now;
                // The application type is the only step field that differs from LoadgeNewCOI.
                stepsManagement.ApplicationType = "Expansion";
                stepsManagement.EvaluationStatus = "Company Details";
                stepsManagement.SubmittedStatus = "Not Submitted";
                Session["CompanyName"] = checkIfCompanyProfileSaved.CompanyName;
                Session["CompanyTIN"] = checkIfCompanyProfileSaved.CompanyTIN;
                // This replaces any earlier project code in session and adds one more step row on
                // every call.
                Session["ProjectCode"] = GenerateINo();
                stepsManagement.ProjectCode = Session["ProjectCode"].ToString();



                myContext.StepsManagements.Add(stepsManagement);
                // The step row is saved before the view is returned.
                myContext.SaveChanges();

                ProjectRepository proRep = new ProjectRepository();
                ProjectProfileExternal projectProfile = proRep.CreateLocation();
                // The expansion project form receives a blank project profile.
                return View("ExpansionProject", projectProfile);
            }
            else
            {
                // Without a saved profile, nothing is written.
                return View("LoadgeNewExpansion", profile);
            }




        }
        /// <summary>
        /// Follows LoadgeNewCOI with ApplicationType Amendment, opening AmendmentApplication when a
        /// profile exists.
        /// </summary>
        public ActionResult LoadgeNewAmendment()
        {
            CompanyRepository repository = new CompanyRepository();
            CompanyProfileExternal profile = repository.CreateLocation();
            // Requires CompanyEmail in session.
            var Username = Session["CompanyEmail"].ToString();
            // SingleOrDefault throws if more than one profile matches the email.
            var checkIfCompanyProfileSaved = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (checkIfCompanyProfileSaved != null)
            {
                StepsManagement stepsManagement = new StepsManagement();
                stepsManagement.CompanyName = checkIfCompanyProfileSaved.CompanyName;
                stepsManagement.StepNo = "1";
                stepsManagement.CreatedDate = DateTime.Now;
                stepsManagement.CompanyTIN = checkIfCompanyProfileSaved.CompanyTIN;
                stepsManagement.CompanyEmail = Username;
                stepsManagement.UpdatedDate = DateTime.Now;
                // This marks the new step row as an amendment.
                stepsManagement.ApplicationType = "Amendment";
                stepsManagement.EvaluationStatus = "Company Details";
                stepsManagement.SubmittedStatus = "Not Submitted";
               
                Session["CompanyName"] = checkIfCompanyProfileSaved.CompanyName;
                Session["CompanyTIN"] = checkIfCompanyProfileSaved.CompanyTIN;
                // Each call adds a new project code and a new step row.
                Session["ProjectCode"] = GenerateINo();
                stepsManagement.ProjectCode = Session["ProjectCode"].ToString();



                myContext.StepsManagements.Add(stepsManagement);
                // The row is saved before the amendment view is shown.
                myContext.SaveChanges();

                ProjectRepository proRep = new ProjectRepository();
                ProjectProfileExternal projectProfile = proRep.CreateLocation();
                // This view is returned without a model.
                return View("AmendmentApplication");
            }
            else
            {
                // With no saved profile, the company form is shown and nothing is saved.
                return View("LoadgeNewAmendment", profile);
            }




        }
        /// <summary>
        /// Follows LoadgeNewCOI with ApplicationType Extension, opening the Extension view when a
        /// profile exists.
        /// </summary>
        public ActionResult LoadgeNewExtesion()
        {
            CompanyRepository repository = new CompanyRepository();
            CompanyProfileExternal profile = repository.CreateLocation();
            // Requires CompanyEmail in session.
            var Username = Session["CompanyEmail"].ToString();
            // This throws if more than one profile matches the email.
            var checkIfCompanyProfileSaved = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            if (checkIfCompanyProfileSaved != null)
            {
                StepsManagement stepsManagement = new StepsManagement();
                stepsManagement.CompanyName = checkIfCompanyProfileSaved.CompanyName;
                stepsManagement.StepNo = "1";
                stepsManagement.CreatedDate = DateTime.Now;
                stepsManagement.CompanyTIN = checkIfCompanyProfileSaved.CompanyTIN;
                stepsManagement.CompanyEmail = Username;
                stepsManagement.UpdatedDate = DateTime.Now;
                // This marks the new step row as an extension.
                stepsManagement.ApplicationType = "Extension";
                stepsManagement.EvaluationStatus = "Company Details";
                stepsManagement.SubmittedStatus = "Not Submitted";
                Session["CompanyName"] = checkIfCompanyProfileSaved.CompanyName;
                Session["CompanyTIN"] = checkIfCompanyProfileSaved.CompanyTIN;
                // Each call adds a new project code and a new step row.
                Session["ProjectCode"] = GenerateINo();
                stepsManagement.ProjectCode = Session["ProjectCode"].ToString();



                myContext.StepsManagements.Add(stepsManagement);
                // The row is saved before the view is returned.
                myContext.SaveChanges();

                ProjectRepository proRep = new ProjectRepository();
                ProjectProfileExternal projectProfile = proRep.CreateLocation();
                // This view is returned without a model.
                return View("Extension");
            }
            else
            {
                // With no saved profile, the company form is shown and nothing is saved.
                return View("LoadgeNewExtesion", profile);
            }




        }
        /// <summary>
        /// Shows a blank project form and stores a new InvestorNo in session on every call. This is
        /// separate from the ProjectCode that the Loadge actions set.
        /// </summary>
        public ActionResult ProjectDetails()
        {
            ProjectRepository projectRepository = new ProjectRepository();
            ProjectProfileExternal profile = projectRepository.CreateLocation();
            Session["InvestorNo"] = GenerateINo();
            return View("ProjectDetails", profile);
        }
        /// <summary>
        /// Shows the saved company profile with its location dropdowns filled from the saved
        /// values.
        /// </summary>
        public ActionResult ShowCompleteCompany()
        {
            // The session value is used without a null check. ToString inside the query throws if
            // no CompanyEmail is in session.
            var Username = Session["CompanyEmail"];
            // A user with no saved profile is sent to the company form.
            var checkIfExists = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            // The existing comment covers the missing-profile case. A second matching profile
            // instead throws in SingleOrDefault.
            if (checkIfExists == null) return RedirectToAction("LoadgeNewCOI");

            CompanyRepository repository = new CompanyRepository();
            // This supplies only the master lists whose length the dropdowns below copy.
            CompanyProfileExternal profile = repository.CreateLocation();


            // The dropdown gets one entry per master item, and each entry shows the saved value.
            // With regions A, B and C and a saved region of B, the result is three entries all
            // reading B, with only the second marked selected.
            var items5 = from s in profile.ListofRegions
                         select new SelectListItem
                         {
                             Selected = (s.Text == checkIfExists.Region),
                             Text = checkIfExists.Region,
                             Value = checkIfExists.Region
                         };
            // The query is deferred, so it runs when the view enumerates the list.
            checkIfExists.ListofRegions = items5;
            // Districts are built the same way: one entry per master district, each showing the
            // saved district.
            var items6 = from t in profile.ListofDistricts
                         select new SelectListItem
                         {
                             Selected = (t.Text == checkIfExists.District),
                             Text = checkIfExists.District,
                             Value = checkIfExists.District
                         };
            checkIfExists.ListofDistricts = items6;
            // Wards follow the same rule against the saved ward.
            var items7 = from y in profile.ListofWards
                         select new SelectListItem
                         {
                             Selected = (y.Text == checkIfExists.Ward),
                             Text = checkIfExists.Ward,
                             Value = checkIfExists.Ward
                         };
            checkIfExists.ListofWards = items7;

            // The view renders the saved entity itself, with its lists replaced.
            return View(checkIfExists);
        }
        /// <summary>
        /// Works like ShowCompleteCompany, except that a user with no saved profile is sent to
        /// LoadgeNewExtesion.
        /// </summary>
        public ActionResult ShowCompleteCompanyExtension()
        {
            // CompanyEmail must be in session, or the query throws on ToString.
            var Username = Session["CompanyEmail"];
            var checkIfExists = myContext.CompanyProfileExternal.Where(t => t.AddedBy == Username.ToString()).SingleOrDefault();
            // SingleOrDefault throws if two profiles share the email.
            if (checkIfExists == null) return RedirectToAction("LoadgeNewExtesion");

            CompanyRepository repository = new CompanyRepository();
            CompanyProfileExternal profile = repository.CreateLocation();


            // One entry is made per master region, each showing the saved region and selected
            // where the master text matches.
            var items5 = from s in profile.ListofRegions
                         select new SelectListItem
                         {
                             Selected = (s.Text == checkIfExists.Region),
                             Text = checkIfExists.Region,
                             Value = checkIfExists.Region
                         };
            checkIfExists.ListofRegions = items5;
            // Districts repeat the saved district once per master entry.
            var items6 = from t in profile.ListofDistricts
                         select new SelectListItem
                         {
                             Selected = (t.Text == checkIfExists.District),
                             Text = checkIfExists.District,
                             Value = checkIfExists.District
                         };
            checkIfExists.ListofDistricts = items6;
            // Wards repeat the saved ward once per master entry.
            var items7 = from y in profile.ListofWards
                         select new SelectListItem
                         {
                             Selected = (y.Text == checkIfExists.Ward),
                             Text = checkIfExists.Ward,
                             Value = checkIfExists.Ward
                         };
            checkIfExists.ListofWards = items7;

            // The saved profile is rendered with its rebuilt lists.
            return View(checkIfExists);
        }

        /// <summary>
        /// Throws when folder joined with fileName resolves outside folder. The upload actions call
        /// it before creating the folder or writing, so their catch turns a bad name into the
        /// generic failure.
        /// </summary>
        private static void EnsureInsideFolder(string folder, string fileName)
        {
            // A separator is added to the resolved base, so that C:\Files\ABC2\x.PDF does not pass
            // as inside C:\Files\ABC just because the text shares a prefix.
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath collapses .. segments, so a name of ..\x gives C:\Files\x.PDF for folder
            // C:\Files\ABC. When fileName is rooted, Combine returns it alone, so C:\x gives
            // C:\x.PDF.
            string full = Path.GetFullPath(Path.Combine(folder, fileName));
            // The comparison ignores case, so a differently cased drive or folder name still
            // counts as inside.
            if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                // This is the only failure the method produces, apart from any exception
                // GetFullPath raises for an invalid path.
                throw new InvalidOperationException("Attachment name is not valid.");
            }
        }


    }
}
