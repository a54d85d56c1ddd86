/*
 * Contract for admin operations, which NinjectWebCommon binds to AdminClass.
 */
using System.Collections.Generic;

namespace Term_Project_View.Models
{
    public interface IAdminRepository
    {
        List<Contact> Index();

        void DeleteItem(int itemID);

        List<UserTable> AdminCartView();

        List<Item> AllProducts();
    }
}
