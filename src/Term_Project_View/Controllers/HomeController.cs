/*
 * Customer-facing site: sign-up, login, product search, cart, wish list and contact messages.
 * Login fills the session keys uid, userName and type; the cart, RemoveItem, contact and
 * AddToWishList actions read them later, and AdminController checks them. Each action opens its
 * own UserEntities context; a failed First lookup throws, and only Login and checkuser catch that.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Term_Project_View.Models;
using System.Collections;

namespace Term_Project_View.Controllers
{
    public class HomeController : Controller
    {
        // GET: /Home/

        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Register()
        {


            return View();
        }

        public ActionResult SignUp([Bind(Include = "userName,password,Email")] UserTable userTable)
        {
            UserEntities db = new UserEntities();
            // Bind admits only userName, password and Email, and type is set here, so an account
            // created through SignUp always has type Customer.
            userTable.type = "Customer";
            db.UserTables.Add(userTable);
            db.SaveChanges();
            return View("Index");
        }

        public ActionResult Login(string userName, string password)
        {
            UserEntities db = new UserEntities();
            try
            {
                // First throws when no user matches both name and password; the catch turns that
                // into a redirect home.
                UserTable u = db.UserTables.First(x => x.userName.Equals(userName) && x.password.Equals(password));
                Session["uid"] = u.Id;
                Session["userName"] = userName;
                Session["type"] = u.type;

                if (u.type.Equals("Admin"))
                {
                    return RedirectToAction("Index", "Admin");
                }
                else
                {
                    return View("Index");
                }
            }
            catch (Exception)
            {

                return RedirectToAction("Index", "Home");
            }


        }

        public ActionResult Invertsession()
        {
            Session["userName"] = null;
            return View("Register");
        }

        public ActionResult Error()
        {
            return View();
        }



        public ActionResult Search(Item name)
        {
            UserEntities db = new UserEntities();
            // The search text arrives in name.ItemName and is matched as a substring of either the
            // item name or the brand.
            List<Item> p = db.Items.Where(x => x.ItemName.Contains(name.ItemName) || x.brand.Contains(name.ItemName)).ToList();
            return View("SearchedProducts", p);
        }

        public ActionResult RemoveItem(int id)
        {
            UserEntities db = new UserEntities();
            // The cast fails when no one is logged in; the custID filter means a user can remove
            // only their own cart rows.
            int uid = (int)Session["uid"];
            cart c = db.carts.First(x => x.Id == id && x.custID == uid);
            db.carts.Remove(c);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        public ActionResult cart(int quantity, int PID)
        {
            if (Session["userName"] != null)
            {
                // Session["cart"] is an ArrayList that gains every new cart object across calls,
                // separate from the rows saved in the database.
                ArrayList cart = (ArrayList)Session["cart"];
                if (cart == null)
                {
                    cart = new ArrayList();
                }

                UserEntities db = new UserEntities();

                cart c = new cart();
                c.custID = (int)Session["uid"];
                c.itemID = PID;
                c.quantity = quantity;
                // subTotal is price times quantity, e.g. price 12.5 and quantity 3 give 37.5;
                // Value throws when the item has no price.
                c.subTotal = db.Items.First(x => x.Id == PID).price.Value * quantity;
                // When PID is 4 the row is built and priced but not saved; it still goes into the
                // session list.
                if (c.itemID != 4)
                {
                    db.carts.Add(c);
                    db.SaveChanges();
                }



                List<cart> cs = new List<cart>();
                // Reads every cart row and keeps the current user's; this list, not the session
                // one, is the view model.
                foreach (cart itemc in db.carts)
                {
                    if (itemc.custID == (int)Session["uid"])
                    {
                        cs.Add(itemc);
                    }
                }

                cart.Add(c);

                Session["cart"] = cart;
                return View(cs);
            }
            else
            {
                return RedirectToAction("Register");
            }
        }



        public ActionResult contact()
        {
            UserEntities db = new UserEntities();
            Contact c = new Contact();


            // A logged-in user gets the form prefilled with name, user ID and stored email; anyone
            // else gets an empty form.
            if (Session["userName"] != null)
            {
                c.Name = (string)Session["userName"];
                c.Id = (int)Session["uid"];
                UserTable u = db.UserTables.First(x => x.Id == c.Id);
                c.CEmail = u.Email;


            }
            return View(c);
        }

        public ActionResult UserMessages([Bind(Include = "Id,Name,Message,CEmail")] Contact c)
        {
            UserEntities db = new UserEntities();
            db.Contacts.Add(c);
            db.SaveChanges();
            return RedirectToAction("contact");
        }

        public ActionResult SearchedProducts(ArrayList list)
        {

            return View(list);

        }

        /// <summary>
        /// Returns true when no user has this name, since First throws on no match, and false when
        /// the name is taken.
        /// </summary>
        public bool checkuser(UserTable us)
        {
            UserEntities db = new UserEntities();


            try
            {
                UserTable u = db.UserTables.First(x => x.userName.Equals(us.userName));
                return false;
            }
            catch (Exception)
            {
                return true;
            }

        }

        public JsonResult CheckUserName()
        {
            string username = Request["userName"].ToString();
            UserTable u = new UserTable();
            u.userName = username;


            // The JSON result is true when the name is free and false when it already exists.
            bool userexists = !checkuser(u);

            if (userexists == true)
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }


        }

        public ActionResult AddToWishList(int UId, int IId)
        {
            // The UId argument is replaced by the session's user ID, so the item goes onto the
            // logged-in user's list.
            UId = (int)Session["uid"];
            WishList wish = new WishList();
            wish.UserId = UId;
            wish.ItemId = IId;
            UserEntities db = new UserEntities();
            db.WishLists.Add(wish);
            db.SaveChanges();
            // Include loads each entry's Item so the view can show item details.
            List<WishList> w = db.WishLists.Include("Item").Where(x => x.UserId == UId).ToList();

            return View("AddToWishList", w);
        }

    }

}
