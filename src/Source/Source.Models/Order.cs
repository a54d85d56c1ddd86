/*
 * Customer order with an optional date; its invoices and owning UserTable are navigation
 * properties, and Invoices starts as an empty set.
 */
using System;
using System.Collections.Generic;

namespace Term_Project_View.Models
{
    public class Order
    {
        public Order()
        {
            this.Invoices = new HashSet<Invoice>();
        }

        public int Id { get; set; }
        public int CustomerId { get; set; }
        public DateTime? Date { get; set; }

        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual UserTable UserTable { get; set; }
    }
}
