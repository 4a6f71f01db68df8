/*
 * Implements IPost: it stores a quote with a status chosen by its owner's id.
 */
using System.Web;

namespace QuotesProj.Models
{
    public class Post : IPost
    {
        public void SavePost(Quotes q)
        {
            using (Database1Entities4 d = new Database1Entities4())
            {
                // Quotes from user 17 are published at once; all others wait as pending until
                // ManageQuotes handles them.
                if (q.user_id == 17)
                {
                    q.status = "published";
                }

                else
                {
                    q.status = "pending";

                }


                d.Quotes.Add(q);
                d.SaveChanges();

            }
        }
    }
}
