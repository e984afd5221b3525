/*
 * Tests the read-only equipment endpoints of company 3 against fixed data: reference lists,
 * equipment fields and specs, queue listings and paging, item details and searches. Most checks
 * project the returned array onto one property, through Ints or Strings, and compare the values in
 * order, so the order of results is part of what is tested. The search endpoints are POSTs whose
 * body is built by Criteria. The last test changes data and checks the effect with SQL through
 * Site.Db.
 */
using System.Net;
using System.Text.Json;
using Xunit;

/// Classes, reference lists, fields and specs, queues, equipment reads.
public class EquipmentReadTests : SiteTest
{
    public EquipmentReadTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// Wraps criteria JSON as {"criteria": ...}. For example, Criteria("{\"TRYEAR\":2015}") sends
    /// {"criteria":{"TRYEAR":2015}}.
    /// </summary>
    static StringContent Criteria(string json) => new StringContent("{\"criteria\":" + json + "}", System.Text.Encoding.UTF8, "application/json");

    [Fact] public void ListsGetsAndSearchesClasses()
    {
        var all = Get("api/classes/getall?companyId=3");
        // Classes are not returned in id order, and each one carries its type as a nested EQPTYPE
        // object.
        Assert.Equal(new[] { 11, 10, 20 }, Ints(all, "CLASSID"));
        Assert.Equal("TRUCKS", all[0].GetProperty("EQPTYPE").GetProperty("TYDESC").GetString());
        Assert.Equal(new[] { 20 }, Ints(Get("api/classes/getall?companyId=3&typeId=2"), "CLASSID"));
        Assert.Equal("DAY CAB", Get("api/classes/get?companyId=3&classId=11").GetProperty("CLDESC").GetString());
        // The view parameter picks what id refers to: manufacturer 101 selects class 11, and type
        // 2 selects class 20.
        Assert.Equal(new[] { 11 }, Ints(Get("api/classes/search?companyId=3&view=manufacturer&id=101"), "CLASSID"));
        Assert.Equal(new[] { 20 }, Ints(Get("api/classes/search?companyId=3&view=type&id=2"), "CLASSID"));
    }

    [Fact] public void ReferenceLists()
    {
        Assert.Equal(new[] { "A1", "C3" }, Strings(Get("api/commissions/getall?companyId=3"), "PCCMMC"));
        Assert.Equal(new[] { "DENVER", "OMAHA" }, Strings(Get("api/divisions/getall?companyId=3"), "DMNAME"));
        Assert.Equal(new[] { "FREIGHTLINER", "KENWORTH" }, Strings(Get("api/makes/getall?companyId=3&classId=10"), "MKDESC"));
        // Searching makes by type 1 returns one make more than class 10 alone has.
        Assert.Equal(new[] { "FREIGHTLINER", "KENWORTH", "UTILITY" }, Strings(Get("api/makes/search?companyId=3&view=type&id=1"), "MKDESC"));
        Assert.Equal(new[] { "SLEEPER 72" }, Strings(Get("api/subtypes/getall?companyId=3&classId=10"), "SBDESC"));
        Assert.Equal(new[] { "AS", "JD" }, Strings(Get("api/salespeople/getall?companyId=3"), "SLINIT"));
        var statuses = Get("api/statuses/getall?companyId=3");
        Assert.Equal(new[] { 1, 2, 3 }, Ints(statuses, "STATUSID"));
        Assert.Equal("Inspection", statuses[1].GetProperty("QUEUE").GetProperty("DESCRIPTION").GetString());
        Assert.Equal("Photographed", Get("api/statuses/get/3?companyId=3").GetProperty("DESCRIPTION").GetString());
        Assert.Equal(new[] { "TRUCKS", "TRAILERS" }, Strings(Get("api/types/getall?companyId=3"), "TYDESC"));
        Assert.Equal(new[] { 2, 3 }, Ints(Get("api/roles/getall?companyId=3"), "ROLEID"));
        // getuserroles returns only role 3 of the two roles listed above.
        Assert.Equal(new[] { 3 }, Ints(Get("api/roles/getuserroles?companyId=3"), "ROLEID"));
        Assert.Equal(new[] { 1, 2, 3 }, Ints(Get("api/queues/getqueues"), "QUEUEID"));
        Assert.Equal("Ready", Get("api/queues/getqueue/3").GetProperty("DESCRIPTION").GetString());
        Assert.Equal(new[] { "Engine", "Body" }, Strings(Get("api/fieldgroups/getall?companyId=3"), "TITLE"));
        Assert.Equal("Body", Get("api/fieldgroups/get/2").GetProperty("TITLE").GetString());
        Assert.Equal("https://specs.example", Get("api/especs/getconfig?companyId=3")[0].GetProperty("CONFIGVALUE").GetString());
    }

