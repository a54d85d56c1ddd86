/*
 * A wish-list row that holds a user's key and an item's key, with navigation properties to both.
 */
namespace Term_Project_View.Models
{
    public class WishList
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int ItemId { get; set; }

        public virtual Item Item { get; set; }
        public virtual UserTable UserTable { get; set; }
    }
}
