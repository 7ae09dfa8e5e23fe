// Stand-in for AntiXSS's Sanitizer (not served by NuGet): hands on to the served HtmlSanitizer package.
namespace Microsoft.Security.Application
{
    public static class Sanitizer
    {
        private static readonly Ganss.Xss.HtmlSanitizer Html = new Ganss.Xss.HtmlSanitizer();

        public static string GetSafeHtmlFragment(string input)
        {
            return input == null ? null : Html.Sanitize(input);
        }
    }
}
