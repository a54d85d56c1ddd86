/*
 * Checkout controller whose single action renders the Checkout view without a model.
 */
using System.Web;
using System.Web.Mvc;
using Term_Project_View.Models;

namespace Term_Project_View.Controllers
{
    public class CheckoutController : Controller
    {
        // GET: /Checkout/
        public ActionResult Checkout()
        {
            return View("Checkout");
        }
    }
}
