// Runs the admin repository on the scratch database in the folder given: exits 1 when a result is wrong.
using System;
using System.Linq;
using Term_Project_View.Models;

public class AdminRepositoryTest
{
    public static int Main(string[] args)
    {
        // Points |DataDirectory| at the folder in args[0], so args[0] is required.
        AppDomain.CurrentDomain.SetData("DataDirectory", args[0]);
        IAdminRepository repository = new AdminClass();
        bool read = repository.Index().Single().Message == "Hello" && repository.AllProducts().Count == 2
            && repository.AdminCartView().Single(u => u.userName == "ann").carts.Single().itemID == 1;
        // Expects ann's cart row for item 1 to go as well; no carts may remain.
        repository.DeleteItem(1);
        bool deleted = repository.AllProducts().Single().ItemName == "Hat" && new UserEntities().carts.Count() == 0;
        return read && deleted ? 0 : 1;
    }
}
