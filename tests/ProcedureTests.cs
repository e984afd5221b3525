/*
 * Drives the endpoints that write units through DB2 procedures, and checks their effect by reading
 * the EvreVia database directly. Batch endpoints answer one result per item in request order. An
 * unknown unit gets a not-found message while the other items are still written. A failing
 * procedure reaches the caller as HTTP 500 carrying its message, and for AddStatus also the
 * procedure name. Queue counts, advanced search filters, saving specs for several units and the
 * rebuilt description are checked the same way.
 */
using System.Net;
using System.Text.Json;
using Xunit;

/// The jobs that call the DB2 stored procedures.
public class ProcedureTests : SiteTest
{
    public ProcedureTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// Answers the chosen columns of one EQPTRAN row, joined by "|" as sqlite3 prints them; columns
    /// may also be an expression such as a concatenation.
    /// </summary>
    string Unit(int id, string columns) => Site.Db("EvreVia", $"SELECT {columns} FROM EQPTRAN WHERE EQUIPMENTID = {id}");

    [Fact] public void MarksEquipmentArrived()
    {
        // Known unit 20 and unknown unit 99 in one batch; results come back in the same order.
        var results = Json(HttpMethod.Post, "api/arrivals/arrivedEquipment", JsonBody(new object[] {
            new { EquipmentId = 20, VIN = "NEWVIN20", Year = 2015, Make = "MACK", AdditionalInformation = "driver's mirror", SaleNumber = 1002 },
            new { EquipmentId = 99, VIN = "X", Year = 2000, Make = "X", AdditionalInformation = "", SaleNumber = 1001 } }));
        Assert.Contains("Success", results[0].GetProperty("result").GetString());
        // VIN lands in TRSERL, AdditionalInformation in TRNOTES and SaleNumber in TRSAL_. The
        // apostrophe in the note is stored intact.
        Assert.Equal("NEWVIN20|2015|MACK|driver's mirror|1002", Unit(20, "TRSERL, TRYEAR, TRMAKE, TRNOTES, TRSAL_"));
        // an unknown unit is answered, not written
        Assert.Equal("Equipment 99 not found", results[1].GetProperty("result").GetString());
        // newEquipment takes a single object, not an array, yet still answers an array of results.
        var one = Json(HttpMethod.Post, "api/arrivals/newEquipment", JsonBody(new { EquipmentId = 21, VIN = "NEWVIN21", Year = 2013, Make = "MACK", AdditionalInformation = "", SaleNumber = 1001 }));
        Assert.Contains("Success", one[0].GetProperty("result").GetString());
        Assert.Equal("NEWVIN21|2013|MACK", Unit(21, "TRSERL, TRYEAR, TRMAKE"));
    }

    [Fact] public void ChecksEquipmentIn()
    {
        var results = Json(HttpMethod.Post, "api/checkin/CheckinEquipment", JsonBody(new object[] {
            new { EquipmentId = 22, FrameVIN = "FRAME22", CabVIN = "CAB22", Mileage = 612345, EngineFault = true },
            new { EquipmentId = 98, FrameVIN = "F", CabVIN = "C", Mileage = 1, EngineFault = false } }));
        // Check-in names its field Result with a capital R, where arrivals answer result.
        Assert.Contains("Success", results[0].GetProperty("Result").GetString());
        // FrameVIN lands in TRSERL and Mileage in TRODMT; CabVIN and EngineFault are sent but not
        // read back here.
        Assert.Equal("FRAME22|612345", Unit(22, "TRSERL, TRODMT"));
        Assert.Equal("Equipment 98 not found", results[1].GetProperty("Result").GetString());
    }

    [Fact] public void QueueCountsFollowSaleAndReps()
    {
        // Local helper that answers each queue's EQUIPMENTCOUNT in the order the queues come back,
        // which is ids 1, 2, 3.
        int[] Counts(string query) => Ints(Get("api/equipmentqueues/getall?companyId=3&" + query), "EQUIPMENTCOUNT");
        Assert.Equal(new[] { 1, 2, 3 }, Ints(Get("api/equipmentqueues/getall?companyId=3&sale=1001&allReps=true"), "QUEUEID"));
        Assert.Equal(new[] { 0, 2, 1 }, Counts("sale=1001&allReps=true"));
        // With sale=0 the counts reach past sale 1001: the second queue goes from 2 to 3 and the
        // third from 1 to 2.
        Assert.Equal(new[] { 0, 3, 2 }, Counts("sale=0&allReps=true"));
        // only the signed-in user's units (JD)
        Assert.Equal(new[] { 0, 2, 1 }, Counts("sale=0&allReps=false"));
        // Both filters together narrow the counts to the signed-in user's units in sale 1001.
        Assert.Equal(new[] { 0, 1, 0 }, Counts("sale=1001&allReps=false"));
    }

