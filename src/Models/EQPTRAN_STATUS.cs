/*
 * Records one status entry for an equipment item: the status, the assigned and entering users,
 * activity and optional due dates, an optional coordinate pair with location text, and a report
 * ID. It also has navigation properties to the transaction, the status and a user.
 */
using System;

namespace EvviLin.Models
{
    public class EQPTRAN_STATUS
    {
        public int EQPTRANSTATUSID { get; set; }
        public int EQUIPMENTID { get; set; }
        public int STATUSID { get; set; }
        public int ASSIGNEDUSERID { get; set; }
        public int ENTEREDBYUSERID { get; set; }
        public System.DateTime ACTIVITYDATE { get; set; }
        public Nullable<System.DateTime> DUEDATE { get; set; }
        public int REPORTID { get; set; }
        public Nullable<decimal> LATITUDE { get; set; }
        public Nullable<decimal> LONGITUDE { get; set; }
        public string LOCATION { get; set; }
    
        public virtual EQPTRAN EQPTRAN { get; set; }
        public virtual STATUS STATUS { get; set; }
        public virtual USER USER { get; set; }
    }
}
