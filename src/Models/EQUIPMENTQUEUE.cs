/*
 * Holds a role's queue with its equipment count, optional sale and sale rep IDs, and a sort
 * position.
 */
using System;

namespace EvviLin.Models
{
    public class EQUIPMENTQUEUE
    {
        public int ROLEID { get; set; }
        public int QUEUEID { get; set; }
        public string QUEUE { get; set; }
        public Nullable<decimal> SALE { get; set; }
        public Nullable<int> SALEREPID { get; set; }
        public int EQUIPMENTCOUNT { get; set; }
        public int ORDERBY { get; set; }
    }
}
