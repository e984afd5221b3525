/*
 * Lists equipment types whose TYSTFG is blank after trimming, sorted by TYPE.
 */
using System.Collections.Generic;
using System.Linq;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class TypesController : BaseController
    {
        public IEnumerable<EQPTYPE> GetAll(int companyId)
        {

            return context.EQPTYPEs.Where(i => i.TYSTFG.Trim() == "").OrderBy(i => i.TYPE);
        }
    }
}
