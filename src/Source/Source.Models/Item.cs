/*
 * Product entity with name, description, brand, optional stock and price, an image file name, and
 * the cart and wish-list rows that reference it.
 */
using System.Collections.Generic;

namespace Term_Project_View.Models
{
    public class Item
    {
        /// <summary>
        /// Both collections start empty, so a newly built item never has null navigation sets.
        /// </summary>
        public Item()
        {
            this.carts = new HashSet<cart>();
            this.WishLists = new HashSet<WishList>();
        }

        public int Id { get; set; }
        public string ItemName { get; set; }
        public string description { get; set; }
        public int? quantity { get; set; }
        public double? price { get; set; }
        public string picturePath { get; set; }
        public string brand { get; set; }

        public virtual ICollection<cart> carts { get; set; }
        public virtual ICollection<WishList> WishLists { get; set; }
    }
}
