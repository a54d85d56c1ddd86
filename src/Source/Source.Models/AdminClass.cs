/*
 * Admin data access over one UserEntities context kept for the object's lifetime: lists contact
 * messages, users and items, and deletes an item.
 */
using System.Collections.Generic;
using System.Linq;

namespace Term_Project_View.Models
{
    public class AdminClass : IAdminRepository
    {
        private UserEntities db = new UserEntities();
        public List<Contact> Index()

        {
            return db.Contacts.ToList();
        }

        public void DeleteItem(int itemID)
        {
            // First throws when no item has this ID; cart rows naming the item are removed before
            // the item, and one SaveChanges commits them all.
            Item item = db.Items.First(x => x.Id == itemID);
            List<cart> cartitems = db.carts.Where(y => y.itemID == item.Id).ToList();
            foreach (cart cartitem in cartitems)
            {
                db.carts.Remove(cartitem);
            }
            db.Items.Remove(item);
            db.SaveChanges();
        }

        public List<UserTable> AdminCartView()
        {
            return db.UserTables.ToList<UserTable>();
        }

        public List<Item> AllProducts()
        {
            return db.Items.ToList<Item>();
        }
    }
}
