/*
 * Returns every role row, and the role assignments of the signed-in user.
 */
using System.Collections.Generic;
using System.Linq;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class RolesController : BaseController
    {
        // GET api/<controller>
        public IEnumerable<ROLE> GetAll(int companyId)
        {
            return context.ROLEs;
        }

        public IEnumerable<USERROLE> GetUserRoles(int companyId)
        {
            // Filters on the signed-in user's ID from AuthorizedUser, not on any passed-in ID.
            return context.USERROLEs.Where(i => i.USERID == AuthorizedUser.USERID);
        }
    }
}
