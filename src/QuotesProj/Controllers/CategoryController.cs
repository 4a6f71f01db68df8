/*
 * Lists the quotes whose category equals the type request value, with one action for guests and
 * one for members. Both actions run the same query and pass the list to their own view.
 */
using QuotesProj.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace quotes.Controllers
{
    public class CategoryController : Controller
    {
        public ActionResult Category()
        {
            string type = Request["type"];
            Database1Entities4 d = new Database1Entities4();
            List<Quotes> temp = new List<Quotes>();
            // Entity Framework turns the filter into a database query that runs only when
            // enumerated, so a type of "love" returns the quotes stored with that category.
            var query = d.Quotes.Where(x => x.category.Equals(type));

            foreach (var q in query)
            {
                temp.Add(q);
            }

            temp = query.ToList();
            return View(temp);
        }

        public ActionResult CategoryForMembers()
        {
            string type = Request["type"];
            Database1Entities4 d = new Database1Entities4();

            List<Quotes> temp = new List<Quotes>();

            var query = d.Quotes.Where(x => x.category.Equals(type));

            foreach (var q in query)
            {
                temp.Add(q);
            }

            temp = query.ToList();
            return View(temp);
        }
    }
}
