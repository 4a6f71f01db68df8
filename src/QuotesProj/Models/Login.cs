/*
 * Implements ILogin by scanning all users for a matching username and password hash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace QuotesProj.Models
{
    public class Login : ILogin
    {
        public bool Varify(Users u)
        {
            using (Database1Entities4 d = new Database1Entities4())
            {

                List<Users> temp = d.Users.ToList();

                foreach (var user in temp)
                {
                    // The loop stops at the first match, which returns true only when the username
                    // is "admin". Any other matching user returns false, the same result as no
                    // match.
                    if (user.username.Equals(u.username) && PasswordHash.Matches(u.password, user.password))
                    {
                        if (u.username.Equals("admin"))
                        {
                            return true;
                        }

                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return false;
        }

    }
}
