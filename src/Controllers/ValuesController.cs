/*
 * Holds fixed Web API endpoints: both GETs return constant strings, and POST, PUT and DELETE
 * accept input but do nothing with it. It derives from ApiController directly, so it has no shared
 * context or AuthorizedUser.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using EvviLin;
using EvviLin.Models;
using System.Security.Principal;

namespace EvviLin.Controllers
{
    public class ValuesController : ApiController
    {
        // GET api/<controller>
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }

        // GET api/<controller>/5
        public string Get(int id)
        {
            return "value";
        }

        // POST api/<controller>
        public void Post(string value)
        {
        }

        // PUT api/<controller>/5
        public void Put(int id, string value)
        {
        }

        // DELETE api/<controller>/5
        public void Delete(int id)
        {
        }
    }
}
