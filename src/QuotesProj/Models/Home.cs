/*
 * Implements IHome by reading every quote with status "published" from the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace QuotesProj.Models
{
    public class Home : IHome
    {
        public List<Quotes> Index()
        {
            using (Database1Entities4 d = new Database1Entities4())
            {
                List<Quotes> temp = new List<Quotes>();
                var q = d.Quotes.Where(x => x.status.Equals("published"));

                foreach (var query in q)
                {
                    temp.Add(query);
                }

                // ToList runs inside the using block because the context is disposed on return.
                temp = q.ToList();
                return temp;

            }

        }
    }
}
