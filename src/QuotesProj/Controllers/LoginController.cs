/*
 * Signs users in. Varify looks up the posted username and checks the password against the stored
 * hash; on success it records the user in the session and in cookies. The "admin" account is then
 * redirected to the moderation page, and every other user to the posting page.
 */
using QuotesProj.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace quotes.Controllers
{
    public class LoginController : Controller
    {
        private ILogin repo;

        public LoginController(ILogin repo)
        {
            this.repo = repo;
        }

        public ActionResult Login()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Varify(Users u)
        {
            string username = u.username;
            string password = u.password;

            Database1Entities4 d = new Database1Entities4();
            Users find = d.Users.FirstOrDefault(m => m.username.Equals(username));
            // An unknown username and a wrong password show the same message, so the page does not
            // tell which one failed.
            if (find == null)
            {
                ViewBag.Message = "Incorrect Username or Password";
                return View("Login");
            }
            else
            {
                if (!PasswordHash.Matches(password, find.password))
                {
                    ViewBag.Message = "Incorrect Username or Password";
                    return View("Login");
                }
                else
                {
                    // Username holds only a marker string, which HomeController.Index tests for
                    // null. UserId is the value that PostController and ManageController read.
                    Session["Username"] = "session";
                    Session["UserId"] = find.Id;
                    Response.Cookies["Username"].Value = u.username;
                    Response.Cookies["UserId"].Value = find.Id.ToString();
                    Response.Cookies["Name"].Value = find.name;
                    Response.Cookies["Role"].Value = find.role;
                    Response.Cookies["Pic"].Value = find.path;
                    if (u.username.Equals("admin"))
                    {
                        return Redirect("/Manage/Manage");
                    }
                    return Redirect("/Post/Post");

                }
            }

        }


    }
}
