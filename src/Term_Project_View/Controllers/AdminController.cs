/*
 * Admin pages: list contact messages, users and products, and add, edit and delete items, carts
 * and users. Before any action runs, OnActionExecuting sends anyone not logged in as an Admin back
 * to Home. Each action opens its own UserEntities context, then either renders a list view or
 * saves changes and redirects to a listing action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Term_Project_View.Models;

namespace Term_Project_View.Controllers
{
    public class AdminController : Controller
    {
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // The session must hold a user name and a type equal to "Admin", as
            // HomeController.Login sets them; assigning Result skips the requested action.
            if (Session["userName"] == null || !"Admin".Equals(Session["type"]))
            {
                filterContext.Result = RedirectToAction("Index", "Home");
            }
        }

        // GET: /Admin/
        public ActionResult Index()
        {

            UserEntities db = new UserEntities();


            return View(db.Contacts.ToList<Contact>());
        }

        

        public ActionResult AllProducts()
        {

            UserEntities db = new UserEntities();


            return View(db.Items.ToList<Item>());
        }

        public ActionResult deleteItem(int itemID)
        {

            UserEntities db = new UserEntities();
            // First throws when the ID is missing; wish-list and cart rows that reference the item
            // are removed before the item itself, and one SaveChanges commits them together.
            Item i = db.Items.First(x => x.Id == itemID);
            List<WishList> w = db.WishLists.Where(y => y.ItemId == i.Id).ToList();
            foreach (WishList item in w)
            {
                db.WishLists.Remove(item);
            }
            List<cart> carts = db.carts.Where(y => y.itemID == i.Id).ToList();
            foreach (cart item in carts)
            {
                db.carts.Remove(item);
            }
            db.Items.Remove(i);
            db.SaveChanges();





            return RedirectToAction("AllProducts");
        }

        public ActionResult deleteCart(int cartID)
        {
            UserEntities db = new UserEntities();

            cart Cart = db.carts.First(x => x.Id == cartID);

            // Selects the same customer's other cart rows, so together with the row removed below
            // every cart row of that customer is deleted. For example, rows 10, 11 and 12 of one
            // customer with cartID 11: 10 and 12 go first, then 11.
            IQueryable<cart> carts = db.carts.Where(x => x.custID == Cart.custID && x.Id != Cart.Id);

            foreach (cart c in carts)
            {
                db.carts.Remove(c);
            }

            db.SaveChanges();
            db.carts.Remove(Cart);
            db.SaveChanges();
            return RedirectToAction("AdminCartView");
        }

        public ActionResult deleteUser(int UserID)
        {
            UserEntities db = new UserEntities();

            UserTable usr = db.UserTables.First(x => x.Id == UserID);
            // The user's cart rows are deleted and saved before the user row itself is removed.
            IQueryable<cart> carts = db.carts.Where(x => x.custID == usr.Id);
            foreach (cart c in carts)
            {
                db.carts.Remove(c);
            }
            db.SaveChanges();
            db.UserTables.Remove(usr);
            db.SaveChanges();
            return RedirectToAction("UserDetail");
        }
        public ActionResult Invertsession()
        {
            // Only userName is cleared; that alone makes the admin check fail on the next admin
            // request.
            Session["userName"] = null;
            return RedirectToAction("Index", "Home");
        }

        public ActionResult AddItem(Term_Project_View.Models.Item item)
        {

            // Takes the first uploaded file; a name without an allowed image extension sends the
            // user back to the add form with nothing saved.
            var file = Request.Files[0];
            var fileName = System.IO.Path.GetFileName(file.FileName);
            if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(System.IO.Path.GetExtension(fileName).ToLowerInvariant()))
            {
                return RedirectToAction("AddProducts");
            }

            file.SaveAs(Server.MapPath("~/Content/themes/images/Files/" + fileName));


            // Only the bare file name is stored, not the folder it was saved into.
            item.picturePath = fileName;

            UserEntities db = new UserEntities();
            db.Items.Add(item);
            db.SaveChanges();
            return RedirectToAction("AllProducts");



        }

        public ActionResult UserDetail()
        {

            UserEntities db = new UserEntities();


            return View(db.UserTables.ToList<UserTable>());
        }

        public ActionResult AddProducts()
        {
            return View();
        }

        public ActionResult UpdateItem(int itemID)
        {
            UserEntities db = new UserEntities();

            Item item = db.Items.First(x => x.Id == itemID);



            return View(item);
        }

        public ActionResult ItemSave(Item item)
        {
            UserEntities db = new UserEntities();
            // Only name, price, description and quantity are copied from the form; picturePath and
            // brand keep their stored values.
            Item updatedItem = db.Items.First(x => x.Id == item.Id);
            updatedItem.ItemName = item.ItemName;
            updatedItem.price = item.price;
            updatedItem.description = item.description;
            updatedItem.quantity = item.quantity;

            db.Entry(updatedItem).State = System.Data.Entity.EntityState.Modified;
            db.SaveChanges();

            return RedirectToAction("Index", "Admin");

        }

        public ActionResult AdminCartView()
        {
            UserEntities db = new UserEntities();


            return View(db.UserTables.ToList<UserTable>());
        }





    }
}
