/*
 * Invoice for one order, holding that order's ID, a total and a date.
 */
using System;

namespace Term_Project_View.Models
{
    public class Invoice
    {
        public int Id { get; set; }
        public int orderID { get; set; }
        public double total { get; set; }
        public DateTime date { get; set; }

        public virtual Order Order { get; set; }
    }
}
