/*
 * Web API filter that turns a Basic Authorization header into a Central USER before the action
 * runs. OnAuthorization lets AllowAnonymous actions or controllers pass, calls SignIn, and then
 * either installs a GenericPrincipal with no roles or answers with a challenge. SignIn opens its
 * own CentralEntities on each call.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using EvviLin.Models.Central;

namespace EvviLin
{
    /// <summary>
    /// Signs in each request from its Basic Authorization header against the Central USERs: the
    /// USER's KEYWORD when it has one, else the directory. Any other request gets 401.
    /// </summary>
    public class BasicAuthenticationAttribute : AuthorizationFilterAttribute
    {
        public override void OnAuthorization(HttpActionContext actionContext)
        {
            if (actionContext.ActionDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any() ||
                actionContext.ControllerContext.ControllerDescriptor.GetCustomAttributes<AllowAnonymousAttribute>().Any())
            {
                return;
            }

            USER user = SignIn(actionContext.Request.Headers.Authorization);
            if (user == null)
            {
                // Setting Response stops the pipeline here, so the action never runs.
                actionContext.Response = actionContext.Request.CreateResponse(HttpStatusCode.Unauthorized);
                actionContext.Response.Headers.Add("WWW-Authenticate", "Basic realm=\"EvviLin\"");
                return;
            }

            // Roles are null, so IsInRole gives false for every role name.
            IPrincipal principal = new GenericPrincipal(new ApiIdentity(user), null);
            Thread.CurrentPrincipal = principal;
            HttpContext.Current.User = principal;
        }

        private static USER SignIn(System.Net.Http.Headers.AuthenticationHeaderValue header)
        {
            if (header == null || header.Scheme != "Basic" || string.IsNullOrEmpty(header.Parameter))
            {
                return null;
            }
            string[] pair;
            try
            {
                // Splitting at most once keeps later colons in the password: "u:a:b" gives "u" and
                // "a:b". Invalid Base64 gives null, and text with no colon fails the length check
                // below.
                pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Parameter)).Split(new[] { ':' }, 2);
            }
            catch (FormatException)
            {
                return null;
            }
            if (pair.Length != 2)
            {
                return null;
            }
            string username = pair[0], password = pair[1];

            using (CentralEntities db = new CentralEntities())
            {
                // Lowering both sides makes the lookup case-insensitive. If several USERs differ
                // only in case, the first one returned wins.
                USER user = db.USERs.FirstOrDefault(i => i.USERNAME.ToLower() == username.ToLower());
                if (user == null)
                {
                    return null;
                }
                // A USER that has a KEYWORD never falls through to the directory, even when the
                // KEYWORD does not match.
                if (!string.IsNullOrEmpty(user.KEYWORD))
                {
                    return user.KEYWORD == password ? user : null;
                }
                using PrincipalContext context = new PrincipalContext(ContextType.Domain, "corp.example");
                return context.ValidateCredentials(username, password, ContextOptions.Negotiate) ? user : null;
            }
        }
    }
}
