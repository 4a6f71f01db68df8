/*
 * Takes new quotes from signed-in users and passes them to the injected IPost, which sets their
 * status and saves them.
 */
using QuotesProj.Models;
using System.Web;
using System.Web.Mvc;

namespace quotes.Controllers
{
    public class PostController : Controller
    {
        IPost repo;

        public PostController(IPost repo)
        {
            this.repo = repo;
        }

        public ActionResult Post()
        {
            return View();
        }

        [HttpPost]
        public ActionResult SavePost(Quotes q)
        {
            // The session id becomes the quote's owner; without one the visitor must log in first.
            q.user_id = (int?)Session["UserId"];
            if (q.user_id == null)
            {
                return Redirect("/Login/Login");
            }

            repo.SavePost(q);
            return Redirect("/Post/Post");
        }
    }
}
