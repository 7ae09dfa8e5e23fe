/*
 * Checks the printout pages and the JSON list endpoints of the running portal. Tests write fixture
 * rows straight into the database through Db.Open and AddApplication, with codes and TINs made
 * unique by Tag, then read them back through a Browser. Printouts are reached either through a
 * NewCOI resume action that selects the application and a browse action that redirects, or
 * directly by query string. Lists are checked for their count, a totalCount equal to it,
 * descending sort on their key and skip/take paging, and a second investor must get none of the
 * first investor's rows.
 */
using LANVIRIA.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using Xunit;

namespace LANVIRIA.Tests
{
    /// <summary>Jobs 18-20: the .aspx printouts and the grids' Web API lists.</summary>
    public class PrintoutAndApiTests
    {
        static string Tag()
        {
            // Eight hex digits of a new Guid; callers add a letter prefix to form codes and TINs.
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>Saves a company, its project and a step row (step 2) and, given a reason, an amendment row, else a financing row.</summary>
        static void AddApplication(string email, string tin, string code, string company, string project, string type, string reason = null)
        {
            // Writes the company, project and step rows in one SaveChanges; type becomes both the
            // project's ServiceName and the step's ApplicationType, which the per-type printouts
            // and lists are expected to match.
            using (var db = Db.Open())
            {
                db.CompanyProfileExternal.Add(new CompanyProfileExternal { CompanyTIN = tin, CompanyName = company, CompanyEmail = email, Telephone = "0222", PostalAddress = "1234", Region = "Dar es Salaam", District = "Ilala", AddedBy = email, CreatedDate = DateTime.Now, LastLoginDate = DateTime.Now });
                db.ProjectProfilesExternal.Add(new ProjectProfileExternal { ProjectCode = code, CompanyTIN = tin, CompanyName = company, ProjectName = project, MainActivity = "Milling", ProductionCapacity = "10", ContactEmail = email, Sector = "Agriculture", SubSector = "Crops", MenForeign = 0, WomenForeign = 0, MenLocal = 3, WomenLocal = 2, Telephone = "0222", PostalAddress = "1234", Region = "Dar es Salaam", District = "Ilala", AddedBy = email, ServiceName = type, CreatedDate = DateTime.Now, LastUpdateDate = DateTime.Now, PaymentDate = DateTime.Now });
                db.StepsManagements.Add(new StepsManagement { ProjectCode = code, CompanyTIN = tin, CompanyName = company, CompanyEmail = email, ApplicationType = type, StepNo = "2", SubmittedStatus = "Not Submitted", CreatedDate = DateTime.Now, UpdatedDate = DateTime.Now });
                // Amended kinds get an amendment row whose Reason the printout must show; the
                // others get a financing row whose FixedAsset of 1850000 the printout must show in
                // a table cell.
                if (reason != null)
                    db.CompanyAmmendmentsExternal.Add(new CompanyAmmendmentExternal { CompanyTIN = tin, ProjectCode = code, ProjectName = project, CompanyName = company, Reason = reason, ChangeOfAddress = true, CreatedDate = DateTime.Now });
                else
                    db.FinancingProfilesExternals.Add(new FinancingProfileExternal { CompanyTIN = tin, ProjectCode = code, FixedAsset = 1850000, CreatedDate = DateTime.Now, UpdatedDate = DateTime.Now });
                db.SaveChanges();
            }
        }

        static JObject Json(Browser browser, string url)
        {
            string body = browser.Get(url);
            // Fails with the URL, status and body when the answer isn't 200, before parsing, so a
            // refused call reports its cause instead of a JSON parse error.
            Assert.True(browser.Status == HttpStatusCode.OK, url + " -> " + browser.Status + " " + body);
            return JObject.Parse(body);
        }

        [Fact]
        public void EachPrintoutShowsTheApplicationInTheSession()
        {
            var browser = Browser.SignedIn();
            // For each application type: its resume action, its browse action, and the .aspx page
            // the browse must land on; Amended marks the types whose printout shows the amendment
            // reason.
            var kinds = new (string Type, string Proceed, string Browse, string Page, bool Amended)[]
            {
                ("New", "ProceedNext", "BrowseApplicantDocumentsNew", "/PrintAppProfileNew.aspx", false),
                ("Expansion", "ProceedNextExpansion", "BrowseApplicantDocumentsExpansion", "/ProjectAppProfileExpansion.aspx", false),
                ("Amendment", "ProceedNextAmendment", "BrowseApplicantDocumentsAmendment", "/PrintAppProfileAmendment.aspx", true),
                ("Extension", "ProceedNextExtention", "BrowseApplicantDocumentsExtension", "/PrintAppProfileExtension.aspx", true),
            };
            foreach (var kind in kinds)
            {
                // Two applications per type for the same investor, so each printout can be checked
                // to show the one resumed last and not the other.
                var apps = new[] { Tag(), Tag() }.Select(t => (Tin: "T" + t, Code: "P" + t, Company: "Company " + t, Project: "Project " + t, Reason: "Reason " + t)).ToArray();
                foreach (var app in apps)
                    AddApplication(browser.Email, app.Tin, app.Code, app.Company, app.Project, kind.Type, kind.Amended ? app.Reason : null);
                for (int i = 0; i < 2; i++)
                {
                    var app = apps[i];
                    // Resuming selects the application, and the browse action must then redirect
                    // to that type's printout for it.
                    browser.Get("NewCOI/" + kind.Proceed + "?TrackingNo=" + app.Code);
                    string html = browser.Get("NewCOI/" + kind.Browse);
                    Assert.Equal(HttpStatusCode.OK, browser.Status);
                    Assert.Equal(kind.Page, browser.Url.AbsolutePath);
                    Assert.Contains("id=\"form1\"", html);
                    Assert.Contains(app.Company, html);
                    Assert.Contains(app.Project, html);
                    Assert.Contains(app.Tin, html);
                    if (kind.Amended) Assert.Contains(app.Reason, html);
                    else Assert.Contains("<th>FixedAsset</th><td>1850000</td>", html);
                    Assert.DoesNotContain(apps[1 - i].Company, html);
                }
            }
        }

        [Fact]
        public void ProfilePrintoutWithUnknownOrMissingParametersIsBlank()
        {
            // A browser that never signed in: the profile printout answers 200 with its heading
            // but no table, both with no parameters and with a TIN and code that match nothing.
            var browser = new Browser();
            foreach (string query in new[] { "", "?CompanyTIN=nobody&ProjectCode=none" })
            {
                string html = browser.Get("PrintAppProfileNew.aspx" + query);
                Assert.Equal(HttpStatusCode.OK, browser.Status);
                Assert.Contains("<h2>New Application Profile</h2>", html);
                Assert.DoesNotContain("<table", html);
            }
        }

        [Fact]
        public void ReceiptShowsItsInvoiceAndUnknownOrBadIdsGiveTheBlankReceipt()
        {
            var browser = Browser.SignedIn();
            string code = "R" + Tag();
            long id;
            using (var db = Db.Open())
            {
                // The invoice row goes in through parameterised raw SQL, and its generated
                // InvoiceID is read back by the unique application code.
                db.Database.ExecuteSqlCommand("INSERT INTO tblInvoice (SubServiceName, Amount, Currency, ApplicationCode, ControlNo) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    new SqlParameter("@p0", "New"), new SqlParameter("@p1", 4321.75m), new SqlParameter("@p2", "USD"), new SqlParameter("@p3", code), new SqlParameter("@p4", "99" + code));
                id = db.Database.SqlQuery<long>("SELECT InvoiceID FROM tblInvoice WHERE ApplicationCode = @p0", new SqlParameter("@p0", code)).Single();
            }
            // ProcessReceipt must redirect to PrintReceipt.aspx, which shows the amount 4321.75
            // and the control number.
            string html = browser.Get("NewCOI/ProcessReceipt/" + id);
            Assert.Equal("/PrintReceipt.aspx", browser.Url.AbsolutePath);
            Assert.Contains("4321.75", html);
            Assert.Contains("99" + code, html);

            // An ID a million past the new one, a non-number and an empty value must all give the
            // blank receipt with status 200.
            foreach (string bad in new[] { (id + 1000000).ToString(), "abc", "" })
            {
                html = browser.Get("PrintReceipt.aspx?InvoiceID=" + bad);
                Assert.Equal(HttpStatusCode.OK, browser.Status);
                Assert.Contains("<h2>Receipt</h2>", html);
                Assert.DoesNotContain("<table", html);
            }
        }

        [Fact]
        public void ListsReturnTheUsersRowsPagedCountedAndSorted()
        {
            var browser = Browser.SignedIn();
            string me = browser.Email, t = Tag(), tin = "A" + t, code = "PA" + t;
            // Two applications for one investor, then extra rows: two unfinished steps for each
            // other type, two application rows per type (one Approved, one Submitted a minute
            // later), two attachments, three shareholders of which two are Active, and two
            // invoices.
            AddApplication(me, tin, code, "Alpha " + t, "Mill " + t, "New");
            AddApplication(me, "B" + t, "PB" + t, "Beta " + t, "Farm " + t, "New");
            using (var db = Db.Open())
            {
                foreach (string type in new[] { "Expansion", "Amendment", "Extension" })
                    for (int i = 0; i < 2; i++)
                        db.StepsManagements.Add(new StepsManagement { ProjectCode = type + i + t, CompanyTIN = tin, CompanyName = "Alpha " + t, CompanyEmail = me, ApplicationType = type, StepNo = "1", SubmittedStatus = "Not Submitted", CreatedDate = DateTime.Now, UpdatedDate = DateTime.Now });
                foreach (string type in new[] { "New", "Expansion", "Amendment", "Extension" })
                    for (int i = 0; i < 2; i++)
                        db.ApplicationManagers.Add(new ApplicationManager { CompanyEmail = me, CompanyTIN = tin, ProjectCode = code, ServiceName = type, EvaluationStatus = i == 0 ? "Approved" : "Submitted", CreatedDate = DateTime.Now.AddMinutes(i), StartDate = DateTime.Now, Expiredate = DateTime.Now });
                for (int i = 0; i < 2; i++)
                    db.AttachmentsList.Add(new Attachments { AttachmentName = "Doc " + i, ProjectCode = code, UploadedBy = me, UploadedDate = DateTime.Now });
                foreach (string status in new[] { "Active", "Active", "Inactive" })
                    db.CompanyShareholder.Add(new CompanyShareholderExternal { CompanyTIN = tin, FirstName = "Juma", LastName = "Ali", Country = "Tanzania", SharePercent = 30, ShareStatus = status, CreatedDate = DateTime.Now, UpdatedDate = DateTime.Now });
                db.SaveChanges();
                foreach (string service in new[] { "New", "Additional_Amount" })
                    db.Database.ExecuteSqlCommand("INSERT INTO tblInvoice (SubServiceName, Amount, Currency, ApplicationCode) VALUES (@p0, @p1, @p2, @p3)",
                        new SqlParameter("@p0", service), new SqlParameter("@p1", 100m), new SqlParameter("@p2", "TZS"), new SqlParameter("@p3", code));
            }

            // Count -1: a list of every row, so at least this user's.
            var lists = new (string Url, string Key, int Count)[]
            {
                ("api/CompanyProfile/GetCompanyProfileByTIN?Username=" + me, "CompanyID", 2),
                ("api/CompanyProfile/GetApplicationAttachments?ApplicationCode=" + code, "AttachmentID", 2),
                ("api/CompanyProfile/GetIncompleteApp?Username=" + me, "StepID", 2),
                ("api/CompanyProfile/GetIncompleteAppExpansion?Username=" + me, "StepID", 2),
                ("api/CompanyProfile/GetIncompleteAppAmendment?Username=" + me, "StepID", 2),
                ("api/CompanyProfile/GetIncompleteAppExtension?Username=" + me, "StepID", 2),
                ("api/CompanyProfile/GetProjectsByUser?Username=" + me, "ApplicationID", 2),
                ("api/CompanyProfile/GetProjectsByUserExpansion?Username=" + me, "ApplicationID", 2),
                ("api/CompanyProfile/GetProjectsByUserAmendment?Username=" + me, "ApplicationID", 2),
                ("api/CompanyProfile/GetProjectsByUserExtension?Username=" + me, "ApplicationID", 2),
                ("api/CompanyProfile/GetApprovedProjectsByUser?Username=" + me, "ApplicationID", 4),
                ("api/CompanyProfile/GetInvoiceByUser?ProjectCode=" + code, "ApplicationID", 2),
                ("api/CompanyProfile/GetInvoiceByUserExpansion?ProjectCode=" + code, "ApplicationID", 2),
                ("api/CompanyProfile/GetInvoiceByUserAmendment?ProjectCode=" + code, "ApplicationID", 4),
                ("api/CompanyProfile/GetInvoiceByUserAll?ProjectCode=" + code, "ApplicationID", 8),
                ("api/CompanyProfile/GetInvoicesByApplicationCode?ProjectCode=" + code, "Id", 10), // 8 raised by the applications, 2 inserted
                ("api/CompanyShareholder/GetCompanyShareholderByTIN?CompanyTIN=" + tin, "ShareholderID", 2),
                ("api/CompanyShareholder/GetOnlyCompanyShareholderByTIN?CompanyTIN=" + tin, "ShareholderID", 2),
                ("api/ListofProjectAPI?Username=" + me, "ProjectID", 2),
                ("api/CompanyProfile/GetCompanyProfile?", "CompanyID", -1),
                ("api/CompanyShareholder/GetCompanyProfile?", "ShareholderID", -1),
                ("api/DataCleaningAPI/GetDirtyData?", "ProjectID", -1),
                ("api/DataCleaningAPI/GetRegion?", "RegionID", -1),
                ("api/DataCleaningAPI/GetDistrict?", "DistrictID", -1),
                ("api/DataCleaningAPI/GetCountry?", "CountryID", -1),
                ("api/DataCleaningAPI/GetCompanyProfile?", "CompanyID", -1),
            };
            // Each list is asked for its total count and a descending sort on its key; totalCount
            // must equal the rows returned, the count must be the expected one (or at least two
            // where Count is -1), and the keys must be in descending order.
            foreach (var list in lists)
            {
                // The sort parameter is a JSON array of selector/desc objects, escaped into the
                // query; e.g. for StepID it is [{"selector":"StepID","desc":true}].
                string sort = "&requireTotalCount=true&sort=" + Uri.EscapeDataString("[{\"selector\":\"" + list.Key + "\",\"desc\":true}]");
                var all = Json(browser, list.Url + sort);
                // Keys are read as long, so a list whose key column isn't numeric fails here.
                var keys = all["data"].Select(row => (long)row[list.Key]).ToList();
                Assert.True((int)all["totalCount"] == keys.Count, list.Url);
                if (list.Count >= 0) Assert.True(list.Count == keys.Count, list.Url + " gave " + keys.Count);
                else Assert.True(keys.Count >= 2, list.Url);
                Assert.True(keys.OrderByDescending(k => k).SequenceEqual(keys), list.Url + " not sorted");

                var page = Json(browser, list.Url + sort + "&skip=1&take=1");
                Assert.Equal(keys.Count, (int)page["totalCount"]);
                // With sorted keys such as [9, 7], skip=1&take=1 must return just [7], with the
                // same totalCount as the full list.
                Assert.Equal(new[] { keys[1] }, page["data"].Select(row => (long)row[list.Key]));

                // Paging without a sort must still return exactly one row.
                var unsorted = Json(browser, list.Url + "&skip=1&take=1");
                Assert.Single(unsorted["data"]);
            }

            // A second new investor must get empty data from every per-user list; shareholder
            // lists are left out because they are looked up by the TIN in the URL, and the Count
            // -1 lists return every user's rows.
            var other = Browser.SignedIn();
            foreach (var list in lists.Where(l => l.Count >= 0 && !l.Url.StartsWith("api/CompanyShareholder")))
                Assert.True(!Json(other, list.Url)["data"].Any(), list.Url + " gave another user's rows");
        }

        [Fact]
        public void SignedOutCallsToAuthorizedListsAreRefused()
        {
            // A browser that never signed in must get 401 and no list payload from each authorized
            // list, and 401 from the Delete as well.
            var browser = new Browser();
            foreach (string url in new[] { "api/CompanyProfile/GetCompanyProfile", "api/CompanyProfile/GetProjectsByUser?Username=x", "api/CompanyShareholder/GetCompanyProfile", "api/ListofProjectAPI?Username=x" })
            {
                string body = browser.Get(url);
                Assert.Equal(HttpStatusCode.Unauthorized, browser.Status);
                Assert.DoesNotContain("totalCount", body);
            }
            browser.Delete("api/CompanyProfile/Delete", ("key", "1"));
            Assert.Equal(HttpStatusCode.Unauthorized, browser.Status);
        }

        [Fact]
        public void DeleteRemovesOneAttachmentRow()
        {
            var browser = Browser.SignedIn();
            string code = "PD" + Tag();
            using (var db = Db.Open())
            {
                for (int i = 0; i < 2; i++)
                    db.AttachmentsList.Add(new Attachments { AttachmentName = "Doc " + i, ProjectCode = code, UploadedBy = browser.Email, UploadedDate = DateTime.Now });
                db.SaveChanges();
            }
            int[] ids;
            // Both new attachment IDs, read in ascending order.
            using (var db = Db.Open()) ids = db.AttachmentsList.Where(a => a.ProjectCode == code).Select(a => a.AttachmentID).OrderBy(a => a).ToArray();

            // The owner deletes the first, answered by 204 or 200; another investor's delete of
            // the second must leave it, so only ids[1] remains under the code.
            browser.Delete("api/CompanyProfile/Delete", ("key", ids[0].ToString()));
            Assert.True(browser.Status == HttpStatusCode.NoContent || browser.Status == HttpStatusCode.OK, browser.Status + " " + browser.Html);
            var other = Browser.SignedIn();
            other.Delete("api/CompanyProfile/Delete", ("key", ids[1].ToString()));

            using (var db = Db.Open())
                Assert.Equal(new[] { ids[1] }, db.AttachmentsList.Where(a => a.ProjectCode == code).Select(a => a.AttachmentID).ToArray());
        }
    }
}
