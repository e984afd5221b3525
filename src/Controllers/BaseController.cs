/*
 * Base for authenticated API controllers. The BasicAuthentication attribute applies to every
 * derived controller, Initialize creates an EvreVia context, and AuthorizedUser returns the
 * signed-in identity's USER row.
 */
using System.Linq;
using System.Web;
using System.Web.Http;
using EvviLin.Models;
using EvviLin.Models.Central;

namespace EvviLin.Controllers
{
    [BasicAuthentication]
    public class BaseController : ApiController
    {
        protected EvreVia context;
        protected EvreVia db;



        protected override void Initialize(System.Web.Http.Controllers.HttpControllerContext controllerContext)
        {
            var companyId = controllerContext.Request.RequestUri.Query.Replace("?", "").Split('&').Where(x => x.ToLower().Contains("companyid")).ToArray();
            context = new EvreVia();
            base.Initialize(controllerContext);
        }


        public Models.Central.USER AuthorizedUser
        {
            get
            {
                // The cast assumes the authentication filter installed an ApiIdentity on the
                // current principal.
                return ((ApiIdentity)HttpContext.Current.User.Identity).User;
            }
        }
    }
}
