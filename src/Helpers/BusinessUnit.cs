using EvviLin.Models.Central;
using System.Linq;
using System.Web;

namespace EvviLin.Helpers
{
    public static class BusinessUnit
    {
        public static BUSINESS Current(int id)
        {
            // a context of its own for each call: a context is not safe for concurrent requests
            using CentralEntities db = new CentralEntities();
            // Returns null when no business has this id; more than one match throws.
            return db.BUSINESSes.SingleOrDefault(i => i.BUSINESSID == id);
        }
    }
}
