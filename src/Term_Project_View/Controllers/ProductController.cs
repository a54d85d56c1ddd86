/*
 * Public product list, plus a details page shown only to logged-in users; anyone else is sent to
 * Home's Register page.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Term_Project_View.Models;

namespace Term_Project_View.Controllers
{
    public class ProductController : Controller
    {
        // GET: /Product/
        public ActionResult Products()
        {
            UserEntities db = new UserEntities();

            return View(db.Items.ToList());
        }

        public ActionResult Pdetails(int id)
        {


            if (Session["userName"] != null)
            {
                UserEntities db = new UserEntities();
                // First throws when no item has this ID; the item found becomes the view model.
                Item details = db.Items.First(i => i.Id == id);
                return View(details);
            }
            else
            {
                return RedirectToAction("Register", "Home");
            }


        }
    }
}
