/*
 * Carries a company id, a user id and a sale number as plain integers.
 */
using System.Web;

namespace EvviLin.Models
{
    public class DefaultSale
    {
        public int CompanyId { get; set; }
        public int UserId { get; set; }
        public int SaleNumber { get; set; }
    }
}
