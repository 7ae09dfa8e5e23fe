// Jobs 7-14: the "New" certificate application, driven as an investor does.
using LANVIRIA.Models;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace LANVIRIA.Tests
{
    /// <summary>
    /// Each test signs in a newly registered investor through Browser.SignedIn and drives the
    /// NewCOI pages over HTTP, then checks the stored rows through Db.Open. The helpers post the
    /// same form fields the pages post, and they must run in the order company, project, financing,
    /// attachments, payment, because each post uses the antiforgery token of the page the previous
    /// step landed on.
    /// </summary>
    public class NewApplicationTests
    {
        /// <summary>
        /// The five attachment names an application needs; Submit uploads all of them, and the
        /// attachment test uploads the first four and expects validation to ask for the one at
        /// index 4.
        /// </summary>
        static readonly string[] Documents = { "Application Form", "Bank Statement", "Board Resolution", "Business Plan", "INCORPORATION" };
        /// <summary>
        /// ASCII bytes of a tiny body that begins with a PDF header; it is the default upload
        /// content and is compared byte-for-byte with the file the portal stores.
        /// </summary>
        static readonly byte[] Pdf = System.Text.Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj<<>>endobj\ntrailer<<>>\n%%EOF\n");

        /// <summary>
        /// Builds a TIN from "TIN" plus the first 9 hex digits of a new Guid, e.g. "TIN3f2a9c01b",
        /// so every run uses a TIN that no earlier row holds.
        /// </summary>
        static string Tin() { return "TIN" + Guid.NewGuid().ToString("N").Substring(0, 9); }

        /// <summary>
        /// Posts the company form and returns the response HTML, in which refusals show up. Only
        /// the default action first loads LoadgeNewCOI to pick up that page's token; the amendment
        /// and update actions post with the token of whatever page the caller read last.
        /// </summary>
        static string Company(Browser b, string tin, string name = "Acme Ltd", string action = "PostCompanyProfile")
        {
            if (action == "PostCompanyProfile") b.Get("NewCOI/LoadgeNewCOI");
            return b.Post("NewCOI/" + action, ("CompanyName", name), ("CompanyTIN", tin), ("IncorpCertDate", "2020-01-02"),
                ("CompanyEmail", "info@acme.example"), ("Telephone", "0222000000"), ("PostalAddress", "123"), ("Region", "Dar es Salaam"), ("District", "Ilala"));
        }

        /// <summary>
        /// Posts the project form to the page last read; ownership fills TypeofOwnership, which the
        /// payment test uses to get the local or the foreign fee, and an empty name produces the
        /// required-field refusal.
        /// </summary>
        static string Project(Browser b, string ownership = "Local", string name = "Sunrise Mill", string action = "PostProjectProfile")
        {
            return b.Post("NewCOI/" + action, ("ProjectName", name), ("MainActivity", "Milling"), ("TypeofOwnership", ownership), ("Sector", "Agriculture"),
                ("SubSector", "Crop farming"), ("ProductionCapacity", "100"), ("MenLocal", "5"), ("WomenLocal", "4"), ("MenForeign", "0"), ("WomenForeign", "0"),
                ("Region", "Dar es Salaam"), ("District", "Ilala"), ("PostalAddress", "123"), ("ContactEmail", "asha@acme.example"), ("ContactMobile", "0712000000"), ("Telephone", "0222000000"));
        }

        /// <summary>
        /// Posts the financing form with the company's TIN; foreignEquity is sent as text so that a
        /// non-number such as "abc" can produce the binding error.
        /// </summary>
        static string Financing(Browser b, string tin, string foreignEquity = "500")
        {
            return b.Post("NewCOI/PostFinancingProfile", ("CompanyTIN", tin), ("FixedAsset", "1000"), ("WorkingCapital", "500"), ("LocalEquity", "700"),
                ("ForeignEquity", foreignEquity), ("MFixedAsset", "1"), ("MWorkingCapital", "0.5"), ("SourceCountryEquity", "Kenya"), ("Jobs", "9"));
        }

        /// <summary>
        /// Uploads one attachment under the given AttachmentName; content defaults to Pdf, and the
        /// file name can be changed to send a non-.pdf name.
        /// </summary>
        static string Upload(Browser b, string name, string file = "doc.pdf", byte[] content = null)
        {
            return b.Upload("NewCOI/PostAppoloadedFile", file, content ?? Pdf, ("AttachmentName", name));
        }

        // Takes a signed-in investor's application to the payment page; returns its project code.
        static string Submitted(Browser b, string ownership = "Local")
        {
            // A fresh TIN keeps this investor's company apart from every other test's; the steps
            // run in the order the portal redirects through them.
            string tin = Tin();
            Company(b, tin);
            Project(b, ownership);
            Financing(b, tin);
            return Submit(b);
        }

        // Uploads every document and pays for the application at step 3; returns its project code.
        static string Submit(Browser b)
        {
            // All five documents go up before validation, so ValidateAttachments moves on to the
            // pick-up office page, whose token the Payment post then sends.
            foreach (var name in Documents) Upload(b, name);
            b.Get("NewCOI/ValidateAttachments");
            // Station is read back later as "Arusha" from the ApplicationManagers row, and
            // declaration is sent as the checked box.
            b.Post("NewCOI/Payment", ("Currency", "TZS"), ("Station", "Arusha"), ("declaration", "true"));
            return Code(b);
        }

        static string Code(Browser b)
        {
            // Single throws unless the investor has exactly one StepsManagements row; this holds
            // because every test signs in a newly registered email and starts one application for
            // it.
            using (var db = Db.Open()) return db.StepsManagements.Single(s => s.CompanyEmail == b.Email).ProjectCode;
        }

        static InvoiceDisplay[] Invoices(string code)
        {
            // Reads tblInvoice with raw SQL into InvoiceDisplay rows, passing the code as
            // parameter @p0 rather than joining it into the SQL text.
            using (var db = Db.Open())
                return db.Database.SqlQuery<InvoiceDisplay>("SELECT * FROM tblInvoice WHERE ApplicationCode = @p0", code).ToArray();
        }

        [Fact]
        public void CompanyProfile_TinOfAnotherInvestorIsRefused_OwnIsSavedAndUpdated()
        {
            // The first investor saves a company and is sent on to ProjectDetails; a second
            // company from the same investor is refused with a message naming that investor's
            // email (the double spaces are matched as the page writes them), and only one company
            // row exists for them.
            var first = Browser.SignedIn();
            string tin = Tin();
            Company(first, tin);
            Assert.EndsWith("/NewCOI/ProjectDetails", first.Url.AbsolutePath);
            Assert.Contains("Company already  exists created by  " + first.Email, Company(first, tin + "A", "Second Ltd"));
            Assert.Single(Db.Open().CompanyProfileExternal.Where(c => c.AddedBy == first.Email));

            var second = Browser.SignedIn();
            second.Get("NewCOI/RedirectCompanyAmendment"); // no company yet: the company form
            Assert.EndsWith("/NewCOI/LoadgeNewAmendment", second.Url.AbsolutePath);
            // A second investor reusing the first investor's TIN gets the same refusal naming the
            // first investor, so a TIN belongs to one investor only.
            Assert.Contains("Company already  exists created by  " + first.Email, Company(second, tin));
            Company(second, tin + "B", "Beta Ltd");
            Assert.EndsWith("/NewCOI/ProjectDetails", second.Url.AbsolutePath);

            // RedirectCompany now leads to the saved company's details, whose form is filled with
            // the saved name; the update action then renames the same row, so Single still finds
            // exactly one.
            second.Get("NewCOI/RedirectCompany");
            Assert.EndsWith("/NewCOI/ShowDMDetailsDetails", second.Url.AbsolutePath);
            Assert.Contains("value=\"Beta Ltd\"", second.Html);
            Company(second, tin + "B", "Beta Two Ltd", "PostCompanyProfileUpdate");
            Assert.EndsWith("/NewCOI/ProjectDetails", second.Url.AbsolutePath);
            Assert.Equal("Beta Two Ltd", Db.Open().CompanyProfileExternal.Single(c => c.AddedBy == second.Email).CompanyName);
        }

        [Fact]
        public void ProjectProfile_EmptyNameIsRefused_ValidIsStep2AndCanBeChanged()
        {
            var b = Browser.SignedIn();
            Company(b, Tin());
            // Saving the company alone creates the step row, so the project code is known before
            // any project exists.
            string code = Code(b);
            Assert.Contains("The ProjectName field is required.", Project(b, name: ""));
            // The refused post must not leave a project row behind under that code.
            Assert.Null(Db.Open().ProjectProfilesExternal.SingleOrDefault(p => p.ProjectCode == code));

            Project(b);
            Assert.EndsWith("/NewCOI/FinancingDetailsExternal", b.Url.AbsolutePath);
            // StepNo is stored as text, and a saved project sets it to "2".
            Assert.Equal("2", Db.Open().StepsManagements.Single(s => s.ProjectCode == code).StepNo);

            b.Get("NewCOI/RedirectProject");
            Assert.EndsWith("/NewCOI/ShowProjectDetails", b.Url.AbsolutePath);
            // The change action posts with the token of ShowProjectDetails and must replace name
            // and ownership in the same row rather than add a new one.
            Project(b, "Foreign", "Sunrise Mill Two", "PostProjectProfileChange");
            var project = Db.Open().ProjectProfilesExternal.Single(p => p.ProjectCode == code);
            Assert.Equal("Sunrise Mill Two", project.ProjectName);
            Assert.Equal("Foreign", project.TypeofOwnership);
        }

        [Fact]
        public void FinancingProfile_IsSavedAsStep3_ShownAgainAndUpdatedInPlaceWithoutMovingASubmittedOneBack()
        {
            var b = Browser.SignedIn();
            string tin = Tin();
            Company(b, tin);
            Project(b);
            string code = Code(b);
            // "abc" for ForeignEquity must be refused with the binding message and must store no
            // financing row.
            Assert.Contains("is not valid for ForeignEquity", Financing(b, tin, "abc"));
            Assert.Empty(Db.Open().FinancingProfilesExternals.Where(f => f.ProjectCode == code));

            Financing(b, tin);
            Assert.EndsWith("/NewCOI/AttachmentsNew", b.Url.AbsolutePath);
            // A saved financing profile sets StepNo to "3" and leads to the attachments page.
            Assert.Equal("3", Db.Open().StepsManagements.Single(s => s.ProjectCode == code).StepNo);

            // Submitting sets the step to "Completed"; the later financing update must update the
            // one existing row in place and must not set the step back to "3".
            Submit(b);
            b.Get("NewCOI/RedirectFinancing");
            Assert.EndsWith("/NewCOI/ShowFinancingProfile", b.Url.AbsolutePath);
            // The financing page echoes the saved 500 in its ForeignEquity text input.
            Assert.Contains("name=\"ForeignEquity\" type=\"text\" value=\"500\"", b.Html);
            Financing(b, tin, "750");
            var saved = Db.Open().FinancingProfilesExternals.Where(f => f.ProjectCode == code).ToList();
            Assert.Single(saved);
            Assert.Equal(750, saved[0].ForeignEquity);
            Assert.Equal(tin, saved[0].CompanyTIN);
            Assert.Equal("Completed", Db.Open().StepsManagements.Single(s => s.ProjectCode == code).StepNo);
        }

        [Fact]
        public void Attachments_OnlyPdfsUpTo7MB_ValidateNamesTheMissingOne_ThenPickUpOffice()
        {
            var b = Browser.SignedIn();
            string tin = Tin();
            Company(b, tin);
            Project(b);
            Financing(b, tin);
            string code = Code(b);
            // A .txt name is refused even with PDF content, and a post with no file part at all
            // gets the same message.
            Assert.Contains("Please upload pdf file", Upload(b, Documents[0], "doc.txt"));
            Assert.Contains("Please upload pdf file", b.Post("NewCOI/PostAppoloadedFile", ("AttachmentName", Documents[0])));
            // An 8 MiB buffer, above the 7Mb limit, that still starts with the PDF bytes, so only
            // its size can cause the refusal.
            var big = new byte[8 * 1024 * 1024];
            Pdf.CopyTo(big, 0);
            Assert.Contains("Maximum file size  7Mb", Upload(b, Documents[0], "big.pdf", big));
            // The first four documents are saved, and a second upload of one already saved is
            // refused with "Already uploaded".
            foreach (var name in Documents.Take(4)) Assert.Contains(name + "     successfully saved", Upload(b, name));
            Assert.Contains("Already uploaded", Upload(b, Documents[0]));

            // With INCORPORATION still missing, validation stays on AttachmentsNew and names it as
            // "Certificate of Incorporation".
            b.Get("NewCOI/ValidateAttachments");
            Assert.EndsWith("/NewCOI/AttachmentsNew", b.Url.AbsolutePath);
            Assert.Contains("Please upload   Certificate of Incorporation", b.Html);
            Upload(b, Documents[4]);
            b.Get("NewCOI/ValidateAttachments");
            Assert.EndsWith("/NewCOI/PickUpOfficeNew", b.Url.AbsolutePath);

            Assert.Equal(5, Db.Open().AttachmentsList.Count(a => a.ProjectCode == code));
            // Stored files are expected under App_Data/Attachments/<project code> of the portal
            // root, with LANVIRIA_ROOT replacing the default relative path; INCORPORATION must be
            // saved as INCORPORATION.PDF with exactly the uploaded bytes.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("LANVIRIA_ROOT") ?? "../../src", "App_Data", "Attachments", code);
            Assert.Equal(Pdf, File.ReadAllBytes(Path.Combine(folder, "INCORPORATION.PDF")));
        }

        [Fact]
        public void Payment_ChargesTheLocalOrForeignFeeInFiguresAndWords_AndGetsAControlNumber()
        {
            var local = Browser.SignedIn();
            string code = Submitted(local);
            // Local ownership is charged 1000000 TZS, shown both in figures and in words on the
            // payment result page.
            Assert.Contains("1000000 TZS", local.Html);
            Assert.Contains("One Million Tanzanian Shillings", local.Html);
            var app = Db.Open().ApplicationManagers.Single(a => a.ProjectCode == code);
            Assert.Equal("Arusha", app.Station);
            Assert.Equal("Completed", Db.Open().StepsManagements.Single(s => s.ProjectCode == code).StepNo);
            // Exactly one invoice is raised; its amount matches the fee and its ID is stored on
            // the application row.
            var invoice = Invoices(code).Single();
            Assert.Equal(1000000m, invoice.Amount);
            Assert.Equal(invoice.InvoiceID, app.InvoiceID);

            // Requesting a control number leads to GenerateControlNo, which names the invoice; the
            // number stored on the application must start with "99" and match the one on the
            // invoice.
            local.Post("NewCOI/ProceControlNumber");
            Assert.EndsWith("/NewCOI/GenerateControlNo", local.Url.AbsolutePath);
            Assert.Contains("The bill for invoice " + invoice.InvoiceID + " (", local.Html);
            string controlNo = Db.Open().ApplicationManagers.Single(a => a.ProjectCode == code).ControlNo;
            Assert.StartsWith("99", controlNo);
            Assert.Equal(controlNo, Invoices(code).Single().ControlNo);
            // Once paid, the application's code appears in the investor's project list.
            local.Get("api/CompanyProfile/GetProjectsByUser?Username=" + Uri.EscapeDataString(local.Email));
            Assert.Contains(code, local.Html);

            var foreign = Browser.SignedIn();
            // Foreign ownership is charged 2500000 TZS instead.
            Submitted(foreign, "Foreign");
            Assert.Contains("2500000 TZS", foreign.Html);
            Assert.Contains("Two Million Five Hundred Thousand Tanzanian Shillings", foreign.Html);
        }

        [Fact]
        public void AdditionalPayment_CreatesOneAdditionalInvoice_ReusesIt_AndBillsIt()
        {
            var b = Browser.SignedIn();
            string code = Submitted(b);
            // The first request raises the additional invoice and shows its 500000 TZS in words.
            b.Get("NewCOI/AdditionalPayment?projectCode=" + code);
            Assert.Contains("Five Hundred Thousand Tanzanian Shillings", b.Html);
            var again = new Browser(); // from the list of a new login, with no project in the session
            again.Login(b.Email);
            // A second request for the same code from a new session must reuse the invoice it
            // finds, so exactly one Additional_Amount invoice exists, still at 500000.
            again.Get("NewCOI/AdditionalPayment?projectCode=" + code);
            Assert.EndsWith("/NewCOI/AdditionalPayment", again.Url.AbsolutePath);
            Assert.Contains("Five Hundred Thousand TZS", again.Html);
            var additional = Invoices(code).Where(i => i.SubServiceName == "Additional_Amount").ToList();
            Assert.Single(additional);
            Assert.Equal(500000m, additional[0].Amount);
            // Billing from that session must bill the additional invoice, not the application's
            // first one.
            again.Post("NewCOI/ProceControlNumber");
            Assert.Contains("The bill for invoice " + additional[0].InvoiceID + " (", again.Html);
        }

        [Fact]
        public void ProceedNext_ResumesAtTheStepItStoppedAt()
        {
            var b = Browser.SignedIn();
            string tin = Tin();
            Company(b, tin);
            string code = Code(b);
            // After only the company step, the incomplete list includes the code, and each
            // ProceedNext must resume at the page after the last saved step: ProjectDetails, then
            // FinancingDetailsExternal, then AttachmentsNew, which shows the code.
            b.Get("api/CompanyProfile/GetIncompleteApp?Username=" + Uri.EscapeDataString(b.Email));
            Assert.Contains(code, b.Html);
            b.Get("NewCOI/ProceedNext?TrackingNo=" + code);
            Assert.EndsWith("/NewCOI/ProjectDetails", b.Url.AbsolutePath);
            Project(b);
            b.Get("NewCOI/ProceedNext?TrackingNo=" + code);
            Assert.EndsWith("/NewCOI/FinancingDetailsExternal", b.Url.AbsolutePath);
            Financing(b, tin);
            b.Get("NewCOI/ProceedNext?TrackingNo=" + code);
            Assert.EndsWith("/NewCOI/AttachmentsNew", b.Url.AbsolutePath);
            Assert.Contains("Application: " + code, b.Html);
        }

        [Fact]
        public void StatusPages_ShowTheApplication_AndADeferredOneIsResubmitted()
        {
            var b = Browser.SignedIn();
            string code = Submitted(b);
            long id;
            // Marks the application "Deffered" with a comment and adds the ProjectProfile row that
            // the status and resubmission pages read, so the test can start from a deferred
            // application.
            using (var db = Db.Open())
            {
                var app = db.ApplicationManagers.Single(a => a.ProjectCode == code);
                id = app.ApplicationID;
                app.EvaluationStatus = "Deffered";
                app.Comments = "Bank statement unreadable";
                db.ProjectProfiles.Add(new ProjectProfile
                {
                    ProjectCode = code, ProjectName = "Sunrise Mill", CompanyTIN = app.CompanyTIN, RegionName = "Dar es Salaam", Location = "Ilala",
                    DistrictName = "Ilala", TypeofApplication = "New", Email = b.Email, ProcessingStatus = "Deffered", CurrentlyWith = "Investor",
                    Telephone = "0222000000", Mobile = "0712000000", PhysicalAddress = "Main", SubSector = "Crop farming", Street = "Main",
                    ProductionCapacity = "100", Sector = "Agriculture", ContactPerson = "Asha", Position = "Director", MajorityShare = "Local",
                    Activity = "Milling", LodgedBy = b.Email, LodgedDate = DateTime.Now, ImplementationStartDate = DateTime.Now
                });
                db.SaveChanges();
            }
            // Each status page, addressed by application ID, must show the code and the comment.
            foreach (var page in new[] { "ApplicationStatusComment", "ApplicationStatuAmend", "ApplicationStatusExtension", "ApplicationStatus" })
            {
                b.Get("NewCOI/" + page + "/" + id);
                Assert.Contains(code, b.Html);
                Assert.Contains("Bank statement unreadable", b.Html);
            }
            // This checks only the page read last, ApplicationStatus, for the status text.
            Assert.Contains("Deffered", b.Html);

            var other = Browser.SignedIn(); // another investor gets none of it
            other.Get("NewCOI/ApplicationStatus/" + id);
            Assert.Equal(System.Net.HttpStatusCode.NotFound, other.Status);
            // ProceedNext with another investor's code must not select it: the browse page then
            // carries no such code in its query, and AdditionalPayment raises no invoice for it.
            other.Get("NewCOI/ProceedNext?TrackingNo=" + code);
            other.Get("NewCOI/BrowseApplicantDocumentsNew");
            Assert.DoesNotContain(code, other.Url.Query);
            other.Get("NewCOI/AdditionalPayment?projectCode=" + code);
            Assert.DoesNotContain(Invoices(code), i => i.SubServiceName == "Additional_Amount");

            // Opening AttachmentsNewDeffered first gives the page whose token WithToken then sends
            // with the Delete.
            b.Get("NewCOI/AttachmentsNewDeffered");
            long statement = Db.Open().AttachmentsList.Single(a => a.ProjectCode == code && a.AttachmentName == "Bank Statement").AttachmentID;
            b.Delete("api/CompanyProfile/Delete", ("key", statement.ToString()));
            // With Bank Statement deleted, validation stays on the deferred attachments page and
            // names the missing document.
            b.Get("NewCOI/ValidateAttachmentsDeffered");
            Assert.EndsWith("/NewCOI/AttachmentsNewDeffered", b.Url.AbsolutePath);
            Assert.Contains("Please upload Bank Statement", b.Html);
            b.Upload("NewCOI/PostAppoloadedFileNewDeffered", "new.pdf", Pdf, ("AttachmentName", "Bank Statement"));
            Assert.Contains("Bank Statement     successfully saved", b.Html);

            // With every document present again, validation resubmits: the application and the
            // project both become "DIF", the project is "Returned", and the replaced file's path
            // ends in "_Bank Statement.PDF".
            b.Get("NewCOI/ValidateAttachmentsDeffered");
            Assert.EndsWith("/NewCOI/ResubmitNew", b.Url.AbsolutePath);
            Assert.Contains("Application successfully returned for evaluation", b.Html);
            using (var db = Db.Open())
            {
                Assert.Equal("DIF", db.ApplicationManagers.Single(a => a.ProjectCode == code).EvaluationStatus);
                var project = db.ProjectProfiles.Single(p => p.ProjectCode == code);
                Assert.Equal("DIF", project.ProcessingStatus);
                Assert.Equal("Returned", project.CurrentlyWith);
                Assert.EndsWith("_Bank Statement.PDF", db.AttachmentsList.Single(a => a.ProjectCode == code && a.AttachmentName == "Bank Statement").AttachmentPath);
            }
        }
    }
}
