/*
 * Drives one signed-in investor per test through the NewCOI pages for expansion, amendment and
 * extension applications: company form, request or project details, attachments, then the payment
 * or approval page. Each step is checked by the text of the page shown next and by the rows that
 * Db reads back. The shared helpers post the same company and project forms, upload a fixed list
 * of named PDFs for each kind, and read the newest project code from StepsManagements. Amendment
 * and Extension run a whole application in the order the pages need, so later tests start from a
 * submitted one. Some tests write status or amount values straight into the database to reach
 * states the investor pages can't, then check how the pages react.
 */
using LANVIRIA.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Text;
using Xunit;

namespace LANVIRIA.Tests
{
    /// <summary>Jobs 15-17: expansion, amendment and extension applications, from the company form to payment.</summary>
    public class ExpansionAmendmentExtensionTests
    {
        /// <summary>
        /// One minimal PDF body, from header to %%EOF, is used as the content of every uploaded
        /// file.
        /// </summary>
        static readonly byte[] Pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj<<>>endobj\ntrailer<<>>\n%%EOF\n");
        /// <summary>
        /// Each name is posted as AttachmentName exactly as written, because the success message
        /// and the "Please upload" message repeat it back.
        /// </summary>
        static readonly string[] ExpansionDocs = { "Application Form", "Bank Statement", "Board Resolution", "Business Plan", "TIC Certificate", "INCORPORATION" };
        static readonly string[] AmendmentDocs = { "Application Letter", "TIC Certificate", "Brela Offical Search", "Progresss Report", "Pictures of your Project" };
        static readonly string[] ExtensionDocs = { "Application Letter", "Application form", "TIC Certificate", "Brela Offical Search", "Progresss Report", "Pictures of your Project" };

