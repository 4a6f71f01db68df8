/*
 * Entity for one account; password holds a PasswordHash value, and path holds the picture location
 * under images.
 */
namespace QuotesProj.Models
{
    public partial class Users
    {
        public int Id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string name { get; set; }
        public string role { get; set; }
        public string path { get; set; }
    }
}
