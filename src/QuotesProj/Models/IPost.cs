/*
 * Saves a posted quote; PostController receives it through Ninject.
 */
using System.Web;

namespace QuotesProj.Models
{
    public interface IPost
    {
        void SavePost(Quotes q);
    }
}
