/*
 * Checks a user's credentials; NinjectWebCommon binds it to Login.
 */
using System.Web;

namespace QuotesProj.Models
{
    public interface ILogin
    {
        bool Varify(Users u);
    }
}
