/*
 * Holds one entry of an item's status history: status ID and name, assigned and entering users by
 * ID and name, activity and due dates, optional coordinates and location, and a sort position. It
 * has the same core fields as EQPTRAN_STATUS but with names instead of navigation properties and
 * no REPORTID.
 */
using System;

namespace EvviLin.Models
{
    public class EQUIPMENTSTATUSHISTORY
    {
        public int EQUIPMENTID { get; set; }
        public int EQPTRANSTATUSID { get; set; }
        public int STATUSID { get; set; }
        public int ASSIGNEDUSERID { get; set; }
        public string ASSIGNEDUSER { get; set; }
        public int ENTEREDBYUSERID { get; set; }
        public string ENTEREDBYUSER { get; set; }
        public System.DateTime ACTIVITYDATE { get; set; }
        public Nullable<System.DateTime> DUEDATE { get; set; }
        public Nullable<decimal> LATITUDE { get; set; }
        public Nullable<decimal> LONGITUDE { get; set; }
        public string LOCATION { get; set; }
        public string STATUS { get; set; }
        public int ORDERBY { get; set; }
    }
}
