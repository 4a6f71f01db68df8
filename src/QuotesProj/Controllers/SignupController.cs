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

            if (file != null)
            {
                Users u1 = new Users();
                string pic = Guid.NewGuid() + ".png";
                string path = Server.MapPath("~/images/" + pic);
                file.SaveAs(path);

                u1.path = "images/" + pic;


                string name1 = Request["name"];
                string username1 = Request["UserName"];
                String password1 = Request["password"];

                u1.name = name1;
                u1.username = username1;
                u1.password = PasswordHash.Make(password1);
                u1.role = "creator";

                d.Users.Add(u1);
                d.SaveChanges();


            }
            return Redirect("/Login/Login");
        }
    }
}
