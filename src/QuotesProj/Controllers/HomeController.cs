/*
 * Shows quotes on the home pages. Index and Home use the injected IHome to list published quotes,
 * and GetAllQuotes lists every quote whatever its status. Logout ends the visit.
 */
using QuotesProj.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace quotes.Controllers
{
    public class HomeController : Controller
    {
        IHome repo;

        public HomeController(IHome repo)
        {
            this.repo = repo;
        }
        public ActionResult Home()
        {
            List<Quotes> temp = repo.Index();
            return View(temp);
        }

        public ActionResult Index()
        {
            string user = (string)Session["Username"];

            // Login stores a non-null marker under Username, so a signed-in visitor is sent to the
            // members' home instead.
            if (user != null)
            {
                return Redirect("/Home/Home");
            }
            List<Quotes> temp = repo.Index();

            return View(temp);
        }

        public ActionResult GetAllQuotes()
        {
            Database1Entities4 d = new Database1Entities4();
            List<Quotes> temp = d.Quotes.ToList();

            return View(temp);
        }

        public ActionResult Logout()
        {

            Session.Clear();
            // Cookies are removed by sending each one back with an expiry a day in the past.
            foreach (string name in Request.Cookies.AllKeys)
            {
                Response.Cookies[name].Expires = DateTime.Now.AddDays(-1);
            }
            return Redirect("/Login/Login");
        }


    }
}
