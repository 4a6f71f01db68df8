/*
 * Serves the contact page, with one view for guests and one for members.
 */
using System.Web;
using System.Web.Mvc;

namespace quotes.Controllers
{
    public class Contact_usController : Controller
    {
        public ActionResult Contact_us()
        {

            return View();
        }

        public ActionResult Contact_usForMembers()
        {
            return View();
        }
    }
}