    [Fact] public void AdvancedSearchFiltersByTheCriteriaSet()
    {
        // Sends the criteria urlencoded, as a browser form would, and answers the matching
        // EQUIPMENTIDs in order.
        int[] Search(string form) => Ints(Json(HttpMethod.Post, "api/equipment/AdvancedSearch?companyId=3", new StringContent(form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")), "EQUIPMENTID");
        Assert.Equal(new[] { 1, 2, 7 }, Search("SearchSale=1001"));
        Assert.Equal(new[] { 2, 7 }, Search("SearchSale=1001&SearchFromYear=2016"));
        // Lower-case frht still finds unit 1, whose make appears as FRHT in its description.
        Assert.Equal(new[] { 1 }, Search("SearchMake=frht&SearchState=NE&SearchSale=1001"));
        Assert.Equal(new[] { 3 }, Search("SearchSold=Y"));
        Assert.Equal(new[] { 3, 7 }, Search("SearchTypeCode=2"));
        // Keyword t680 matches unit 2 only.
        Assert.Equal(new[] { 2 }, Search("SearchKeyword=t680"));
        Assert.Equal(new[] { 2, 7 }, Search("SearchSale=1001&SearchSalesRep=as"));
    }

    /// <summary>
    /// Builds the DB2Equipment part of an Update body, with a blank status and the
    /// underscore-prefixed names the endpoint binds.
    /// </summary>
    static object Record(int id, decimal sale, string vin) => new { _EquipmentID = id, _EquipSale = sale, _EquipVin1 = vin, _EquipStatus = "" };

    [Fact] public void UpdatesEquipmentAndCopiesBySerialNumber()
    {
        // Also names customer 610, contact 1, with a company name, and creditor 710, contact 1.
        // The save links both to the unit and writes the name to EQPCUST.
        var body = new { DB2Equipment = Record(23, 1001, "NEWVIN23"), Db2CustomerRecord = new { _CustomerNumber = 610, _CustomerContactNumber = 1, _CustomerCompany = "BETA HAULING LLC" }, Db2CreditorRecord = new { _CreditorNumber = 710, _CreditorContactNumber = 1 } };
        var answer = Json(HttpMethod.Put, "api/equipment/Update?CompanyId=3&EquipmentId=23", JsonBody(body));
        Assert.Contains("Success", answer.GetProperty("message").GetString());
        Assert.Equal(23, answer.GetProperty("newId").GetInt32());
        Assert.Equal("610", answer.GetProperty("newCustomer").GetString());
        Assert.Equal("NEWVIN23", Unit(23, "TRSERL"));
        Assert.Equal("610|1|710|1", Unit(23, "TRCSGN || '|' || TRCNTC || '|' || TRCRDN || '|' || TRCRDC"));
        Assert.Equal("BETA HAULING LLC", Site.Db("EvreVia", "SELECT CUNAME FROM EQPCUST WHERE CUCUST = 610 AND CUCNTC = 1"));
        Assert.Equal("2014 MACK CASCADIA", answer.GetProperty("newDescription").GetString());

        // Remembers the highest id so that the copies made next are exactly the rows above it.
        var before = int.Parse(Site.Db("EvreVia", "SELECT max(EQUIPMENTID) FROM EQPTRAN"));
        // Items are separated by "|", each as serial,TRCUNT,TRODMT; the empty item after the
        // trailing "|" makes no row. COPY1,C1,100 becomes unit before+1 with TRSERL COPY1, TRCUNT
        // C1, TRODMT 100 and model CASCADIA taken from unit 23.
        Json(HttpMethod.Put, "api/equipment/Update?CompanyId=3&EquipmentId=23&copySerialNumbers=COPY1,C1,100|COPY2,C2,200|", JsonBody(body));
        Assert.Equal($"{before + 1}|COPY1|C1|100|CASCADIA\n{before + 2}|COPY2|C2|200|CASCADIA",
            Site.Db("EvreVia", $"SELECT EQUIPMENTID, TRSERL, TRCUNT, TRODMT, TRMODL FROM EQPTRAN WHERE EQUIPMENTID > {before} ORDER BY 1"));
    }

    [Fact] public void FailedProceduresReachTheCaller()
    {
        // The URL names unit 23 but the body names unknown unit 99; the procedure's message comes
        // back in a 500 body.
        var update = Send(HttpMethod.Put, "api/equipment/Update?CompanyId=3&EquipmentId=23", JsonBody(new { DB2Equipment = Record(99, 1001, "X"), Db2CustomerRecord = new { }, Db2CreditorRecord = new { } }));
        Assert.Equal(HttpStatusCode.InternalServerError, update.StatusCode);
        Assert.Contains("Equipment 99 not found", update.Content.ReadAsStringAsync().Result);
        // Passing 500 as the expected status lets Json parse the error body, which names the
        // procedure and its message.
        var status = Json(HttpMethod.Post, "api/equipment/AddStatus?CompanyId=3", JsonBody(new { EquipmentId = 99, StatusId = 3 }), HttpStatusCode.InternalServerError);
        Assert.Equal("EDITSTOPS", status.GetProperty("procName").GetString());
        Assert.Equal("Equipment 99 not found", status.GetProperty("message").GetString());
    }

    [Fact] public void AddsAStatus()
    {
        // A successful add answers 201 with the status description, and the row records user 1 as
        // the one who entered it.
        var status = Json(HttpMethod.Post, "api/equipment/AddStatus?CompanyId=3", JsonBody(new { EquipmentId = 22, StatusId = 3, ActivityDate = "2026-12-05 10:00" }), HttpStatusCode.Created);
        Assert.Equal("Photographed", status.GetProperty("DESCRIPTION").GetString());
        // substr keeps the first 19 characters, date and time to the second, however the stored
        // value ends.
        Assert.Equal("3|1|2026-12-05 10:00:00", Site.Db("EvreVia", "SELECT STATUSID, ENTEREDBYUSERID, substr(ACTIVITYDATE, 1, 19) FROM EQPTRAN_STATUS WHERE EQUIPMENTID = 22"));
    }

    [Fact] public void SavesSpecsForSeveralItems()
    {
        // spec_ gives a SPECID, other_ free text for a field and misc_ a value without a field;
        // each po_ key gives its partner's ORDERBY. So spec_1000=501 with order 1 becomes row
        // 1000|501||, and misc_7 with order 3 becomes |||ONE OWNER.
        var changes = new Dictionary<string, object> { ["spec_1000"] = 501, ["po_spec_1000"] = 1, ["other_1001"] = "12 SPEED", ["po_spec_1001"] = 2, ["misc_7"] = "ONE OWNER", ["po_misc_7"] = 3 };
        var answer = Json(HttpMethod.Put, "api/equipment/SaveSpecsMultiple?companyId=3", JsonBody(new { EquipmentIds = new[] { 24, 25 }, ChangedValues = changes }));
        // An empty result string means both units saved.
        Assert.Equal("", answer.GetProperty("result").GetString());
        // Both units end up with the same three rows, in ORDERBY order.
        foreach (var unit in new[] { 24, 25 })
            Assert.Equal("1000|501||\n1001||12 SPEED|\n|||ONE OWNER", Site.Db("EvreVia", $"SELECT EQUIPMENTFIELDID, SPECID, OTHER, SPECVALUE FROM EQUIPMENT_SPEC WHERE EQUIPMENTID = {unit} ORDER BY ORDERBY"));
        // Read as raw text, the answer is a quoted JSON string; the new spec values follow year,
        // make and model in the description.
        Assert.Equal("\"2016 MACK T680, CUMMINS ISX, 12 SPEED, ONE OWNER\"", Send(HttpMethod.Get, "api/equipment/getdescription?CompanyId=3&EquipmentId=24").Content.ReadAsStringAsync().Result);
    }

    [Fact] public void RebuildsTheDescription()
    {
        Assert.Equal("2015 FRHT CASCADIA, DETROIT DD15, 13 SPEED", Get("api/equipment/getdescription?CompanyId=3&EquipmentId=1").GetString());
        // The rebuilt description is also stored in TRDESCR.
        Assert.Equal("2015 FRHT CASCADIA, DETROIT DD15, 13 SPEED", Unit(1, "TRDESCR"));
        // IncludeQuotes appends the quote range and sale info after <br /> breaks.
        var quoted = Get("api/equipment/getdescription?CompanyId=3&EquipmentId=1&IncludeQuotes=true").GetString();
        Assert.Contains("<br />Quotes: 30000 - 40000<br />Sale Info: #1001 - OMAHA, NE", quoted);
    }
}
