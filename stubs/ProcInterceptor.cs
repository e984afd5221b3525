// Stands in for the DB2 for i server's stored procedures (library EVVILIN): SQLite has none.
// Part of the DB2 stand-in. Registered in Web.config:
//   <entityFramework><interceptors><interceptor type="Stubs.ProcInterceptor, Stubs" /></interceptors>
// Function imports (CHECKIN_EQUIPMENT, EQUIPMENT_ARRIVED, EDITEQUIPMENT, CRTUPDEQP, UPDEQPDESCR) arrive as
// ProcCommand (see ProcCapableProviderServices.cs); the raw texts `call EVVILIN.OER0060SQL(...)` and
// `call EVVILIN.OER0100('...')` that the site sends through Database.SqlQuery arrive as SQLite commands.
// Each procedure runs on the command's own connection and transaction, sets its Output parameters
// (as strings) and suppresses the command.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Stubs
{
    public class ProcInterceptor : IDbCommandInterceptor
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly Regex Call = new Regex(@"^\s*call\s+(?:\w+\.)?(\w+)\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
        {
            if (command is ProcCommand)
            {
                if (RunProcedure(command)) interceptionContext.Result = new DataTable().CreateDataReader();
                return;
            }
            var m = Call.Match(command.CommandText ?? "");
            // A call of any procedure other than these two is left alone and reaches SQLite, which
            // has no CALL statement and rejects the text with a syntax error; the DB2 server would
            // run that procedure.
            if (!m.Success) return;
            switch (m.Groups[1].Value.ToUpperInvariant())
            {
                case "OER0060SQL": interceptionContext.Result = Queues(command, m.Groups[2].Value); break;
                case "OER0100": interceptionContext.Result = AdvancedSearch(command, m.Groups[2].Value); break;
            }
        }

        public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            if (command is ProcCommand && RunProcedure(command)) interceptionContext.Result = -1;
        }

        public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext) { }
        public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext) { }
        /// <summary>
        /// Scalar execution is not intercepted, so a raw call text run through ExecuteScalar
        /// reaches SQLite unhandled and fails there. On DB2 the procedure would run.
        /// </summary>
        public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }
        public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext) { }

        // false: no stand-in for that procedure (the ProcCommand then says so itself)
        static bool RunProcedure(DbCommand cmd)
        {
            var text = cmd.CommandText ?? "";
            switch (text.Substring(text.LastIndexOf('.') + 1).ToUpperInvariant())
            {
                case "EQUIPMENT_ARRIVED": Out(cmd, "RETURNRSLT", Arrived(cmd, In(cmd, "EQUIPLIST"))); return true;
                case "CHECKIN_EQUIPMENT": Out(cmd, "RETURNRSLT", CheckIn(cmd, In(cmd, "DELEQUIPLIST"))); return true;
                case "EDITEQUIPMENT": Out(cmd, "RETURNRSLT", EditEquipment(cmd, In(cmd, "EQPRECIN"))); return true;
                case "CRTUPDEQP": CreateUpdateEquipment(cmd); return true;
                case "UPDEQPDESCR": Out(cmd, "EQDSC", UpdateDescription(cmd, In(cmd, "EQPID"))); return true;
                default: return false;
            }
        }

        // ---- EQUIPMENT_ARRIVED: id,'vin','year', 'make','info',sale (the year may come unquoted)
        static string Arrived(DbCommand cmd, string list)
        {
            var f = SplitList(list);
            if (f.Count != 6 || !int.TryParse(f[0], NumberStyles.Integer, Inv, out var id)) return "Invalid equipment list: " + list;
            if (!UnitExists(cmd, id)) return "Equipment " + id + " not found";
            Exec(cmd, "UPDATE EQPTRAN SET TRSERL = @p1, TRYEAR = @p2, TRMAKE = @p3, TRNOTES = @p4, TRSAL_ = @p5 WHERE EQUIPMENTID = @p0",
                id, f[1], Dec(f[2]), f[3], f[4], Dec(f[5]));
            return "Success: equipment " + id + " arrived";
        }

        // ---- CHECKIN_EQUIPMENT: id,'frameVin','cabVin', mileage, engineFault (no EQPTRAN column for the last two but mileage)
        static string CheckIn(DbCommand cmd, string list)
        {
            var f = SplitList(list);
            if (f.Count != 5 || !int.TryParse(f[0], NumberStyles.Integer, Inv, out var id)) return "Invalid equipment list: " + list;
            if (!UnitExists(cmd, id)) return "Equipment " + id + " not found";
            Exec(cmd, "UPDATE EQPTRAN SET TRSERL = @p1, TRODMT = @p2 WHERE EQUIPMENTID = @p0", id, f[1], Dec(f[3]));
            return "Success: equipment " + id + " checked in";
        }

        // ---- EDITEQUIPMENT: XML of a DB2EquipmentCollection; "" when all went through
        static string EditEquipment(DbCommand cmd, string xml)
        {
            List<Eqp> recs;
            try { recs = ParseEquipment(xml); }
            catch (XmlException ex) { return "Invalid equipment record: " + ex.Message; }
            foreach (var r in recs)
                if (!UnitExists(cmd, r.Id)) return "Equipment " + r.Id + " not found";
            foreach (var r in recs) ApplyEquipment(cmd, r.Id, r, true);
            return "";
        }

        // ---- CRTUPDEQP: equipment (update, or create/copy), customer and creditor in one call
        static void CreateUpdateEquipment(DbCommand cmd)
        {
            var outs = new Dictionary<string, string>
            {
                ["EQUIPID"] = "0", ["CUSTNBROUT"] = "0", ["CNTCNBROUT"] = "0", ["CRDTNBROUT"] = "0", ["CRDCNTNBROUT"] = "0", ["DUPEQIDSOUT"] = ""
            };
            outs["RETURNRESULT"] = CreateUpdateEquipment(cmd, outs);
            foreach (var o in outs) Out(cmd, o.Key, o.Value);
        }

        static string CreateUpdateEquipment(DbCommand cmd, Dictionary<string, string> outs)
        {
            List<Eqp> recs;
            XElement cust, crd;
            try
            {
                recs = ParseEquipment(In(cmd, "EQPRECIN"));
                cust = Root(In(cmd, "CSTRECIN"));
                crd = Root(In(cmd, "CRDRECIN"));
            }
            catch (XmlException ex) { return "Invalid record: " + ex.Message; }
            if (recs.Count == 0) return "No equipment record given";

            // check everything before writing anything
            foreach (var r in recs)
                if (r.Id > 0 && !UnitExists(cmd, r.Id)) return "Equipment " + r.Id + " not found";
            var err = CheckParty(cmd, Customer, cust) ?? CheckParty(cmd, Creditor, crd);
            if (err != null) return err;

            var handled = new List<int>();
            var created = new List<int>();
            foreach (var r in recs)
            {
                int id;
                if (r.Id > 0 && !handled.Contains(r.Id))
                {
                    id = r.Id;
                    ApplyEquipment(cmd, id, r, true);
                }
                else
                {
                    id = Next(cmd, "SELECT MAX(EQUIPMENTID) FROM EQPTRAN");
                    var seq = Next(cmd, "SELECT MAX(TRSEQ_) FROM EQPTRAN");
                    if (r.Id > 0)
                    {
                        // a copy of the named unit's row, all columns, under the new id and sequence
                        var cols = Columns(cmd, "EQPTRAN");
                        var from = cols.Select(c => c == "EQUIPMENTID" ? "@p1" : c == "TRSEQ_" ? "@p2" : "\"" + c + "\"");
                        Exec(cmd, "INSERT INTO EQPTRAN (" + string.Join(", ", cols.Select(c => "\"" + c + "\"")) + ") SELECT "
                            + string.Join(", ", from) + " FROM EQPTRAN WHERE EQUIPMENTID = @p0", r.Id, id, seq);
                    }
                    else Exec(cmd, "INSERT INTO EQPTRAN (EQUIPMENTID, TRSEQ_) VALUES (@p0, @p1)", id, seq);
                    // a new unit keeps its own new sequence number
                    ApplyEquipment(cmd, id, r, false);
                    created.Add(id);
                }
                handled.Add(id);
            }
            outs["EQUIPID"] = handled[0].ToString(Inv);

            var dups = new SortedSet<int>();
            foreach (var r in recs.Where(r => r.Vin != ""))
                using (var c = Sql(cmd, "SELECT EQUIPMENTID FROM EQPTRAN WHERE TRIM(TRSERL) = TRIM(@p0)", r.Vin))
                using (var rd = c.ExecuteReader())
                    while (rd.Read())
                    {
                        var other = Convert.ToInt32(rd.GetValue(0), Inv);
                        if (!handled.Contains(other)) dups.Add(other);
                    }
            outs["DUPEQIDSOUT"] = string.Join(",", dups);

            var cn = SaveParty(cmd, Customer, cust);
            outs["CUSTNBROUT"] = cn.Item1.ToString(Inv);
            outs["CNTCNBROUT"] = cn.Item2.ToString(Inv);
            var kn = SaveParty(cmd, Creditor, crd);
            outs["CRDTNBROUT"] = kn.Item1.ToString(Inv);
            outs["CRDCNTNBROUT"] = kn.Item2.ToString(Inv);
            // the units saved, created or copied belong to the customer (consignor) and creditor given
            foreach (var id in handled)
            {
                if (cn.Item1 > 0) Exec(cmd, "UPDATE EQPTRAN SET TRCSGN = @p1, TRCNTC = @p2 WHERE EQUIPMENTID = @p0", id, cn.Item1, cn.Item2);
                if (kn.Item1 > 0) Exec(cmd, "UPDATE EQPTRAN SET TRCRDN = @p1, TRCRDC = @p2 WHERE EQUIPMENTID = @p0", id, kn.Item1, kn.Item2);
            }

            return "Success: equipment " + handled[0] + " saved" + (created.Count > 0 ? ", created " + string.Join(",", created) : "");
        }

        // the value of an EQUIPMENT_SPEC row es: its SPEC s's description, else OTHER, else SPECVALUE
        const string SpecValue = "CASE WHEN es.SPECID IS NOT NULL THEN s.DESCRIPTION WHEN TRIM(IFNULL(es.OTHER, '')) <> '' THEN es.OTHER ELSE es.SPECVALUE END";

        // ---- UPDEQPDESCR: year make model, then the spec values in EQUIPMENT_SPEC.ORDERBY order
        static string UpdateDescription(DbCommand cmd, string eqpId)
        {
            if (!int.TryParse(eqpId, NumberStyles.Integer, Inv, out var id)) return "";
            var parts = new List<string>();
            using (var c = Sql(cmd, "SELECT CAST(TRYEAR AS INTEGER), TRIM(IFNULL(TRMAKE, '')), TRIM(IFNULL(TRMODL, '')) FROM EQPTRAN WHERE EQUIPMENTID = @p0", id))
            using (var r = c.ExecuteReader())
            {
                if (!r.Read()) return "";
                var year = r.IsDBNull(0) ? 0 : Convert.ToInt64(r.GetValue(0), Inv);
                var head = string.Join(" ", new[] { year > 0 ? year.ToString(Inv) : "", r.GetString(1), r.GetString(2) }.Where(s => s != ""));
                if (head != "") parts.Add(head);
            }
            using (var c = Sql(cmd, "SELECT " + SpecValue + @"
                                      FROM EQUIPMENT_SPEC es LEFT JOIN SPEC s ON s.SPECID = es.SPECID
                                      WHERE es.EQUIPMENTID = @p0
                                      ORDER BY es.ORDERBY IS NULL, es.ORDERBY, es.EQUIPMENT_SPECID", id))
            using (var r = c.ExecuteReader())
                while (r.Read())
                {
                    var v = r.IsDBNull(0) ? "" : Convert.ToString(r.GetValue(0), Inv).Trim();
                    if (v != "") parts.Add(v);
                }
            var descr = string.Join(", ", parts);
            Exec(cmd, "UPDATE EQPTRAN SET TRDESCR = @p1 WHERE EQUIPMENTID = @p0", id, descr);
            return descr;
        }

        // ---- OER0060SQL(role, user, sale): the role's queues with their equipment counts
        static DbDataReader Queues(DbCommand cmd, string args)
        {
            var a = args.Split(',').Select(s => (int)Dec(s)).ToArray();
            if (a.Length != 3) throw new ArgumentException("OER0060SQL takes (role, user, sale), got (" + args + ")");
            return Table(Sql(cmd, @"SELECT rq.ROLEID, q.QUEUEID, q.DESCRIPTION AS QUEUE, @p2 AS SALE, @p1 AS SALEREPID,
                                      (SELECT COUNT(*) FROM EQUIPMENTVIEW v
                                        WHERE v.QUEUEID = q.QUEUEID AND (@p2 = 0 OR v.SASAL_ = @p2)
                                          AND (@p1 = 0 OR TRIM(v.TRSLSM) IN (SELECT TRIM(SLINIT) FROM EQPSLM WHERE USERID = @p1))) AS EQUIPMENTCOUNT,
                                      q.ORDERBY
                                    FROM ROLE_QUEUE rq JOIN QUEUE q ON q.QUEUEID = rq.QUEUEID
                                    WHERE rq.ROLEID = @p0
                                    ORDER BY q.ORDERBY, q.QUEUEID", a[0], a[1], a[2]));
        }

        // ---- OER0100('<Db2AdvancedSearchRecord XML>'): the EQUIPMENTVIEW rows matching the criteria it sets
        static DbDataReader AdvancedSearch(DbCommand cmd, string args)
        {
            var q = Regex.Match(args, @"^\s*'(.*)'\s*$", RegexOptions.Singleline);
            var x = Root((q.Success ? q.Groups[1].Value : args).Replace("''", "'"));
            var where = new List<string>();
            var vals = new List<object>();
            void Add(string condition, params object[] values)
            {
                where.Add(string.Format(condition, values.Select((v, i) => (object)("@p" + (vals.Count + i))).ToArray()));
                vals.AddRange(values);
            }
            string Contains(string col) => "INSTR(UPPER(IFNULL(" + col + ", '')), {0}) > 0";

            var sale = Dec(Val(x, "SrchSaleNbr"));
            if (sale > 0) Add("SASAL_ = {0}", sale);
            var state = Val(x, "SrchSaleState").Trim();
            if (state != "") Add("UPPER(TRIM(SAST)) = {0}", state.ToUpperInvariant());
            var kw = Val(x, "SrchKeyWord").Trim();
            if (kw == "") kw = Val(x, "SrchKeyword").Trim();
            if (kw != "") Add("(" + string.Join(" OR ", new[] { "TRMAKE", "TRMODL", "TRSERL", "TRDPST", "CLDESC", "TYDESC" }.Select(Contains)) + ")", kw.ToUpperInvariant());
            var make = Val(x, "SrchMake").Trim();
            if (make != "") Add("UPPER(TRIM(TRMAKE)) = {0}", make.ToUpperInvariant());
            var model = Val(x, "SrchModel").Trim();
            if (model != "") Add(Contains("TRMODL"), model.ToUpperInvariant());
            var vin = Val(x, "SrchVin").Trim();
            if (vin != "") Add(Contains("TRSERL"), vin.ToUpperInvariant());
            Range("TRYEAR", Dec(Val(x, "SrchFromYear")), Dec(Val(x, "SrchToYear")));
            Range("TRODMT", Dec(Val(x, "SrchFromMileage")), Dec(Val(x, "SrchToMileage")));
            Range("TRPRCE", Dec(Val(x, "SrchPriceFrom")), Dec(Val(x, "SrchPriceTo")));
            void Range(string col, decimal low, decimal high, string close = "")
            {
                if (low > 0) Add(col + " >= {0}" + close, low);
                if (high > 0) Add(col + " <= {0}" + close, high);
            }
            var sold = Val(x, "SrchSold").Trim().ToUpperInvariant();
            if (sold == "Y" || sold == "YES" || sold == "TRUE") where.Add("TRPRCE > 0");
            if (sold == "N" || sold == "NO" || sold == "FALSE") where.Add("TRPRCE <= 0");
            var soldFrom = Date(x, "SrchSoldFromDate", DateTime.MinValue);
            if (soldFrom > DateTime.MinValue) Add("julianday(SASLDT) >= julianday({0})", soldFrom.ToString("yyyy-MM-dd HH:mm:ss", Inv));
            var soldTo = Date(x, "SrchSoldtoDate", DateTime.MaxValue);
            if (soldTo < DateTime.MaxValue) Add("julianday(SASLDT) <= julianday({0})", soldTo.ToString("yyyy-MM-dd HH:mm:ss", Inv));
            var type = Dec(Val(x, "SrchEquipTypeID"));
            if (type > 0) Add("TYPEID = {0}", (int)type);
            var cls = Dec(Val(x, "SrchEquipClassID"));
            if (cls > 0) Add("CLASSID = {0}", (int)cls);

            // sales rep -> TRSLSM, seller -> CONSIGNORNAME, buyer -> the buyer's EQPCUST.CUNAME, sub-type -> SUBTYPE,
            // length and width -> EQUIPMENTSEARCH.TRLTHF/TRWIDE, horsepower, engine make, sleeper and suspension -> the
            // unit's spec of the field of that name, Headers -> the EQUIPMENTVIEW column named, Specifications -> the
            // unit's spec of the field id (its spec id or its value)
            string Text(XElement e, string name) => Val(e, name).Trim().ToUpperInvariant();
            const string HasSpec = "EXISTS (SELECT 1 FROM EQUIPMENT_SPEC es JOIN EQUIPMENTFIELD f ON f.EQUIPMENTFIELDID = es.EQUIPMENTFIELDID "
                                 + "LEFT JOIN SPEC s ON s.SPECID = es.SPECID WHERE es.EQUIPMENTID = v.EQUIPMENTID AND ";
            const string SpecIs = " AND (CAST(es.SPECID AS TEXT) = {1} OR UPPER(TRIM(" + SpecValue + ")) = {1}))";
            if (Text(x, "SrchSalesRep") != "") Add("UPPER(TRIM(TRSLSM)) = {0}", Text(x, "SrchSalesRep"));
            if (Text(x, "SrchSellerName") != "") Add(Contains("CONSIGNORNAME"), Text(x, "SrchSellerName"));
            if (Text(x, "SrchBuyerName") != "") Add("EXISTS (SELECT 1 FROM EQPCUST c WHERE c.CUCUST = v.TRBYR_ AND c.CUCNTC = v.TRBCNT AND " + Contains("c.CUNAME") + ")", Text(x, "SrchBuyerName"));
            if (Text(x, "SrchSubTypeCode") != "") Add("UPPER(TRIM(SUBTYPE)) = {0}", Text(x, "SrchSubTypeCode"));
            Range("(SELECT es.TRLTHF FROM EQUIPMENTSEARCH es WHERE es.EQUIPMENTID = v.EQUIPMENTID)", Dec(Val(x, "SrchFromLength")), Dec(Val(x, "SrchToLength")));
            Range("(SELECT es.TRWIDE FROM EQUIPMENTSEARCH es WHERE es.EQUIPMENTID = v.EQUIPMENTID)", Dec(Val(x, "SrchFromWidth")), Dec(Val(x, "SrchToWidth")));
            Range(HasSpec + "UPPER(TRIM(f.FIELDNAME)) IN ('HORSEPOWER', 'H.P.') AND CAST(" + SpecValue + " AS REAL)", Dec(Val(x, "SrchFromHorsepower")), Dec(Val(x, "SrchToHorsepower")), ")");
            foreach (var spec in new[] { "EngineMake=ENGINE MAKE", "Sleeper=SLEEPER", "Suspension=SUSPENSION" }.Select(m => m.Split('=')))
                if (Text(x, "Srch" + spec[0]) != "") Add(HasSpec + "UPPER(TRIM(f.FIELDNAME)) = {0}" + SpecIs, spec[1], Text(x, "Srch" + spec[0]));
            var headers = x.Element("Headers")?.Elements().Where(h => Text(h, "Value") != "").ToList() ?? new List<XElement>();
            var viewColumns = headers.Count > 0 ? Columns(cmd, "EQUIPMENTVIEW") : null;
            foreach (var h in headers)
                if (viewColumns.Contains(Val(h, "Key"))) Add(Contains("v.\"" + Val(h, "Key") + "\""), Text(h, "Value"));
            foreach (var sp in x.Element("Specifications")?.Elements() ?? Enumerable.Empty<XElement>())
                if (Text(sp, "Value") != "") Add(HasSpec + "es.EQUIPMENTFIELDID = {0}" + SpecIs, (int)Dec(Val(sp, "Key")), Text(sp, "Value"));

            return Table(Sql(cmd, "SELECT * FROM EQUIPMENTVIEW v" + (where.Count > 0 ? " WHERE " + string.Join(" AND ", where) : "") + " ORDER BY EQUIPMENTID", vals.ToArray()));
        }

        // ---- equipment records (XmlSerializer of DB2EquipmentCollection: <ArrayOfDB2Equipment><DB2Equipment>...)
        class Eqp
        {
            public int Id, Sequence, Meter;
            public decimal Sale;
            public string Status, Vin, Unit;
        }

        static List<Eqp> ParseEquipment(string xml)
        {
            var root = Root(xml);
            if (root == null) return new List<Eqp>();
            return root.Elements("DB2Equipment").Select(e => new Eqp
            {
                Id = (int)Dec(Val(e, "EquipmentID")),
                Sequence = (int)Dec(Val(e, "EquipSequence")),
                Sale = Dec(Val(e, "EquipSale")),
                Status = Val(e, "EquipStatus"),
                Vin = Val(e, "EquipVin1"),
                Unit = Val(e, "EquipUnit"),
                Meter = (int)Dec(Val(e, "EquipMeter")),
            }).ToList();
        }

        // writes only what the record carries: the fields that differ from their defaults
        static void ApplyEquipment(DbCommand cmd, int id, Eqp r, bool withSequence)
        {
            var sets = new List<string>();
            var vals = new List<object> { id };
            void Set(string col, object v)
            {
                sets.Add(col + " = @p" + vals.Count);
                vals.Add(v);
            }
            if (r.Sale > 0) Set("TRSAL_", r.Sale);
            if (withSequence && r.Sequence > 0) Set("TRSEQ_", r.Sequence);
            if (r.Status != "") Set("TRSTAT", r.Status);
            if (r.Vin != "") Set("TRSERL", r.Vin);
            if (r.Unit != "") Set("TRCUNT", r.Unit);
            if (r.Meter > 0) Set("TRODMT", r.Meter);
            if (sets.Count > 0) Exec(cmd, "UPDATE EQPTRAN SET " + string.Join(", ", sets) + " WHERE EQUIPMENTID = @p0", vals.ToArray());
        }

        static bool UnitExists(DbCommand cmd, int id)
        {
            return Convert.ToInt64(Scalar(cmd, "SELECT COUNT(*) FROM EQPTRAN WHERE EQUIPMENTID = @p0", id), Inv) > 0;
        }

        // ---- customer (EQPCUST) and creditor (PCPCRDT) records
        class Party
        {
            public string Label, Table, Key, Number, Contact, NumberField, ContactField, NewField, NewContactField;
            public string[] NameFields;      // a record carries a party when its number or one of these is set
            public string[] Texts, Phones;   // "RecordField=COLUMN"
        }

        static readonly Party Customer = new Party
        {
            Label = "Customer", Table = "EQPCUST", Key = "CUSTOMERID", Number = "CUCUST", Contact = "CUCNTC",
            NumberField = "CustomerNumber", ContactField = "CustomerContactNumber", NewField = "NewCustomer", NewContactField = "NewContact",
            NameFields = new[] { "CustomerCompany", "CustomerFirstName", "CustomerLastName" },
            Texts = new[]
            {
                "CustomerCompany=CUNAME", "CustomerSort=CUSRCH", "CustomerFirstName=CUFNAM", "CustomerLastName=CULNAM",
                "CustomerMailingAddress1=CUMAD1", "CustomerMailingAddress2=CUMAD2", "CustomerMailingCity=CUMCTY",
                "CustomerMailingState=CUMSTA", "CustomerMailingZipCode=CUMZIP", "CustomerMailingCountry=CUMCNY",
                "CustomerEmailAddress=CUEMAL", "CustomerUser=CUUSER"
            },
            Phones = new[] { "CustomerPhone1=CUPHN_", "CustomerPhone2=CUFAX_", "CustomerPhone3=CUOPH_" },
        };

        static readonly Party Creditor = new Party
        {
            Label = "Creditor", Table = "PCPCRDT", Key = "CREDITORID", Number = "CRCRDT", Contact = "CRCNTC",
            NumberField = "CreditorNumber", ContactField = "CreditorContactNumber", NewField = "NewCreditor", NewContactField = "NewCreditorContact",
            NameFields = new[] { "CreditorCompany", "CreditorFirstName", "CreditorLastName" },
            Texts = new[]
            {
                "CreditorCompany=CRNAME", "CreditorSort=CRSRCH", "CreditorFirstName=CRFNAM", "CreditorLastName=CRLNAM",
                "CreditorMailingAddress1=CRMAD1", "CreditorMailingAddress2=CRMAD2", "CreditorMailingCity=CRMCTY",
                "CreditorMailingState=CRMSTA", "CreditorMailingZipCode=CRMZIP", "CreditorMailingCountry=CRMCNY",
                "CreditorEmailAddress=CREMAL", "CreditorUser=CRUSER"
            },
            Phones = new[] { "CreditorPhone1=CRPHN_", "CreditorPhone2=CRFAX_", "CreditorPhone3=CROPH_" },
        };

        static bool Carries(Party p, XElement x)
        {
            return x != null && (Dec(Val(x, p.NumberField)) > 0 || p.NameFields.Any(f => Val(x, f).Trim() != ""));
        }

        static string CheckParty(DbCommand cmd, Party p, XElement x)
        {
            if (!Carries(p, x)) return null;
            var number = (int)Dec(Val(x, p.NumberField));
            if (number > 0 && Count(cmd, "SELECT COUNT(*) FROM " + p.Table + " WHERE " + p.Number + " = @p0", number) == 0)
                return p.Label + " " + number + " not found";
            return null;
        }

        // (number, contact) of the row written, (0, 0) when the record carries none
        static Tuple<int, int> SaveParty(DbCommand cmd, Party p, XElement x)
        {
            if (!Carries(p, x)) return Tuple.Create(0, 0);
            var number = (int)Dec(Val(x, p.NumberField));
            var contact = (int)Dec(Val(x, p.ContactField));
            var where = " FROM " + p.Table + " WHERE " + p.Number + " = @p0 AND " + p.Contact + " = @p1";
            int key;
            if (number > 0 && contact > 0 && Count(cmd, "SELECT COUNT(*)" + where, number, contact) > 0)
                key = Convert.ToInt32(Scalar(cmd, "SELECT " + p.Key + where, number, contact), Inv);
            else
            {
                // NewCustomer/NewCreditor with number 0: the next number, contact 1;
                // NewContact on an existing number: the next contact of that number
                if (number == 0)
                {
                    number = Next(cmd, "SELECT MAX(" + p.Number + ") FROM " + p.Table);
                    contact = 1;
                }
                else contact = Next(cmd, "SELECT MAX(" + p.Contact + ") FROM " + p.Table + " WHERE " + p.Number + " = @p0", number);
                key = Next(cmd, "SELECT MAX(" + p.Key + ") FROM " + p.Table);
                Exec(cmd, "INSERT INTO " + p.Table + " (" + p.Key + ", " + p.Number + ", " + p.Contact + ") VALUES (@p0, @p1, @p2)", key, number, contact);
            }
            var sets = new List<string>();
            var vals = new List<object> { key };
            foreach (var m in p.Texts.Select(t => t.Split('=')))
            {
                var v = Val(x, m[0]);
                if (v == "") continue;
                sets.Add(m[1] + " = @p" + vals.Count);
                vals.Add(v);
            }
            foreach (var m in p.Phones.Select(t => t.Split('=')))
            {
                var digits = new string(Val(x, m[0]).Where(char.IsDigit).ToArray());
                if (digits == "") continue;
                sets.Add(m[1] + " = @p" + vals.Count);
                vals.Add(decimal.Parse(digits, Inv));
            }
            if (sets.Count > 0) Exec(cmd, "UPDATE " + p.Table + " SET " + string.Join(", ", sets) + " WHERE " + p.Key + " = @p0", vals.ToArray());
            return Tuple.Create(number, contact);
        }

        // ---- helpers

        // a comma list as the callers build it: quoted items with '' for a quote, spaces around items
        static List<string> SplitList(string s)
        {
            var items = new List<string>();
            var sb = new StringBuilder();
            var quoted = false;
            s = s ?? "";
            for (int i = 0; i < s.Length; i++)
            {
                var ch = s[i];
                if (quoted)
                {
                    if (ch != '\'') sb.Append(ch);
                    else if (i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; }
                    else quoted = false;
                }
                else if (ch == '\'') quoted = true;
                else if (ch == ',') { items.Add(sb.ToString()); sb.Clear(); }
                else if (!char.IsWhiteSpace(ch)) sb.Append(ch);
            }
            items.Add(sb.ToString());
            return items;
        }

        static XElement Root(string xml)
        {
            return string.IsNullOrWhiteSpace(xml) ? null : XDocument.Parse(xml, LoadOptions.PreserveWhitespace).Root;
        }

        static string Val(XElement e, string name)
        {
            return (string)e?.Element(name) ?? "";
        }

        static decimal Dec(string s)
        {
            return decimal.TryParse((s ?? "").Trim(), NumberStyles.Number, Inv, out var d) ? d : 0;
        }

        static DateTime Date(XElement e, string name, DateTime none)
        {
            var s = Val(e, name).Trim();
            if (s == "") return none;
            try { return XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind); }
            catch (FormatException) { return none; }
        }

        static DbParameter Param(DbCommand cmd, string name)
        {
            foreach (DbParameter p in cmd.Parameters)
                if (string.Equals(p.ParameterName.TrimStart('@', ':'), name, StringComparison.OrdinalIgnoreCase)) return p;
            return null;
        }

        static string In(DbCommand cmd, string name)
        {
            var v = Param(cmd, name)?.Value;
            return v == null || v is DBNull ? null : Convert.ToString(v, Inv);
        }

        static void Out(DbCommand cmd, string name, string value)
        {
            var p = Param(cmd, name);
            if (p != null) p.Value = value;
        }

        // a command on the procedure's own connection and transaction; values go in as @p0, @p1, ...
        static DbCommand Sql(DbCommand proc, string text, params object[] values)
        {
            var c = proc.Connection.CreateCommand();
            c.Transaction = proc.Transaction;
            c.CommandText = text;
            for (int i = 0; i < values.Length; i++)
            {
                var p = c.CreateParameter();
                p.ParameterName = "@p" + i;
                p.Value = values[i] ?? DBNull.Value;
                c.Parameters.Add(p);
            }
            return c;
        }

        static int Exec(DbCommand proc, string text, params object[] values)
        {
            using (var c = Sql(proc, text, values)) return c.ExecuteNonQuery();
        }

        static object Scalar(DbCommand proc, string text, params object[] values)
        {
            using (var c = Sql(proc, text, values))
            {
                var v = c.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        static long Count(DbCommand proc, string text, params object[] values)
        {
            return Convert.ToInt64(Scalar(proc, text, values), Inv);
        }

        // MAX(...) + 1, 1 on an empty table
        static int Next(DbCommand proc, string maxQuery, params object[] values)
        {
            var v = Scalar(proc, maxQuery, values);
            return v == null ? 1 : (int)Convert.ToDecimal(v, Inv) + 1;
        }

        static List<string> Columns(DbCommand proc, string table)
        {
            var cols = new List<string>();
            using (var c = Sql(proc, "SELECT name FROM pragma_table_info(@p0)", table))
            using (var r = c.ExecuteReader())
                while (r.Read()) cols.Add(r.GetString(0));
            return cols;
        }

        // the rows as a DataTable reader, its columns typed from their declared SQLite types
        // (SQLite hands back Int64 for INTEGER; EF's materializer wants the class's own CLR types)
        static DbDataReader Table(DbCommand c)
        {
            using (c)
            using (var r = c.ExecuteReader())
            {
                var names = Enumerable.Range(0, r.FieldCount).Select(r.GetName).ToList();
                var decls = Enumerable.Range(0, r.FieldCount).Select(i => r.GetDataTypeName(i) ?? "").ToList();
                var rows = new List<object[]>();
                while (r.Read())
                {
                    var v = new object[r.FieldCount];
                    r.GetValues(v);
                    rows.Add(v);
                }
                var t = new DataTable();
                for (int i = 0; i < names.Count; i++)
                    t.Columns.Add(names[i], ClrType(decls[i], rows.Select(v => v[i]).FirstOrDefault(v => v != null && !(v is DBNull))));
                foreach (var v in rows)
                    t.Rows.Add(v.Select((o, i) => o == null || o is DBNull ? DBNull.Value : Convert.ChangeType(o, t.Columns[i].DataType, Inv)).ToArray());
                return t.CreateDataReader();
            }
        }

        // INTEGER -> int, NUMERIC -> decimal, DATETIME -> DateTime, TEXT -> string; an expression
        // column has no declared type and is typed from its values
        static Type ClrType(string declared, object sample)
        {
            var d = declared.ToUpperInvariant();
            if (d == "") return sample is long || sample is int ? typeof(int) : sample is double || sample is decimal ? typeof(decimal) : typeof(string);
            if (d.Contains("INT")) return typeof(int);
            if (d.Contains("DATE") || d.Contains("TIME")) return typeof(DateTime);
            if (d.Contains("NUM") || d.Contains("DEC") || d.Contains("REAL") || d.Contains("DOUB")) return typeof(decimal);
            return typeof(string);
        }
    }
}
