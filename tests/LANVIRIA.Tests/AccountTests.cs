// Accounts (jobs 2 to 6): register, log in and out, reset the password, the lists for the forms,
// the welcome page; each through the started portal.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace LANVIRIA.Tests
{
    /// <summary>
    /// Each test drives the portal through Browser, which keeps the last page it got in Html, Url
    /// and Status, and checks rows through Db.Open; fresh addresses from Browser.NewEmail keep each
    /// test clear of rows left by other tests and earlier runs.
    /// </summary>
    public class AccountTests
    {
        [Fact]
        public void RegisterStoresTwoInvestorsAndRefusesTheSameEmailAgain()
        {
            var browser = new Browser();
            string first = Browser.NewEmail(), second = Browser.NewEmail();
            // The first registration must succeed before the form is fetched and checked for its
            // Nationality select and the seeded Kenya option.
            Assert.Contains("Succcessfully registered", browser.Register(first));
            browser.Get("Home/Register");
            Assert.Contains("name=\"Nationality\"", browser.Html);
            Assert.Contains(">Kenya</option>", browser.Html);
            Assert.Contains("Succcessfully registered", browser.Register(second));
            using (var db = Db.Open())
            {
                // Only the two new addresses are queried, so rows from earlier runs can't change
                // the count of 2.
                var rows = db.InvestorExternl.Where(t => t.CompanyEmail == first || t.CompanyEmail == second).ToList();
                Assert.Equal(2, rows.Count);
                Assert.All(rows, r => Assert.True(r.Status));
                // Both were registered with Register's default password, so both rows must hold
                // this one stored value.
                Assert.All(rows, r => Assert.Equal("D40253C5B8344F6A2BB7654D45B086C3", r.LoginPassword));
            }

            // Registering the first address again shows the duplicate message, and the count of 1
            // below proves no second row was written.
            Assert.Contains("Account Already Exists", browser.Register(first));
            using (var db = Db.Open())
                Assert.Equal(1, db.InvestorExternl.Count(t => t.CompanyEmail == first));
        }

        [Fact]
        public void InvalidFirstNameIsRefusedWithTheMessageAndTheFormAgain()
        {
            var browser = new Browser();
            string email = Browser.NewEmail();
            browser.Get("Home/RegisterUser?usr=new");
            // The first name holds a digit while the other fields carry ordinary registration
            // values, so that one field is what the form rejects.
            string html = browser.Post("Home/ProcessRegistration", ("FirstName", "A5ha"), ("LastName", "Mushi"), ("CompanyEmail", email),
                ("Nationality", "Tanzania"), ("Mobile", "0712345678"), ("LoginPassword", "Secret#123"), ("ConfirmPassword", "Secret#123"));
            Assert.Contains("Error! invalid input detected", html);
            Assert.Contains("Please enter first name", html);
            // The form's action proves the registration form was shown again, and the zero count
            // that nothing was stored.
            Assert.Contains("action=\"/Home/ProcessRegistration\"", html);
            using (var db = Db.Open())
                Assert.Equal(0, db.InvestorExternl.Count(t => t.CompanyEmail == email));
        }

        [Fact]
        public void LoginLandsOnTheWelcomePageAndLogoutReturnsToLogin()
        {
            // SignedIn returns a browser already logged in as a fresh investor whose address is in
            // Email.
            var browser = Browser.SignedIn();
            Assert.StartsWith("/Welcome", browser.Url.AbsolutePath);
            Assert.Contains("Welcome, " + browser.Email, browser.Html);
            // The trailing quote in "/NewCOI\"" makes that entry match only the bare index link,
            // not the longer /NewCOI/... links.
            foreach (var link in new[] { "/NewCOI\"", "/NewCOI/IndexExpansion", "/NewCOI/IndexAmendment", "/NewCOI/ExtensionIndex", "/Home/Logout" })
                Assert.Contains("href=\"" + link, browser.Html);
            foreach (var page in new[] { "InvestorProfile/Index", "AmendmentCOI/Index", "ExpansionCOI/Index" })
            {
                browser.Get(page);
                Assert.Equal(System.Net.HttpStatusCode.OK, browser.Status);
                // While the session is live, each protected page must answer 200 and not fall back
                // to the login form.
                Assert.DoesNotContain("Investor login", browser.Html);
            }

            browser.Get("Home/Logout");
            Assert.Contains("Investor login", browser.Html);
            // After logout the welcome page shows the login form again, so the session no longer
            // signs the browser in.
            browser.Get("Welcome/Index");
            Assert.Contains("Investor login", browser.Html);
        }

        [Fact]
        public void WrongPasswordStaysOnTheLoginPageWithTheError()
        {
            var browser = new Browser();
            string email = Browser.NewEmail();
            browser.Register(email);
            string html = browser.Login(email, "Wrong#123");
            Assert.Contains("Invalid login attempt", html);
            Assert.Contains("Investor login", html);
            // A failed login must not leave the browser signed in: the welcome page still shows
            // the login form.
            browser.Get("Welcome/Index");
            Assert.Contains("Investor login", browser.Html);
        }

        [Fact]
        public void PasswordWithAnAmpersandLogsIn()
        {
            var browser = new Browser();
            string email = Browser.NewEmail();
            // The ampersand has to survive form encoding both at registration and at login for the
            // same password to sign in.
            browser.Register(email, "Tom&Jerry1");
            Assert.Contains("Welcome, " + email, browser.Login(email, "Tom&Jerry1"));
        }

        [Fact]
        public void SignedOutRequestsGoToTheLoginPage()
        {
            var browser = new Browser();
            foreach (var page in new[] { "NewCOI/Index", "Welcome/Index", "InvestorProfile/Index" })
            {
                browser.Get(page);
                Assert.Equal("/Home/Index", browser.Url.AbsolutePath);
                // Each signed-out request lands on /Home/Index with the requested path in
                // ReturnUrl, encoded in lower case: NewCOI/Index gives
                // ReturnUrl=%2fNewCOI%2fIndex.
                Assert.Contains("ReturnUrl=%2f" + page.Replace("/", "%2f"), browser.Url.Query);
                Assert.Contains("Investor login", browser.Html);
            }
        }

        [Fact]
        public void ResetPasswordMailsANewPasswordThatLogsIn()
        {
            var browser = new Browser();
            // The alternative address is built from the fresh one, so it is also unique to this
            // run.
            string email = Browser.NewEmail(), alternative = "alt." + email;
            browser.Register(email);
            browser.Get("Home/ResetPassword?_status=new");
            // The mobile matches the one Register stores; the next test shows that a different
            // mobile is refused.
            string html = browser.Post("Home/ProcessResetPassword", ("CompanyEmail", email), ("Mobile", "0712345678"), ("AlternativeEmail", alternative));
            Assert.Contains("A new password has been sent", html);

            // Mail is written as .eml files under App_Data/Mail of the site root, which comes from
            // LANVIRIA_ROOT or, when that is unset, ../../src relative to the working directory.
            string folder = Path.Combine(Environment.GetEnvironmentVariable("LANVIRIA_ROOT") ?? "../../src", "App_Data", "Mail");
            var mails = Directory.GetFiles(folder, "*.eml").Select(File.ReadAllText).ToList();
            // The new password goes only to the registered address; Single fails if that address
            // got no mail or more than one.
            Assert.DoesNotContain(mails, m => m.Contains("<" + alternative + ">"));
            string mail = mails.Single(m => m.Contains("<" + email + ">"));
            // The capture is the token without whitespace between "Please use" and "as your
            // password".
            string password = Regex.Match(mail, @"Please use\s+(\S+) as your password").Groups[1].Value;
            Assert.StartsWith("Inv@", password);
            // The password must not be Inv@ plus one or two digits followed by today's month and
            // day; with month 3 and day 7 the pattern is ^Inv@\d{1,2}37$, so Inv@1237 would fail.
            Assert.DoesNotMatch(@"^Inv@\d{1,2}" + DateTime.Now.Month + DateTime.Now.Day + "$", password);

            // Login without a password uses the one Register set, so this shows the old password
            // stopped working.
            Assert.Contains("Invalid login attempt", new Browser().Login(email));
            var signedIn = new Browser();
            signedIn.Login(email, password);
            Assert.Contains("Welcome, " + email, signedIn.Html);
        }

        [Fact]
        public void ResetWithUnknownEmailAndMobileShowsInvalidAndSendsNothing()
        {
            var browser = new Browser();
            string email = Browser.NewEmail();
            browser.Register(email);
            browser.Get("Home/ResetPassword?_status=new");
            // Same registered address, but a mobile that was never stored.
            string html = browser.Post("Home/ProcessResetPassword", ("CompanyEmail", email), ("Mobile", "0799999999"), ("AlternativeEmail", "x." + email));
            Assert.Contains("Invalid", html);
            Assert.DoesNotContain("A new password has been sent", html);
            // The refused reset leaves the registered password working.
            Assert.Contains("Welcome, " + email, browser.Login(email));
        }

        [Fact]
        public void ListsForTheFormsReturnTheSeededRows()
        {
            var browser = new Browser();
            // GetCountry returns JSON items with Text and Value, headed by a Please Select entry,
            // and Tanzania is not among them.
            string countries = browser.Get("Home/GetCountry");
            Assert.Contains("\"Text\":\"Please Select\"", countries);
            Assert.Contains("\"Value\":\"Kenya\"", countries);
            Assert.DoesNotContain("Tanzania", countries);

            // Wards and subsectors are filtered by their parent name, so Ilala's wards leave out
            // Msasani and Energy's subsectors leave out Livestock.
            string wards = browser.Get("Home/GetWards?DistrictName=Ilala");
            Assert.Contains("\"Value\":\"Kariakoo\"", wards);
            Assert.Contains("Mchikichini", wards);
            Assert.DoesNotContain("Msasani", wards);

            string subsectors = browser.Get("Home/GetSubSectors?SectorName=Energy");
            Assert.Contains("\"Value\":\"Solar power\"", subsectors);
            Assert.Contains("Hydropower", subsectors);
            Assert.DoesNotContain("Livestock", subsectors);

            // The DataCleaningAPI lists take no filter and serialize RegionName and DistrictName
            // fields.
            string regions = browser.Get("api/DataCleaningAPI/GetRegion");
            Assert.Contains("\"RegionName\":\"Dar es Salaam\"", regions);
            Assert.Contains("\"RegionName\":\"Mwanza\"", regions);

            string districts = browser.Get("api/DataCleaningAPI/GetDistrict");
            Assert.Contains("\"DistrictName\":\"Ilala\"", districts);
            Assert.Contains("\"DistrictName\":\"Ilemela\"", districts);
        }
    }
}
