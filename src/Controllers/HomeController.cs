/*
 * Serves the MVC Index view for the home page.
 */
using System.Web.Mvc;

namespace EvviLin.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
    }
}
