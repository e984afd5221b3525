/*
 * Reads equipment rows from DB2 into DataTables and saves status rows through the EvreVia context.
 * GetAll reads a per-id EQUIPMENT_ table. GetForQueue reads EQUIPMENTVIEW in the schema from the
 * DbSchema app setting, filtered by queue and optionally by sale. AddStatus resolves the user id
 * from EquipmentStatus.UserName, appends a log entry, converts the text dates and location, and
 * saves one EQPTRAN_STATUS row.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using IBM.Data.DB2.iSeries;
using System.Web.Configuration;
using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;

namespace EvviLin.Models
{
    public class Equipment
    {
        /// <summary>
        /// Starts as a new instance, so DB2Equipment is non-null until a caller assigns another
        /// value.
        /// </summary>
        private DB2Equipment _db2Equipment = new DB2Equipment();

        public DB2Equipment DB2Equipment
        {
            get
            {
                return _db2Equipment;
            }
            set
            {
                _db2Equipment = value;
            }
        }

        public Equipment()
        {

        }

        /// <summary>
        /// The id picks the table by its suffix: id 12 reads every column of EQUIPMENT_12.
        /// </summary>
        public static DataTable GetAll(string connectionString, int id)
        {
            DataTable dt = new DataTable("equipment");

            string sql = "SELECT * FROM EQUIPMENT_" + id.ToString().Trim();
            iDB2DataAdapter da = new iDB2DataAdapter(sql, connectionString);
            da.Fill(dt);

            return dt;
        }

        public static DataTable GetForQueue(string connectionString, int id, int queueId, int sale)
        {
            string dbSchema = WebConfigurationManager.AppSettings["DbSchema"];
            string sql = "SELECT * FROM " + dbSchema + ".EQUIPMENTVIEW WHERE QUEUEID = " + queueId.ToString();
            // A sale of zero or less adds no filter, so queueId 3 with sale 0 returns every
            // EQUIPMENTVIEW row whose QUEUEID is 3.
            if (sale > 0)
            {
                sql = sql + " AND SALENUMBER = " + sale.ToString();
            }

            DataTable dt = new DataTable("equipment");

            iDB2DataAdapter da = new iDB2DataAdapter(sql, connectionString);
            da.Fill(dt);

            return dt;
        }

        public static EQPTRAN_STATUS AddStatus(int companyId, EquipmentStatus status)
        {
            using EvreVia db = new EvreVia();

            string userName = status.UserName;
            // Matches the user name case-insensitively; SingleOrDefault throws if more than one
            // user matches.
            int userId = db.USERs.SingleOrDefault(i => i.USERNAME.ToLower() == userName.ToLower()).USERID;

            // Appends to the log file on each call. A log folder that is missing or not writable
            // leaves the entry out; the status is saved all the same.
            try
            {
                System.IO.StreamWriter logFile = new System.IO.StreamWriter("c:\\temp\\logs\\error.txt", true);
                logFile.WriteLine(DateTime.Now.ToString() + ": ADD STATUS");
                logFile.WriteLine("Equipment ID: " + status.EquipmentId.ToString());
                logFile.WriteLine("User ID: " + userId.ToString());
                logFile.WriteLine("Assigned To: " + status.AssignedTo.ToString());
                logFile.WriteLine("Activity Date: " + status.ActivityDate);
                logFile.Close();
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is UnauthorizedAccessException)
            {
            }

            // An empty ActivityDate becomes the current time; otherwise DateTime.Parse throws on
            // unparseable text before any row is added. An AssignedTo of zero or less assigns the
            // entering user.
            EQPTRAN_STATUS newStatus = new EQPTRAN_STATUS
            {
                EQUIPMENTID = status.EquipmentId,
                STATUSID = status.StatusId,
                ACTIVITYDATE = string.IsNullOrEmpty(status.ActivityDate) ? DateTime.Now : DateTime.Parse(status.ActivityDate),
                ENTEREDBYUSERID = userId,
                ASSIGNEDUSERID = status.AssignedTo > 0 ? status.AssignedTo : userId
            };

            // DUEDATE is set only when text is given, and Parse throws on bad text.
            if (!string.IsNullOrEmpty(status.DueDate))
            {
                newStatus.DUEDATE = DateTime.Parse(status.DueDate);
            }

            // Expects exactly one comma. "40.5,-88.2" gives latitude 40.5 and longitude -88.2,
            // with each half parsed on its own, while "40.5" or three parts leave both unset.
            string[] parts = status.UserLocation.Split(',');
            decimal latitude, longitude;
            if (parts.Length == 2 && decimal.TryParse(parts[0], out latitude))
            {
                newStatus.LATITUDE = latitude;
            }
            if (parts.Length == 2 && decimal.TryParse(parts[1], out longitude))
            {
                newStatus.LONGITUDE = longitude;
            }

            db.EQPTRAN_STATUS.Add(newStatus);
            db.SaveChanges();

            return newStatus;
        }
    }

    public partial class EquipmentStatus
    {
        public int EquipmentId { get; set; }
        public int StatusId { get; set; }
        /// <summary>
        /// Dates travel as text here and are parsed by AddStatus.
        /// </summary>
        public string ActivityDate { get; set; }
        public string UserName { get; set; }
        public int AssignedTo { get; set; }
        public string DueDate { get; set; }
        public string UserLocation { get; set; }
    }
}
