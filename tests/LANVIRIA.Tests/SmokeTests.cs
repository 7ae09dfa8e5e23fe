/*
 * An xUnit smoke test fetches the empty path and checks that the returned HTML shows the login
 * page.
 */
using Xunit;

namespace LANVIRIA.Tests
{
    public class StartTests
    {
        [Fact]
        public void RootShowsTheLoginPage()
        {
            var browser = new Browser();
            string html = browser.Get("");
            Assert.Contains("Investor login", html);
            // Also requires the anti-forgery token field name to appear somewhere in the page.
            Assert.Contains("__RequestVerificationToken", html);
        }
    }
}
