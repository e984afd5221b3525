/*
 * Returns the displayable subtypes of one class, sorted by SBDESC: those with SBDSPL "Y" and a
 * blank SBSTFG after trimming. The query runs when the caller enumerates it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;
using System.Web.UI;

namespace EvviLin.Controllers
{
    public class SubTypesController : BaseController
    {
        // GET: api/SubTypes
        public IEnumerable<EQPSBTY> GetAll(int companyId, int classId)
        {
            db = new EvreVia();
                return db.EQPSBTies.Where(i => (i.SBSTFG.Trim() == "" && i.SBCLASID == classId && i.SBDSPL == "Y")).OrderBy(i => i.SBDESC);

        }

    }
}
