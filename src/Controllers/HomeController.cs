/*
 * Runs the public investor account flow: login, logout, self-registration and password reset, plus
 * JSON lookups for countries, wards and subsectors that feed the registration form. Registration
 * and reset store a hash from getHashedMD5Password, and login hashes the typed password the same
 * way and compares it with the stored LoginPassword. A successful login puts CompanyTIN and
 * CompanyEmail in session and issues a forms-authentication cookie, and Logout clears both.
 * Registration and reset report their outcome through redirect route values (msg, _status), which
 * Index and ResetPassword turn into ViewBag messages.
 */
using LANVIRIA.Models;
using Microsoft.Security;
using Microsoft.Security.Application;
using LANVIRIA.Repositories;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Security.Cryptography;
using System.Text; 
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net;

using System.IO;
using System.IO.Compression;
using System.Web.Security;
using System.Data;

namespace LANVIRIA.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// One context serves login, ProcessRegistration and ProcessResetPassword. MVC builds a new
        /// controller for each request, so each request gets a new context.
        /// </summary>
        private OSSDBContext myContext = new OSSDBContext();

        /// <summary>
        /// Any non-null msg shows the fixed success text. The message text that ProcessRegistration
        /// sends is never displayed.
        /// </summary>
        public ActionResult Index(string msg=null)
        {

            if (msg != null)
            {
                ViewBag.Success = "Succcessfully registered, please login";
            }
            return View(new LoginViewModel());
        }

        /// <summary>
        /// Maps the _status values from ProcessResetPassword's redirects ("Success", "Invalid",
        /// "Error") to ViewBag messages. "new" blanks both messages, and null or any other value
        /// leaves them unset.
        /// </summary>
        public ActionResult ResetPassword(string _status)
        {

            if (_status == "new")
            {
                ViewBag.Success = "";
                ViewBag.Error = "";


            }

            if (_status == "Success")
            {
                ViewBag.Success = "Success";
            }

            if (_status == "Error")
            {
                ViewBag.Error = "Error";
            }


            if (_status == "Invalid")
            {
                ViewBag.Error = "Invalid";
            }



            return View();
        }
        /// <summary>
        /// Register and RegisterUser both build their model from repository.CreateCountry and
        /// differ only in the view name.
        /// </summary>
        public ActionResult Register()
        {
            InvestorRepository repository = new InvestorRepository();
            InvestorProfileExternal exter = repository.CreateCountry();
            return View("Register", exter);
        }


        /// <summary>
        /// Stored and submitted passwords both pass through here, so any change to the encoding or
        /// hex format makes existing accounts unable to log in. Encoding.ASCII turns each non-ASCII
        /// character into '?', and a null input throws.
        /// </summary>
        public static string getHashedMD5Password(string input)
        {
            using (MD5 md5 = MD5.Create())
            {

                // Convert the input string to a byte array and compute the hash.
                byte[] data = Encoding.ASCII.GetBytes(input);
                byte[] hash = md5.ComputeHash(data);

                // Create a new Stringbuilder to collect the bytes
                // and create a string. 
                StringBuilder sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data 
                // and format each one as a hexadecimal string.
                for (int i = 0; i < hash.Length; i++)
                {
                    // "X2" writes two uppercase hex digits per byte, for example 10 becomes "0A",
                    // so the 16-byte MD5 result is always a 32-character string.
                    sBuilder.Append(hash[i].ToString("X2"));
                }

                // Return the hexadecimal string.
                return sBuilder.ToString();
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult login(LoginViewModel model, string ReturnUrl)
        {
            try
            {
                string encryptedPass = getHashedMD5Password(model.Password);

                // Matches on email and hash, and an account with Status false is treated like a
                // wrong password. If more than one row matches, SingleOrDefault throws, and the
                // catch below handles it.
                InvestorProfileExternal investor = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == model.CompanyEmail && t.LoginPassword == encryptedPass && t.Status);


                if (investor != null)
                {
                    // Kept in session for later requests, and removed by Logout.
                    Session["CompanyTIN"] = investor.CompanyTIN;
                    Session["CompanyEmail"] = investor.CompanyEmail;
                    FormsAuthentication.RedirectFromLoginPage(model.CompanyEmail, true);
                    FormsAuthentication.SetAuthCookie(model.CompanyEmail, true);

                    // Only a ReturnUrl inside this site is followed. Null, empty or external
                    // values fall through to the Welcome page.
                    if (Url.IsLocalUrl(ReturnUrl))
                    {
                        return Redirect(ReturnUrl);
                    }
                    
                    return RedirectToAction("Index", "Welcome");


                }
                else
                {
                    // The same text is shown for an unknown email, a wrong password and an
                    // inactive account.
                    ViewBag.Error = "Invalid login attempt. or Account is locked";
                    return View("Index", model);
                }

            }
            catch (Exception ex)
            {
                // Any failure, such as a null Password reaching the hash, ends on the login view
                // with a generic message.
                ViewBag.Error = "Invalid operation . or Account is locked";
                return View("Index", model);
            }
        }

        public ActionResult Logout()
        {

            // Empties the session and abandons it so that a fresh one is started next request.
            Session.RemoveAll();
            Session.Abandon();
            Session.Clear();


            // Removes the forms-authentication cookie. Together with the session steps above, this
            // ends both kinds of sign-in.
            FormsAuthentication.SignOut();

            return RedirectToAction("Index", "Home");
        }

        /// <summary>
        /// ProcessRegistration also returns this view, with ViewBag.Error set, when it rejects a
        /// submission.
        /// </summary>
        public ActionResult RegisterUser(string usr)
        {

            if (usr=="new") {
                ViewBag.Error = "";
            }
            InvestorRepository repository = new InvestorRepository();




            InvestorProfileExternal exter = repository.CreateCountry();


            return View("RegisterUser", exter);


        }

        /// <summary>
        /// Builds the temporary password used by ProcessResetPassword.
        /// </summary>
        public  string GenerateRandom()
        {
            long randomNumber;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] bytes = new byte[8];
                rng.GetBytes(bytes);
                // Masking with long.MaxValue clears the sign bit, so the number is always in
                // 0..9223372036854775807 and never prints a minus sign.
                randomNumber = BitConverter.ToInt64(bytes, 0) & long.MaxValue;
            }
        
            DateTime now = DateTime.Now;


            // Month and day are appended without padding. For example, number 42 on March 7 gives
            // "Inv@4237".
            string password = "Inv@" +  randomNumber.ToString() + now.Month.ToString() + now.Day.ToString() ;

            

            return password;
        }






        /// <summary>
        /// AllowGet is needed because JsonResult otherwise refuses GET requests, and the form
        /// fetches these lists by GET.
        /// </summary>
        public ActionResult GetCountry()
        {
            Countries countries = new Countries();
            var country = countries.GetCountries();
            return Json(country, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The district name is passed straight to the repository, and the matching wards come back
        /// as JSON.
        /// </summary>
        public ActionResult GetWards(string DistrictName)
        {
            WardRepository wardRepository = new WardRepository();
            var wards = wardRepository.GetWardsByDistrict(DistrictName);
            return Json(wards, JsonRequestBehavior.AllowGet);
        }

        public ActionResult GetSubSectors(string SectorName)
        {
            SubSectorsRepository subSectorsRepository = new SubSectorsRepository();
            var subsectors = subSectorsRepository.GetSubSectors(SectorName);
            return Json(subsectors, JsonRequestBehavior.AllowGet);
        }



        [ValidateAntiForgeryToken]
        [ValidateInputAttribute(true)]
        public ActionResult ProcessRegistration(InvestorProfileExternal model)
        {
            // On invalid input the form is re-rendered with a fresh CreateCountry model, so the
            // user's entered values are not sent back.
            if (ModelState.IsValid)
            {

                string encryptedPass = getHashedMD5Password(model.LoginPassword);

                ///////////////The code below pervent double registration



                InvestorProfileExternal invd = new InvestorProfileExternal();
                // An existing account with the same CompanyEmail stops registration. If several
                // such rows already exist, SingleOrDefault throws.
                var user = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == model.CompanyEmail);
                if (user == null)
                {

                    // Each text field goes through Sanitizer.GetSafeHtmlFragment, which strips
                    // unsafe HTML markup before the value is stored.
                    invd.CompanyEmail = Sanitizer.GetSafeHtmlFragment(model.CompanyEmail);
                    invd.CompanyName = Sanitizer.GetSafeHtmlFragment(model.CompanyName);
                    invd.FirstName = Sanitizer.GetSafeHtmlFragment(model.FirstName);
                    invd.MiddleName = Sanitizer.GetSafeHtmlFragment(model.MiddleName);
                    invd.LastName = Sanitizer.GetSafeHtmlFragment(model.LastName);
                    // Only the hash is stored. The password is not sanitized, because login must
                    // hash the exact same text.
                    invd.LoginPassword = getHashedMD5Password(model.LoginPassword);
                    invd.Position = Sanitizer.GetSafeHtmlFragment(model.Position);

                    invd.Mobile = Sanitizer.GetSafeHtmlFragment(model.Mobile);
                    invd.AlternativeEmail = Sanitizer.GetSafeHtmlFragment(model.AlternativeEmail);
                    invd.NIDAOrPassport = Sanitizer.GetSafeHtmlFragment(model.NIDAOrPassport);

                    invd.CreatedDate = DateTime.Now;
                    // New accounts are active at once, so they can log in straight away while
                    // verification stays "Waiting".
                    invd.Status = true;
                    invd.VerificationStatus = "Waiting";

                    invd.UpdatedDate = DateTime.Now;


                    invd.Nationality = Sanitizer.GetSafeHtmlFragment(model.Nationality);


                    myContext.InvestorExternl.Add(invd);
                    myContext.SaveChanges();

                    // Any non-null msg triggers Index's success message.
                    return RedirectToAction("Index", "Home", new { msg = "Login using the username and password created" });
                }
                else
                {
                    ViewBag.Error = "Account Already Exists";
                    InvestorRepository repository = new InvestorRepository();
                    InvestorProfileExternal exter = repository.CreateCountry();
                    return View("RegisterUser", exter);
                }

            }
            else
            {
                ViewBag.Error = "Error! invalid input detected , please fill proper details when creating user account";
                InvestorRepository repository = new InvestorRepository();
                InvestorProfileExternal exter = repository.CreateCountry();
                return View("RegisterUser", exter);
            }

        }



        /// <summary>
        /// Resets a password in this order: make a new password, hash it, and build the email. Then
        /// it finds the account that matches both email and mobile, sends the mail, and only then
        /// saves the new hash.
        /// </summary>
        [ValidateAntiForgeryToken]
        [ValidateInputAttribute(true)]
        public ActionResult ProcessResetPassword(InvestorProfileExternal model)
        {
            try
            {

                string newPassword = GenerateRandom();

                string encryptedPass = getHashedMD5Password(newPassword);

                MailAddress fromEmail = new MailAddress("noreply@onestop.example", "Onestop shop system");
                // A null or malformed CompanyEmail throws here, and the request ends with _status
                // "Error".
                MailAddress toEmail = new MailAddress(model.CompanyEmail, "To Name");

                string Messages = "Your password  has been successfully change : Please use  " + newPassword +  " as your password and remeber to change your password";

                var smtp = new SmtpClient
                {
                    Host = "smtp.onestop.example",
                    Port = 25,
                    EnableSsl = false,
                    Credentials = new NetworkCredential("noreply@onestop.example", "SMTP_PASSWORD_PLACEHOLDER")
                };
                // Mono's SmtpClient does not take deliveryMethod from Web.config, and needs the pickup folder absolute
                var mailSettings = (System.Net.Configuration.SmtpSection)System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp");
                // Only when the config names a pickup directory is that method copied, and its
                // path is resolved from the application root.
                if (mailSettings.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    smtp.DeliveryMethod = mailSettings.DeliveryMethod;
                    smtp.PickupDirectoryLocation = Path.Combine(Server.MapPath("~/"), mailSettings.SpecifiedPickupDirectory.PickupDirectoryLocation);
                }






                using (smtp)
                using (var message = new MailMessage(fromEmail, toEmail)
                {
                    Subject = "Onestopshop password reset",
                    Body = Messages,


                })

                {
                    // The non-short-circuit & still means that both email and mobile must match
                    // the same row.
                    InvestorProfileExternal investor = myContext.InvestorExternl.SingleOrDefault(t => t.CompanyEmail == model.CompanyEmail & t.Mobile == model.Mobile);
                    if (investor != null)
                    {
                        // Sending comes before saving, so a failed send throws before the password
                        // changes and the old one keeps working.
                        smtp.Send(message);
                        investor.LoginPassword = encryptedPass;
                        myContext.SaveChanges();
                        return RedirectToAction("ResetPassword", "Home", new { _status = "Success" });

                    }
                    else
                    {
                        // When no row matches, the request ends with "Invalid" and no mail is
                        // sent.
                        return RedirectToAction("ResetPassword", "Home", new { _status = "Invalid" });
                    }


                }

            }
            catch (Exception e)
            {
                return RedirectToAction("ResetPassword", "Home", new { _status = "Error" });
            }

        }





    }
}
