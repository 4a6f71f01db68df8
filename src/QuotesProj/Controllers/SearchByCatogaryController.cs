/*
 * Serves the category search pages and answers their lookups. Search2 returns, as JSON, every
 * quote whose category equals the cat request value, and the other actions only render views.
 */
using QuotesProj.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace QuotesProj.Controllers
{
    public class SearchByCatogaryController : Controller
    {
        public ActionResult SearchByCatogary()
        {
            return View();
        }

        public ActionResult Search1()
        {
            return View();
        }

        public JsonResult Search2()
        {
            string cat = Request["cat"];

            Database1Entities4 d = new Database1Entities4();
            IQueryable<Quotes> res = d.Quotes.Where(x => x.category.Equals(cat));
            // AllowGet lets the JSON go back in answer to a GET request, which MVC refuses by
            // default.
            return Json(res.ToList(), JsonRequestBehavior.AllowGet);
        }

        public ActionResult SearchForMembers()
        {
            return View();
        }

        public ActionResult SearchByCatogaryForMembers()
        {
            return View();
        }
    }

}
