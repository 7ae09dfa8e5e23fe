// Test helpers: a browser session against the started portal (LANVIRIA_URL) and its database
// (LANVIRIA_ROOT/App_Data/OSS.db, read and set through the program's own OSSDBContext).
using LANVIRIA.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;

namespace LANVIRIA.Tests
{
    /// <summary>
    /// One investor's session: a cookie-keeping HttpClient plus the status, final URL and body of
    /// the last response, from which the next post takes its antiforgery token.
    /// </summary>
    public class Browser
    {
        /// <summary>
        /// LANVIRIA_URL replaces the default local portal address.
        /// </summary>
        public static readonly string BaseUrl = Environment.GetEnvironmentVariable("LANVIRIA_URL") ?? "http://127.0.0.1:8181/";
        private readonly HttpClient client;
        public HttpStatusCode Status { get; private set; }
        public string Html { get; private set; }
        public Uri Url { get; private set; }
        public string Email { get; private set; }

        public Browser()
        {
            // The CookieContainer carries the sign-in and session cookies from one request to the
            // next, so one Browser is one signed-in user.
            client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri(BaseUrl), Timeout = TimeSpan.FromMinutes(5) };
        }

        public string Get(string path)
        {
            // Blocks on Result, so each request finishes before the next starts and requests reach
            // the portal in the order a test makes them.
            return Read(client.GetAsync(path).Result);
        }

        /// <summary>Posts a form, with the antiforgery token of the page last read.</summary>
        public string Post(string path, params (string Name, string Value)[] fields)
        {
            return Read(client.PostAsync(path, new FormUrlEncodedContent(WithToken(fields))).Result);
        }

        /// <summary>Sends an HTTP DELETE with form fields, as a grid's remove does.</summary>
        public string Delete(string path, params (string Name, string Value)[] fields)
        {
            return Read(client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, path) { Content = new FormUrlEncodedContent(WithToken(fields)) }).Result);
        }

        public string Upload(string path, string fileName, byte[] content, params (string Name, string Value)[] fields)
        {
            var form = new MultipartFormDataContent();
            // Form fields, token included, go as string parts; the file always goes in the part
            // named UploadedPdf under the given file name.
            foreach (var field in WithToken(fields)) form.Add(new StringContent(field.Value), field.Key);
            form.Add(new ByteArrayContent(content), "UploadedPdf", fileName);
            return Read(client.PostAsync(path, form).Result);
        }

        private List<KeyValuePair<string, string>> WithToken((string Name, string Value)[] fields)
        {
            var list = fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value)).ToList();
            // Matches the hidden token only with name, type and value in that order; with no page
            // read yet or no match, the request goes without a token.
            var token = Regex.Match(Html ?? "", "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"");
            if (token.Success) list.Add(new KeyValuePair<string, string>("__RequestVerificationToken", token.Groups[1].Value));
            return list;
        }

        private string Read(HttpResponseMessage response)
        {
            Status = response.StatusCode;
            // The response's RequestMessage is the last request HttpClient sent after following
            // redirects, so Url is the page the portal finally landed on.
            Url = response.RequestMessage.RequestUri;
            Html = response.Content.ReadAsStringAsync().Result;
            return Html;
        }

        public static string NewEmail()
        {
            // "t" plus 10 hex digits of a new Guid gives each registration its own address.
            return "t" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
        }

        /// <summary>Registers a new investor through the registration form.</summary>
        public string Register(string email, string password = "Secret#123")
        {
            // Reading the registration page first provides the token that the registration post
            // sends.
            Get("Home/RegisterUser?usr=new");
            return Post("Home/ProcessRegistration", ("FirstName", "Asha"), ("LastName", "Mushi"), ("CompanyEmail", email),
                ("AlternativeEmail", "alt." + email), ("NIDAOrPassport", "AB123456"), ("Nationality", "Tanzania"), ("Position", "Director"),
                ("Mobile", "0712345678"), ("LoginPassword", password), ("ConfirmPassword", password));
        }

        public string Login(string email, string password = "Secret#123")
        {
            // Home/Index is read first for the login form's token.
            Get("Home/Index");
            return Post("Home/login", ("CompanyEmail", email), ("Password", password));
        }

        /// <summary>A browser signed in as a newly registered investor.</summary>
        public static Browser SignedIn()
        {
            // Email is set before Register, so the same address is used to register, to log in and
            // later to find rows by CompanyEmail or AddedBy.
            var browser = new Browser { Email = NewEmail() };
            browser.Register(browser.Email);
            browser.Login(browser.Email);
            return browser;
        }
    }

    /// <summary>
    /// Before each context is created, sets the DataDirectory app-domain value to the portal's
    /// App_Data folder, so a connection string that uses DataDirectory reaches the database the
    /// running portal uses.
    /// </summary>
    public static class Db
    {
        public static OSSDBContext Open()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", System.IO.Path.Combine(Environment.GetEnvironmentVariable("LANVIRIA_ROOT") ?? "../../src", "App_Data"));
            return new OSSDBContext();
        }
    }
}
