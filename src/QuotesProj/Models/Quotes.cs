/*
 * Entity for one quote row. Post.SavePost and ManageQuotes set status to "pending" or "published",
 * and user_id refers to Users.Id.
 */
using System;

namespace QuotesProj.Models
{
    public class Quotes
    {
        public int Id { get; set; }
        public string quote_text { get; set; }
        public string category { get; set; }
        public Nullable<int> user_id { get; set; }
        public string author_name { get; set; }
        public string status { get; set; }
        public byte[] timestamp { get; set; }
    }
}
