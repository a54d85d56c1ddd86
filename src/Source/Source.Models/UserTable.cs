/*
 * A user row with login fields and the four collections that UserEntities maps back to it, virtual
 * so that Entity Framework can override them for lazy loading.
 */
using System.Collections.Generic;

namespace Term_Project_View.Models
{
    public class UserTable
    {
        /// <summary>
        /// Starts every collection empty, so code can add to a new user's collections without a
        /// null check.
        /// </summary>
        public UserTable()
        {
            this.carts = new HashSet<cart>();
            this.Contacts = new HashSet<Contact>();
            this.Orders = new HashSet<Order>();
            this.WishLists = new HashSet<WishList>();
        }

        public int Id { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string Email { get; set; }
        public string type { get; set; }

        public virtual ICollection<cart> carts { get; set; }
        public virtual ICollection<Contact> Contacts { get; set; }
        public virtual ICollection<Order> Orders { get; set; }
        public virtual ICollection<WishList> WishLists { get; set; }
    }
}
