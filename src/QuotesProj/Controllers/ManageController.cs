/*
 * Moderates posted quotes. Manage lists the quotes with status "pending". ManageQuotes approves
 * one by setting it to "published" or rejects it by deleting the row, then returns to the list.
 */
using QuotesProj.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace quotes.Controllers
{
    public class ManageController : Controller
    {
        public ActionResult Manage()
        {
            Database1Entities4 d = new Database1Entities4();
            List<Quotes> temp = new List<Quotes>();
            var query = d.Quotes.Where(x => x.status.Equals("pending"));

            foreach (var q in query)
            {
                temp.Add(q);
            }

            temp = query.ToList();
            return View(temp);
        }

        [HttpPost]
        public ActionResult ManageQuotes()
        {
            // A missing session UserId casts to null, which is not 17, so anonymous requests are
            // redirected as well.
            if ((int?)Session["UserId"] != 17)
            {
                return Redirect("/Login/Login");
            }
            string action = Request["action"];
            int id = int.Parse(Request["Id"]);
            Database1Entities4 d = new Database1Entities4();
            // First throws when no quote has the posted Id; an action other than approve or reject
            // leaves the quote unchanged.
            Quotes q = d.Quotes.First(x => x.Id == id);

            if (action.Equals("approve"))
            {
                q.status = "published";
                d.SaveChanges();
            }

            else if (action.Equals("reject"))
            {
                d.Quotes.Remove(q);
                d.SaveChanges();
            }

            return Redirect("/Manage/Manage");
        }
    }
}