    [Fact] public void EquipmentFieldsWithSpecsAndQueueColumns()
    {
        var fields = Get("api/equipmentfields/getall/10?companyId=3");
        Assert.Equal(new[] { 1000, 1001 }, Ints(fields, "EQUIPMENTFIELDID"));
        // Specs are nested two levels below a field: field 1000 has spec type 50, which holds two
        // specs.
        var specTypes = fields[0].GetProperty("SPECTYPEs");
        Assert.Equal(new[] { 50 }, Ints(specTypes, "SPECTYPEID"));
        Assert.Equal(new[] { "DETROIT DD15", "CUMMINS ISX" }, Strings(specTypes[0].GetProperty("SPECs"), "DESCRIPTION"));
        // Queue columns come back in the queue's field order. Asking for queues 2 and 3 together
        // gives the same three columns as queue 2 alone.
        Assert.Equal(new[] { "TRSERL", "TRCUNT", "TRLOT#" }, Strings(Get("api/equipmentfields/forlist/0?queueId=2&companyId=3"), "EQUIPMENTFIELD"));
        Assert.Equal(new[] { "TRSERL", "TRCUNT", "TRLOT#" }, Strings(Get("api/equipmentfields/forlistmulti/0?queueId=2&queueId=3&companyId=3"), "EQUIPMENTFIELD"));
    }

    [Fact] public void EquipmentSpecsOfAnItem()
    {
        // the inactive field is left out, the miscellaneous value kept
        Assert.Equal(new[] { "ENGINE", "TRANSMISSION", "NOTE" }, Strings(Get("api/equipmentspecs/get/1?companyId=3"), "FIELDNAME"));
    }

    [Fact] public void GetsOneEquipmentQueue()
    {
        Assert.Equal("Inspection", Get("api/equipmentqueues/get/2?companyId=3").GetProperty("QUEUE").GetString());
    }

    [Fact] public void ListsQueueEquipment()
    {
        Assert.Equal(new[] { 1, 2 }, Ints(Get("api/equipment/getforqueue?companyId=3&queueId=2&sale=1001"), "EQUIPMENTID"));
        // only the signed-in user's units (JD)
        Assert.Equal(new[] { 1, 4 }, Ints(Get("api/equipment/getforqueue?companyId=3&queueId=2&sale=0&allReps=false"), "EQUIPMENTID"));
        // queue 13 is every unit not D or E
        Assert.Equal(5, Get("api/equipment/getforqueue?companyId=3&queueId=13&sale=0").GetArrayLength());
        // Queue 3 adds unit 7 to queue 2's units 1 and 2 in sale 1001.
        Assert.Equal(new[] { 1, 2, 7 }, Ints(Get("api/equipment/getforqueuemulti?companyId=3&queueId=2&queueId=3&sale=1001"), "EQUIPMENTID"));
    }

    [Fact] public void PagedQueueFiltersSortsAndPages()
    {
        const string url = "api/equipment/getpagedqueue?companyId=3&queueId=2&sale=0";
        // the field with SORT 1 (lot) sorts by default
        Assert.Equal(new[] { 1, 2, 4 }, Ints(Get(url + "&sort=&filter=&page="), "EQUIPMENTID"));
        // A sort of -2 returns the default order reversed: 4, 2, 1.
        Assert.Equal(new[] { 4, 2, 1 }, Ints(Get(url + "&sort=-2&filter=&page="), "EQUIPMENTID"));
        // the filter's columns are the queue's fields: the serial number contains "ga"
        Assert.Equal(new[] { 4, 1 }, Ints(Get(url + "&sort=-2&filter=ga|&page=1"), "EQUIPMENTID"));
        Assert.Equal(new[] { 2 }, Ints(Get(url + "&sort=&filter=|u2&page=1"), "EQUIPMENTID"));
        Assert.Equal(0, Get(url + "&sort=&filter=&page=2").GetArrayLength());
        // a queue with no default sort field
        Assert.Equal(0, Get("api/equipment/getpagedqueue?companyId=3&queueId=1&sale=0&sort=&filter=&page=1").GetArrayLength());
    }

