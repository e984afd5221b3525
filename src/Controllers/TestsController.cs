/*
 * Exposes a GET action that always throws, so unhandled-exception logging can be exercised.
 */
using System;
using System.Web.Http;

namespace EvviLin.Controllers
{
    public class TestsController : ApiController
    {
        [HttpGet]
        public string ThrowException()
        {
            throw new Exception("ELMAH should be all over this.");
        }
    }
}
