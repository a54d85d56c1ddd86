/*
 * One cart row: a customer's chosen item and quantity, plus a subTotal that HomeController.cart
 * computes as price times quantity.
 */
namespace Term_Project_View.Models
{
    public class cart
    {
        public int Id { get; set; }
        public int itemID { get; set; }
        public int custID { get; set; }
        public int quantity { get; set; }
        public double subTotal { get; set; }

        public virtual Item Item { get; set; }
        public virtual UserTable UserTable { get; set; }
    }
}
