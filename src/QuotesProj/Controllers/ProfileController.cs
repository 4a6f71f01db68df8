/*
 * Shows the quotes posted by the user named in the Username cookie that is set at login.
 */
using QuotesProj.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace QuotesProj.Controllers
{
    public class ProfileController : Controller
    {

        public ActionResult Profile()
        {
            string username = Request.Cookies["Username"].Value;

            Database1Entities4 d = new Database1Entities4();

            // The cookie must be present and must name an existing user, because that user's Id
            // filters the quotes.
            Users u = d.Users.FirstOrDefault(m => m.username.Equals(username));
            List<Quotes> temp = d.Quotes.Where(r => r.user_id == u.Id).ToList();

            return View(temp);
        }
    }
}
