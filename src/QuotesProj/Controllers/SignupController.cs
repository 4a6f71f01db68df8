/*
 * Registers new users. CheckUserName tells the page whether a username is taken. Save stores the
 * uploaded picture under images and creates a "creator" account with a hashed password.
 */
using QuotesProj.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace quotes.Controllers
{
    public class SignupController : Controller
    {
        public ActionResult Signup()
        {
            return View();
        }

        public JsonResult CheckUserName(Users u)
        {
            bool check = false;
            Database1Entities4 d = new Database1Entities4();
            List<Users> temp = d.Users.ToList();

            foreach (var usr in temp)
            {
                // The comparison is ordinal, so "Bob" and "bob" count as different names; a result
                // of true means the name is taken.
                if (usr.username.Equals(u.username))
                {
                    check = true;

                }
            }
            return Json(check, JsonRequestBehavior.AllowGet);
        }

        [HttpPost]
        public ActionResult Save(HttpPostedFileBase file)
        {
            Database1Entities4 d = new Database1Entities4();

            // Without an uploaded file no account is created, but the visitor is still sent to the
            // login page.
            if (file != null)
            {
                Users user = new Users();
                // A new GUID names the picture so that uploads do not overwrite each other; the
                // .png extension is used whatever type of file was sent.
                string pic = Guid.NewGuid() + ".png";
                string path = Server.MapPath("~/images/" + pic);
                file.SaveAs(path);

                user.path = "images/" + pic;


                user.name = Request["name"];
                user.username = Request["UserName"];
                user.password = PasswordHash.Make(Request["password"]);
                user.role = "creator";

                d.Users.Add(user);
                d.SaveChanges();


            }
            return Redirect("/Login/Login");
        }
    }
}
