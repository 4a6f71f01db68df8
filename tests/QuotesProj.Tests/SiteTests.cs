/*
 * Drives the running quotes site over HTTP as guests, members and the admin, each session being
 * its own HttpClient that keeps its cookies and does not follow redirects, so a redirect's
 * Location shows where the site sent the user. Member signs up and logs in a new user, Admin logs
 * in the fixed admin account, PostQuote adds a quote with a unique text, and Moderate finds that
 * quote's Id on the admin page and asks to approve or reject it. The tests then check which pages
 * list which quotes.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace QuotesProj.Tests
{
    // Runs against the site at QUOTESPROJ_URL.
    public class SiteTests
    {
        /// <summary>
        /// Every call starts a new session; the address falls back to local port 8080 when the
        /// variable is unset.
        /// </summary>
        static HttpClient Browser() => new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(Environment.GetEnvironmentVariable("QUOTESPROJ_URL") ?? "http://127.0.0.1:8080") };

        /// <summary>
        /// Unique user names and quote texts let page checks find only what this test made,
        /// whatever rows earlier runs left.
        /// </summary>
        static string Unique() => "x" + Guid.NewGuid().ToString("N");

        static Task<string> Page(HttpClient browser, string path) => browser.GetStringAsync(path);

        /// <summary>
        /// Null when the response carries no Location header, as a request answered without a
        /// redirect does.
        /// </summary>
        static async Task<string> Location(Task<HttpResponseMessage> request) => (await request).Headers.Location?.OriginalString;

        /// <summary>
        /// The form is sent as given, not URL-encoded, so values should be plain letters and digits
        /// like those from Unique.
        /// </summary>
        static Task<HttpResponseMessage> Send(HttpClient browser, string path, string form) => browser.PostAsync(path, new StringContent(form, null, "application/x-www-form-urlencoded"));

        static Task<HttpResponseMessage> LogIn(HttpClient browser, string username, string password) => Send(browser, "/Login/Varify", "username=" + username + "&password=" + password);

        static Task<HttpResponseMessage> SignUp(HttpClient browser, string username, byte[] picture)
        {
            // Every sign-up uses password pw, which Member logs in with, and the name Ann, which
            // the logout check looks for.
            var form = new MultipartFormDataContent { { new StringContent("Ann"), "name" }, { new StringContent(username), "UserName" }, { new StringContent("pw"), "password" } };
            if (picture != null)
            {
                form.Add(new ByteArrayContent(picture), "file", "picture.png");
            }
            return browser.PostAsync("/Signup/Save", form);
        }

        static async Task<HttpClient> Member()
        {
            var browser = Browser();
            var username = Unique();
            await SignUp(browser, username, new byte[] { 1 });
            // Setup fails here unless the login redirects to the member page; the admin's login
            // goes to /Manage/Manage instead.
            Assert.Equal("/Post/Post", await Location(LogIn(browser, username, "pw")));
            return browser;
        }

        static async Task<HttpClient> Admin()
        {
            var browser = Browser();
            Assert.Equal("/Manage/Manage", await Location(LogIn(browser, "admin", "admin123")));
            return browser;
        }

        static async Task<string> PostQuote(HttpClient browser, string category)
        {
            var text = Unique();
            Assert.Equal("/Post/Post", await Location(Send(browser, "/Post/SavePost", "quote_text=" + text + "&category=" + category + "&author_name=Ann")));
            return text;
        }

        static async Task<string> Moderate(HttpClient browser, HttpMethod method, string action, string text)
        {
            // A separate admin session reads the manage page and takes the digits of the first Id=
            // after the quote text, searching across line breaks; the request itself goes out from
            // the given browser, whose login decides the answer.
            var id = Regex.Match(await Page(await Admin(), "/Manage/Manage"), text + @"[\s\S]*?Id=(\d+)").Groups[1].Value;
            return await Location(browser.SendAsync(new HttpRequestMessage(method, "/Manage/ManageQuotes?action=" + action + "&Id=" + id)));
        }

        [Fact]
        public async Task AdminQuoteIsPublishedAtOnceOnGuestHome()
        {
            // A quote the admin posts shows on the guest home page with no approval step.
            var text = await PostQuote(await Admin(), "Life");
            Assert.Contains(text, await Page(Browser(), "/Home/Index"));
            var forger = Browser();
            // This browser never logged in and only sets a UserId cookie by hand; its quote must
            // not reach the home page.
            forger.DefaultRequestHeaders.Add("Cookie", "UserId=17");
            await Send(forger, "/Post/SavePost", "quote_text=" + text + "forged&category=Life");
            Assert.DoesNotContain(text + "forged", await Page(Browser(), "/Home/Index"));
        }

        [Fact]
        public async Task WebApiAnswersItsRoute()
        {
            var response = await Browser().GetAsync("/api/values");
            // Web API's not-found text shows that /api paths reach Web API routing rather than the
            // MVC route.
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Contains("No HTTP resource was found", await response.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task SignUpStoresTheUserOnlyWithAPicture()
        {
            var browser = Browser();
            var username = Unique();
            // Without a picture the sign-up still redirects to login, but CheckUserName answers
            // false, so no user was stored.
            Assert.Equal("/Login/Login", await Location(SignUp(browser, username, null)));
            Assert.Equal("false", await Page(browser, "/Signup/CheckUserName?username=" + username));
            // With a picture the same name signs up and is then reported as taken.
            Assert.Equal("/Login/Login", await Location(SignUp(browser, username, new byte[] { 7, 8 })));
            await SignUp(Browser(), Unique(), new byte[] { 9 });
            Assert.Equal("true", await Page(browser, "/Signup/CheckUserName?username=" + username));
            await LogIn(browser, username, "pw");
            // The first image on the profile page must serve exactly the uploaded bytes.
            var picture = Regex.Match(await Page(browser, "/Profile/Profile"), "img src=\"([^\"]+)").Groups[1].Value;
            Assert.Equal(new byte[] { 7, 8 }, await browser.GetByteArrayAsync(picture));
        }

        [Fact]
        public async Task LogInChecksThePasswordAndLogOutEndsTheSession()
        {
            // A wrong password gives the same message for the existing admin and for a name never
            // signed up.
            foreach (var username in new[] { "admin", Unique() })
            {
                var response = await LogIn(Browser(), username, "wrong");
                Assert.Contains("Incorrect Username or Password", await response.Content.ReadAsStringAsync());
            }
            var member = await Member();
            // A logged-in member is sent from the guest home to /Home/Home; after logout the guest
            // home and post page show no trace of the member.
            Assert.Equal("/Home/Home", await Location(member.GetAsync("/Home/Index")));
            Assert.Equal("/Login/Login", await Location(member.GetAsync("/Home/Logout")));
            Assert.Contains("/Signup/Signup", await Page(member, "/Home/Index"));
            Assert.DoesNotContain("Ann", await Page(member, "/Post/Post"));
        }

        [Fact]
        public async Task ProfileListsOnlyTheMembersOwnQuotes()
        {
            var member = await Member();
            var own = await PostQuote(member, "Life");
            // Another member's quote in the same category must not appear on this member's
            // profile.
            var other = await PostQuote(await Member(), "Life");
            var profile = await Page(member, "/Profile/Profile");
            Assert.Contains(own, profile);
            Assert.DoesNotContain(other, profile);
        }

        [Fact]
        public async Task MemberQuoteWaitsForTheAdminToApproveOrReject()
        {
            var member = await Member();
            var approved = await PostQuote(member, "Love");
            var rejected = await PostQuote(member, "Love");
            var admin = await Admin();
            // A member's approve request is redirected to login, and the admin's GET is not
            // redirected and leaves the quote unpublished, so only an admin POST moderates.
            Assert.Equal("/Login/Login", await Moderate(member, HttpMethod.Post, "approve", approved));
            Assert.Null(await Moderate(admin, HttpMethod.Get, "approve", approved));
            Assert.DoesNotContain(approved, await Page(Browser(), "/Home/Index"));
            Assert.Equal("/Manage/Manage", await Moderate(admin, HttpMethod.Post, "approve", approved));
            Assert.Equal("/Manage/Manage", await Moderate(admin, HttpMethod.Post, "reject", rejected));
            Assert.Contains(approved, await Page(Browser(), "/Home/Index"));
            Assert.Contains(approved, await Page(member, "/Home/Home"));
            Assert.DoesNotContain(rejected, await Page(Browser(), "/Home/GetAllQuotes"));
        }

        [Fact]
        public async Task CategoryPagesAndSearchListOnlyTheirCategory()
        {
            var admin = await Admin();
            var life = await PostQuote(admin, "Life");
            var love = await PostQuote(admin, "Love");
            // Each category view and the search results must list the Life quote and not the Love
            // one.
            foreach (var path in new[] { "/Category/Category?type=Life", "/Category/CategoryForMembers?type=Life", "/SearchByCatogary/Search2?cat=Life" })
            {
                var page = await Page(admin, path);
                Assert.Contains(life, page);
                Assert.DoesNotContain(love, page);
            }
        }

        [Fact]
        public async Task PickerSearchAndContactPagesShowTheirLinksAndBox()
        {
            // Picker pages link to category views, search pages point at Search2, and the members'
            // contact page carries a logout link.
            Assert.Contains("/Category/Category?type=Life", await Page(Browser(), "/SearchByCatogary/SearchByCatogary"));
            Assert.Contains("/Category/CategoryForMembers?type=Life", await Page(Browser(), "/SearchByCatogary/SearchByCatogaryForMembers"));
            Assert.Contains("Search2", await Page(Browser(), "/SearchByCatogary/Search1"));
            Assert.Contains("Search2", await Page(Browser(), "/SearchByCatogary/SearchForMembers"));
            Assert.Contains("Contact us", await Page(Browser(), "/Contact_us/Contact_us"));
            Assert.Contains("/Home/Logout", await Page(Browser(), "/Contact_us/Contact_usForMembers"));
        }
    }
}
