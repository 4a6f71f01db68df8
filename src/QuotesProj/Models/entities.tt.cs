/*
 * Entity Framework context over the Quotes and Users tables, whose connection string is read by
 * name from configuration.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace QuotesProj.Models
{
    public class Database1Entities4 : DbContext
    {
        public Database1Entities4()
            : base("name=Database1Entities4")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Entity Framework from building a Code First model.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<Quotes> Quotes { get; set; }
        public DbSet<Users> Users { get; set; }
    }
}
