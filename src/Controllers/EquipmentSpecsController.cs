/*
 * Returns the field specs of one equipment id, sorted by ORDERBY. A row is kept when ACTIVE is "Y"
 * or MISCID is set. Errors are logged with the user id and the inner exception, and the caller
 * then gets null instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;
using System.Web.UI;

namespace EvviLin.Controllers
{
    public class EquipmentSpecsController : BaseController
    {

        // GET: api/EquipmentSpecs/5
        [HttpGet]
        public IEnumerable<FIELDSPEC> Get(int id, int companyId)
        {
            try
            {
                db = new EvreVia();
                // ToList runs the query inside the try, so database errors reach the catch below.
                return db.FIELDSPECS.Where(i => (i.EQUIPMENTID == id && (i.ACTIVE == "Y" || i.MISCID!=null))).OrderBy(i=>i.ORDERBY).ToList();
            }
            catch (Exception ex)
            {
                System.IO.StreamWriter sr = new System.IO.StreamWriter("c:\\temp\\logs\\error.txt", true);
                sr.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                sr.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sr.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException?.ToString());
                sr.Close();
                return null;
            }

        }

    }
}