    [Fact] public void HeaderEditInfoYearsAndStatusHistory()
    {
        Assert.Equal("CASCADIA", Get("api/equipment/getheader/1?companyId=3").GetProperty("TRMODL").GetString());
        var info = Get("api/equipment/getedititeminfo?CompanyId=3&EquipmentId=1");
        Assert.Equal(10, info.GetProperty("TypeClass").GetInt32());
        Assert.Equal(700, info.GetProperty("Creditor").GetDecimal());
        // Years are grouped with Key and Count. Make 100 has two units from 2015.
        var years = Get("api/equipment/getyears?companyId=3&makeId=100");
        Assert.Equal(new[] { "2015" }, Strings(years, "Key"));
        Assert.Equal(2, years[0].GetProperty("Count").GetInt32());
        // Status history lists the higher id first.
        Assert.Equal(new[] { 12, 11 }, Ints(Get("api/equipment/statushistory/1?companyId=3"), "EQPTRANSTATUSID"));
    }

    [Fact] public void SearchesEquipment()
    {
        // The viewsearch groups use lower-case key, count and avgprice, unlike the upper-case
        // columns elsewhere. Unsold units of type 1 group by make as FRHT 2 and KW 1.
        var makes = Json(HttpMethod.Post, "api/equipment/viewsearch?companyId=3&FilterBy=Make&trtype=1&sold=false", Criteria("{}"));
        Assert.Equal(new[] { "FRHT", "KW" }, Strings(makes, "key"));
        Assert.Equal(new[] { 2, 1 }, Ints(makes, "count"));
        // Restricted to sold FRHT units, the years come back newest first, and 2012 averages
        // 25000.
        var years = Json(HttpMethod.Post, "api/equipment/viewsearch?companyId=3&FilterBy=Year&trtype=1&sold=true", Criteria("{\"TRMAKE\":\"FRHT\"}"));
        Assert.Equal(new[] { "2012", "2010" }, Strings(years, "key"));
        Assert.Equal(25000, years[0].GetProperty("avgprice").GetDecimal());
        Assert.Equal(new[] { 1, 4 }, Ints(Json(HttpMethod.Post, "api/equipment/getsearchresults?companyId=3&FilterBy=&trtype=1&sold=false", Criteria("{\"TRYEAR\":2015}")), "EQUIPMENTID"));
        Assert.Equal("T680", Get("api/equipment/getresultitem?companyId=3&equipmentId=2").GetProperty("TRMODL").GetString());
        Assert.Equal(new[] { 2 }, Ints(Get("api/equipment/quicksearch?companyId=3&searchTerm=5002"), "EQUIPMENTID"));
        Assert.Equal(new[] { 1 }, Ints(Json(HttpMethod.Post, "api/equipment/fuzzysearch?companyId=3&FilterBy=&trtype=1&sold=false&searchTerm=dd15", Criteria("{\"TRMAKE\":\"FRHT\"}")), "EQUIPMENTID"));
        // an unknown criterion fails the search
        Assert.Equal(JsonValueKind.Null, Json(HttpMethod.Post, "api/equipment/getsearchresults?companyId=3&FilterBy=&trtype=1&sold=false", Criteria("{\"NOSUCH\":1}")).ValueKind);
    }

    [Fact] public void ReleasesHeldEquipment()
    {
        Assert.Equal("true", Json(HttpMethod.Post, "api/equipment/releaseheldequipment", JsonBody(new[] { 1, 2 })).GetString());
        // group_concat skips NULLs, so "|" means both units now hold empty strings rather than
        // NULL. Two NULLs would give NULL, which does not compare equal to "|".
        Assert.Equal("|", Site.Db("EvreVia", "SELECT group_concat(TREXF2, '|') FROM EQPTRAN WHERE EQUIPMENTID IN (1, 2)"));
    }
}