        /// <summary>
        /// The first 9 of the 32 hex digits of a new GUID, so each company gets a TIN unlikely to
        /// repeat between runs.
        /// </summary>
        static string Tin()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 9);
        }

        /// <summary>
        /// Posts a complete company form under the given TIN and returns the page shown next; only
        /// the TIN and the name built from it change between calls.
        /// </summary>
        static string PostCompany(Browser b, string action, string tin)
        {
            return b.Post("NewCOI/" + action, ("CompanyName", "Acme " + tin), ("CompanyTIN", tin), ("Category", "Private"), ("IncorpCertNo", "12345"),
                ("IncorpCertDate", "2020-01-01"), ("CompanyEmail", "info@acme.co.tz"), ("CompanyMobile", "0712000000"), ("Telephone", "0222000000"),
                ("PostalAddress", "123"), ("Region", "Dar es Salaam"), ("District", "Ilala"), ("Ward", "Upanga"), ("Street", "Main"));
        }

        /// <summary>
        /// Posts a complete project profile; every call sends the same values.
        /// </summary>
        static string PostProject(Browser b, string action)
        {
            return b.Post("NewCOI/" + action, ("ProjectName", "Mill"), ("MainActivity", "Milling"), ("TypeofOwnership", "Local"), ("Sector", "Agriculture"),
                ("SubSector", "Crops"), ("ProductionCapacity", "100"), ("TICCertificateNo", "TIC1"), ("MenLocal", "1"), ("WomenLocal", "1"), ("MenForeign", "0"),
                ("WomenForeign", "0"), ("Region", "Dar es Salaam"), ("District", "Ilala"), ("PostalAddress", "123"), ("ContactPerson", "Asha Mushi"),
                ("ContactEmail", "a@acme.co.tz"), ("ContactMobile", "0712"), ("Telephone", "0222"));
        }

        /// <summary>
        /// The portal's success message has five spaces between the name and "successfully saved".
        /// A name equal to except is skipped, so a validate action has exactly one attachment to
        /// report missing; with except null every name is uploaded.
        /// </summary>
        static void Upload(Browser b, string action, string[] names, string except = null)
        {
            foreach (var name in names.Where(n => n != except))
                Assert.Contains(name + "     successfully saved", b.Upload("NewCOI/" + action, name + ".pdf", Pdf, ("AttachmentName", name)));
        }

        /// <summary>
        /// Takes the ProjectCode from this investor's StepsManagements row with the highest StepID,
        /// which is the application started most recently; First throws when the investor has none.
        /// </summary>
        static string Code(Browser b)
        {
            using (var db = Db.Open())
                return db.StepsManagements.Where(s => s.CompanyEmail == b.Email).OrderByDescending(s => s.StepID).First().ProjectCode;
        }

        /// <summary>A new investor's amendment (two changes ticked) up to PaymentAmendment in US dollars.</summary>
        static string Amendment(Browser b)
        {
            // Loading the new-amendment page starts the application that the company form, the
            // change request and the uploads then attach to, in that order.
            b.Get("NewCOI/IndexAmendment");
            b.Get("NewCOI/LoadgeNewAmendment");
            Assert.Contains("Amendment request", PostCompany(b, "PostCompanyProfileAmendment", Tin()));
            // Two change flags are ticked; the pricing test later reads them back from
            // CompanyAmmendmentsExternal.
            b.Post("NewCOI/PostAmendmentApplication", ("ProjectName", "Mill"), ("CertificateNo", "C-1"), ("IssuedDate", "2021-02-03"),
                ("ChangeofCompanyName", "true"), ("ChangeOfAddress", "true"));
            Assert.Equal("/NewCOI/AttachmentsAmendments", b.Url.AbsolutePath);
            Upload(b, "PostAppoloadedFileAmendment", AmendmentDocs);
            Assert.Contains("Amendment: pick-up office", b.Get("NewCOI/ValidateAttachmentsAmendment"));
            return b.Post("NewCOI/PaymentAmendment", ("Station", "Arusha"), ("Currency", "USD"));
        }

        /// <summary>A new investor's extension up to WaitingApproval.</summary>
        static string Extension(Browser b)
        {
            b.Get("NewCOI/ExtensionIndex");
            b.Get("NewCOI/LoadgeNewExtesion");
            Assert.Contains("Extension request", PostCompany(b, "PostCompanyProfileExtension", Tin()));
            // The request carries a reason instead of change flags, and on success the browser
            // moves to the extension attachments page.
            b.Post("NewCOI/PostExtension", ("ProjectName", "Mill"), ("CertificateNo", "C-2"), ("IssuedDate", "2021-02-03"), ("Reason", "Late machinery"));
            Assert.Equal("/NewCOI/AttachmentsExtension", b.Url.AbsolutePath);
            Upload(b, "PostAppoloadedFileExtension", ExtensionDocs);
            Assert.Contains("waiting for approval", b.Get("NewCOI/ValidateAttachmentsExtension"));
            // Choosing the station and currency ends on WaitingApproval, not on a payment page;
            // the extension waits for approval at this point.
            return b.Post("NewCOI/WaitingApproval", ("Station", "Arusha"), ("Currency", "USD"));
        }

        [Fact]
        public void ExpansionGoesFromTheCompanyFormToPaymentWithItsFee()
        {
            var b = Browser.SignedIn();
            Assert.Contains("Start a new expansion application", b.Get("NewCOI/IndexExpansion"));
            b.Get("NewCOI/LoadgeNewExpansion");
            Assert.Contains("Expansion: project profile", PostCompany(b, "PostCompanyProfileExpansion", Tin()));
            // Returning to the company form and posting again with a new TIN must still answer
            // 200.
            b.Get("NewCOI/RedirectCompanyExpansion");
            PostCompany(b, "PostCompanyProfileExpansion", Tin()); // a changed TIN neither fails nor replaces the company's
            Assert.Equal(System.Net.HttpStatusCode.OK, b.Status);
            Assert.Contains("Expansion: financing profile", PostProject(b, "PostProjectProfileExpansion"));
            // Posting the project profile a second time must update the record, not add one: the
            // investor still has a single ProjectProfilesExternal row.
            PostProject(b, "PostProjectProfileExpansion");
            Assert.Single(Db.Open().ProjectProfilesExternal.Where(p => p.AddedBy == b.Email));
            // The financing form is posted with the TIN from the page's own CompanyTIN field,
            // which holds the company's saved TIN rather than the second one posted.
            var tin = System.Text.RegularExpressions.Regex.Match(b.Html, "name=\"CompanyTIN\" value=\"([^\"]*)\"").Groups[1].Value;
            Assert.Contains("Expansion: attachments", b.Post("NewCOI/PostFinancingProfile", ("CompanyTIN", tin), ("FixedAsset", "100"), ("WorkingCapital", "50"),
                ("MFixedAsset", "1"), ("MWorkingCapital", "1"), ("LocalEquity", "150"), ("Jobs", "5")));
            Upload(b, "PostAppoloadedFileExpansion", ExpansionDocs);
            Assert.Contains("Expansion: pick-up office", b.Get("NewCOI/ValidateAttachmentsExpansion"));
            string html = b.Post("NewCOI/Payment", ("Station", "Arusha"), ("Currency", "TZS"));
            Assert.Contains("Expansion: payment", html);
            // The expansion fee is 500000 TZS, shown together with its amount in words.
            Assert.Contains("500000 TZS", html);
            Assert.Contains("Five Hundred", html);
            // Single holds because a fresh investor has made only this one application.
            var app = Db.Open().ApplicationManagers.Single(a => a.CompanyEmail == b.Email);
            Assert.Equal("Expansion", app.ServiceName);
            b.Get("NewCOI/ApplicationStatus/" + app.ApplicationID);
            // The status page links back to the expansion print view and to the expansion index.
            Assert.Contains("href=\"/NewCOI/BrowseApplicantDocumentsExpansion\">Print application profile", b.Html);
            Assert.Contains("href=\"/NewCOI/IndexExpansion\">My applications", b.Html);
        }

        [Fact]
        public void AmendmentIsPricedAtItsPriceTimesTheRateAndRegeneratedFromTheStoredAmount()
        {
            var b = Browser.SignedIn();
            string html = Amendment(b);
            Assert.Contains("Amendment: payment", html);
            // The payment page shows 250000 USD for the amendment, with the same amount in words.
            Assert.Contains("250000 USD", html);
            Assert.Contains("Two Hundred Fifty Thousand US Dollars", html);
            string code = Code(b);
            using (var db = Db.Open())
            {
                var amendment = db.CompanyAmmendmentsExternal.Single(a => a.ProjectCode == code);
                // Only the two ticked changes are stored as true.
                Assert.True(amendment.ChangeofCompanyName && amendment.ChangeOfAddress && !amendment.ChangeOfLocation);
                // Overwriting Amount shows that RegenerateCNAmendment prints the stored Amount
                // instead of pricing the amendment again.
                db.ApplicationManagers.Single(a => a.ProjectCode == code).Amount = 1234.50m;
                db.SaveChanges();
            }
            html = b.Get("NewCOI/RegenerateCNAmendment?TrackingNo=" + code);
            // 1234.50 prints as 1234.5, and the fifty cents are spelled out after "and".
            Assert.Contains("1234.5 USD", html);
            Assert.Contains("One Thousand Two Hundred Thirty Four and Fifty", html);
            Assert.Contains("Cents US Dollars", html);
            using (var db = Db.Open())
            {
                // 2500000000 is above Int32.MaxValue (2147483647), so the words must come out
                // right for amounts beyond that range.
                db.ApplicationManagers.Single(a => a.ProjectCode == code).Amount = 2500000000m;
                db.SaveChanges();
            }
            Assert.Contains("Two Billion Five Hundred Million US Dollars", b.Get("NewCOI/RegenerateCNAmendment?TrackingNo=" + code));
        }

        [Fact]
        public void ExtensionWaitsForApprovalThenShowsItsPayment()
        {
            var b = Browser.SignedIn();
            Assert.Contains("Extension applications", Extension(b));
            string code = Code(b);
            using (var db = Db.Open())
                Assert.Equal("Waiting_Approval", db.CompanyAmmendmentsExternal.Single(a => a.ProjectCode == code).ApprovalStatus);
            // The JSON data array lists the investor's submitted extensions, and this one comes
            // first.
            var submitted = JObject.Parse(b.Get("api/CompanyProfile/GetProjectsByUserExtension?Username=" + Uri.EscapeDataString(b.Email)));
            Assert.Equal(code, (string)submitted["data"][0]["ProjectCode"]);
            // Once the request is made, the payment page opens and shows the same 250000 USD as an
            // amendment.
            string html = b.Get("NewCOI/PaymentExtension");
            Assert.Contains("Extension: payment", html);
            Assert.Contains("250000 USD", html);

            var early = Browser.SignedIn(); // payment before the extension request is made
            early.Get("NewCOI/LoadgeNewExtesion");
            PostCompany(early, "PostCompanyProfileExtension", Tin());
            early.Get("NewCOI/PaymentExtension");
            // Without an extension request, the payment page redirects to /NewCOI/Extension.
            Assert.Equal("/NewCOI/Extension", early.Url.AbsolutePath);
        }

        [Fact]
        public void EachKindsValidateActionNamesAMissingAttachment()
        {
            var b = Browser.SignedIn();
            // One browser starts all three kinds in turn, and each Loadge page starts a new
            // application, so each validate action reports the single attachment that was held
            // back for its kind.
            b.Get("NewCOI/LoadgeNewExpansion");
            PostCompany(b, "PostCompanyProfileExpansion", Tin());
            Upload(b, "PostAppoloadedFileExpansion", ExpansionDocs, "Business Plan");
            Assert.Contains("Please upload Business Plan", b.Get("NewCOI/ValidateAttachmentsExpansion"));
            // The amendment's uploads follow straight after its request page is loaded, with no
            // company form posted.
            Assert.Contains("Amendment request", b.Get("NewCOI/LoadgeNewAmendment"));
            Upload(b, "PostAppoloadedFileAmendment", AmendmentDocs, "Progresss Report");
            Assert.Contains("Please upload Progresss Report", b.Get("NewCOI/ValidateAttachmentsAmendment"));
            Assert.Contains("Extension request", b.Get("NewCOI/LoadgeNewExtesion"));
            Upload(b, "PostAppoloadedFileExtension", ExtensionDocs, "Application form");
            Assert.Contains("Please upload Application form", b.Get("NewCOI/ValidateAttachmentsExtension"));
        }

        [Fact]
        public void EachKindResumesFromItsIndexList()
        {
            var b = Browser.SignedIn();
            string user = Uri.EscapeDataString(b.Email);
            b.Get("NewCOI/LoadgeNewExpansion");
            PostCompany(b, "PostCompanyProfileExpansion", Tin());
            string expansion = Code(b);
            b.Get("NewCOI/LoadgeNewAmendment");
            // The code is read right after the amendment page loads, so loading alone must create
            // its StepsManagements row; the count of three rows below depends on it.
            string amendment = Code(b);
            b.Get("NewCOI/LoadgeNewExtesion");
            // The extension request posts only a project name and a reason.
            b.Post("NewCOI/PostExtension", ("ProjectName", "Mill"), ("Reason", "Late machinery"));
            string extension = Code(b);
            b.Get("NewCOI/IndexExpansion");

            // Each incomplete-application API lists the pending code for the URL-escaped user
            // name.
            Assert.Contains(expansion, b.Get("api/CompanyProfile/GetIncompleteAppExpansion?Username=" + user));
            Assert.Contains("Expansion: project profile", b.Get("NewCOI/ProceedNextExpansion?TrackingNo=" + expansion));
            PostProject(b, "PostProjectProfileExpansion");
            using (var db = Db.Open())
            {
                // Posting the project profile moves the resumed expansion to step "2" in its
                // existing row; three rows in all show that no new row was added.
                Assert.Equal("2", db.StepsManagements.Single(s => s.ProjectCode == expansion).StepNo);
                Assert.Equal(3, db.StepsManagements.Count(s => s.CompanyEmail == b.Email));
            }
            Assert.Contains(amendment, b.Get("api/CompanyProfile/GetIncompleteAppAmendment?Username=" + user));
            Assert.Contains("Amendment request", b.Get("NewCOI/ProceedNextAmendment?TrackingNo=" + amendment));
            Assert.Contains(extension, b.Get("api/CompanyProfile/GetIncompleteAppExtension?Username=" + user));
            // The extension resumes at attachments because its request was already posted, and the
            // page names its code.
            Assert.Contains("Extension: attachments", b.Get("NewCOI/ProceedNextExtention?TrackingNo=" + extension));
            Assert.Contains("Application " + extension, b.Html);
        }

        [Fact]
        public void DeferredAmendmentAndExtensionResubmit()
        {
            var b = Browser.SignedIn();
            Amendment(b);
            string amendment = Code(b);
            long id;
            using (var db = Db.Open())
            {
                // The deferral is written straight into the database: EvaluationStatus Deffered on
                // the application, plus an internal CompanyAmmendment row held with the investor.
                var app = db.ApplicationManagers.Single(a => a.ProjectCode == amendment);
                app.EvaluationStatus = "Deffered";
                id = app.ApplicationID;
                db.CompanyAmmendments.Add(new CompanyAmmendment { ProjectCode = amendment, CompanyTIN = app.CompanyTIN, ProcessingStatus = "Deffered", CurrentlyWith = "Investor" });
                db.SaveChanges();
            }
            // The application is opened by its ID before the deferred pages, the way the investor
            // would reach them.
            b.Get("NewCOI/ApplicationStatuAmend/" + id);
            Assert.Contains("Amendment deferred", b.Get("NewCOI/AttachmentsAmendmentDeffered"));
            // Validating the resubmission sends it back for evaluation and sets both status fields
            // to DIF.
            Assert.Contains("returned for evaluation", b.Get("NewCOI/ValidateAttachmentsAmendmentDeffered"));
            using (var db = Db.Open())
            {
                Assert.Equal("DIF", db.CompanyAmmendments.Single(a => a.ProjectCode == amendment).ProcessingStatus);
                Assert.Equal("DIF", db.ApplicationManagers.Single(a => a.ProjectCode == amendment).EvaluationStatus);
            }

            var e = Browser.SignedIn();
            Extension(e);
            string extension = Code(e);
            using (var db = Db.Open())
            {
                // An extension is deferred through the external row's ApprovalStatus and the
                // application's EvaluationStatus; no internal row is added.
                db.CompanyAmmendmentsExternal.Single(a => a.ProjectCode == extension).ApprovalStatus = "Deffered";
                var app = db.ApplicationManagers.Single(a => a.ProjectCode == extension);
                app.EvaluationStatus = "Deffered";
                id = app.ApplicationID;
                db.SaveChanges();
            }
            e.Get("NewCOI/ApplicationStatusExtension/" + id);
            Assert.Contains("Extension deferred", e.Get("NewCOI/AttachmentsExtensionDeffered"));
            Assert.Contains("returned for evaluation", e.Get("NewCOI/ValidateAttachmentsExtensionDeffered"));
            using (var db = Db.Open())
            {
                // Resubmitting puts the extension back to Waiting_Approval and marks the
                // application Investor_Returned.
                Assert.Equal("Waiting_Approval", db.CompanyAmmendmentsExternal.Single(a => a.ProjectCode == extension).ApprovalStatus);
                Assert.Equal("Investor_Returned", db.ApplicationManagers.Single(a => a.ProjectCode == extension).EvaluationStatus);
            }
        }

        [Fact]
        public void InvalidExtensionCompanyChangeShowsTheCompanyFormAgain()
        {
            var b = Browser.SignedIn();
            b.Get("NewCOI/LoadgeNewExtesion");
            string tin = Tin();
            PostCompany(b, "PostCompanyProfileExtension", tin);
            b.Get("NewCOI/RedirectCompanyExtension");
            // The change posts only the TIN and a name containing "!"; it is refused, and the
            // company form is shown again.
            string html = b.Post("NewCOI/PostCompanyProfileExtensionChange", ("CompanyTIN", tin), ("CompanyName", "Acme!"));
            Assert.Contains("Failed to save details", html);
            Assert.Contains("Extension: company profile", html);
        }
    }
}
