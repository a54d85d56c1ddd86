/*
 * Contact message with sender name, text and email; the optional Id links it to the sending
 * UserTable.
 */
namespace Term_Project_View.Models
{
    public class Contact
    {
        public int contactID { get; set; }
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Message { get; set; }
        public string CEmail { get; set; }

        public virtual UserTable UserTable { get; set; }
    }
}
