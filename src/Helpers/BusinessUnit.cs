using EvviLin.Models.Central;
using System.Linq;
using System.Web;

namespace EvviLin.Helpers
{
    public static class BusinessUnit
    {
        private static CentralEntities db = new CentralEntities();

        public static BUSINESS Current(int id)
        {
            return db.BUSINESSes.SingleOrDefault(i => i.BUSINESSID == id);
        }
    }
}
