/*
 * An Entity Framework context that connects through the connection string named UserEntities and
 * offers one set per table. The static constructor passes a null initializer, so Entity Framework
 * neither creates nor checks the database schema and uses the tables as they already are.
 * OnModelCreating links Contact, cart, Order and WishList rows to their owning UserTable through
 * the key properties named there.
 */
using System.Data.Entity;

namespace Term_Project_View.Models
{
    public class UserEntities : DbContext
    {
        static UserEntities()
        {
            Database.SetInitializer<UserEntities>(null);
        }

        public UserEntities()
            : base("name=UserEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // A contact's link to a user is optional, so a contact can exist with no user; the
            // other three links below are required.
            modelBuilder.Entity<Contact>().HasKey(c => c.contactID).HasOptional(c => c.UserTable).WithMany(u => u.Contacts).HasForeignKey(c => c.Id);
            modelBuilder.Entity<cart>().HasRequired(c => c.UserTable).WithMany(u => u.carts).HasForeignKey(c => c.custID);
            modelBuilder.Entity<Order>().HasRequired(o => o.UserTable).WithMany(u => u.Orders).HasForeignKey(o => o.CustomerId);
            modelBuilder.Entity<WishList>().HasRequired(w => w.UserTable).WithMany(u => u.WishLists).HasForeignKey(w => w.UserId);
        }

        public DbSet<Contact> Contacts { get; set; }
        public DbSet<Invoice> Invoices { get; set; }
        public DbSet<Item> Items { get; set; }
        public DbSet<Order> Orders { get; set; }
        public DbSet<cart> carts { get; set; }
        public DbSet<UserTable> UserTables { get; set; }
        public DbSet<WishList> WishLists { get; set; }
    }
}
