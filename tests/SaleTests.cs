/*
 * Checks the search, count and lookup endpoints for arrivals, buyers, check-in, sales, and the
 * customer, creditor and consignor directories against the seeded data. Assertions compare ids or
 * names in the order they are answered, so the order of the server's queries matters. Directory
 * searches send every filter, fill one at a time, and rely on the fixture's search cap of 2. One
 * test lifts that cap and restores it in a finally block, because the fixture is shared.
 */
using System.Net;
using System.Text.Json;
using Xunit;

/// Arrivals, buyers, check-in, sales, customers, creditors and consignors.
public class SaleTests : SiteTest
{
    public SaleTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// Every directory filter, left empty. A test fills one in by replacing, for example,
    /// "company=" with "company=value".
    /// </summary>
    const string NoFilter = "number=&company=&city=&state=&zip=&phone=&firstname=&lastname=&email=";

    [Fact] public void ArrivalsSearchesCountsAndGets()
    {
        // A fragment of the VIN is enough to find unit 1.
        Assert.Equal(new[] { 1 }, Ints(Get("api/arrivals/searchbyvin?salenum=1001&VIN=a12"), "EQUIPMENTID"));
        Assert.Equal(new[] { 1, 2 }, Ints(Get("api/arrivals/searchbyconsignor?salenum=1001&NAME=sam"), "EQUIPMENTID"));
        Assert.Equal(1, Get("api/arrivals/equipmentoutcount?salenum=1001").GetInt32());
        // Names come back in this order, which is not alphabetical.
        Assert.Equal(new[] { "SELLER CO", "OTHER SELLER", "SAM SELLER" }, Strings(Get("api/arrivals/getconsignorsearch?salenum=1001&name=sel"), "Name"));
        Assert.Equal("T9", Get("api/arrivals/get?equipId=5").GetProperty("UNIT_NUMBER").GetString());
    }

    [Fact] public void BuyersSearchCountAndHolds()
    {
        // BOBBY has no unit in the sale
        Assert.Equal(new[] { 77 }, Ints(Get("api/buyer/getsearch?sale=1001&companyId=3&name=bob&queueId=1"), "RGBID"));
        Assert.Equal(2, Get("api/buyer/equipmentonlotcount?salenum=1001").GetInt32());
        Assert.Equal(new[] { 1, 2 }, Ints(Get("api/buyer/getvinlist?salenum=1001&VIN=12"), "EQUIPMENTID"));
        // Each bidder on hold is answered once, with a count of its units.
        var holds = Get("api/buyer/getbuyersonhold?companyId=3&sale=1001");
        Assert.Equal(new[] { 77, 78 }, Ints(holds, "BID_NUMBER"));
        Assert.Equal(new[] { 1, 1 }, Ints(holds, "UNIT_COUNT"));
    }

    [Fact] public void BuyersOnHoldListTakesTheBidList()
    {
        // %20 decodes to a space, so the list reads "77, 78"; the space after the comma is
        // tolerated.
        Assert.Equal(new[] { 1, 2 }, Ints(Get("api/buyer/getbuyersonholdlist?companyId=3&sale=1001&bidNumbers=77,%2078"), "EQUIPMENTID"));
        Assert.Equal(new[] { 2 }, Ints(Get("api/buyer/getbuyersonholdlist?companyId=3&sale=1001&bidNumbers=78"), "EQUIPMENTID"));
        // A list holding only a space answers 404.
        Assert.Equal(HttpStatusCode.NotFound, Status("api/buyer/getbuyersonholdlist?companyId=3&sale=1001&bidNumbers=%20"));
    }

    [Fact] public void CheckInSearchesCountsScratchesAddonsAndGets()
    {
        Assert.Equal(new[] { 1 }, Ints(Get("api/checkin/searchbyvin?salenum=1001&VIN=u1"), "EQUIPMENTID"));
        Assert.Equal(new[] { 5 }, Ints(Get("api/checkin/searchbyconsignor?salenum=1001&NAME=ollie"), "EQUIPMENTID"));
        Assert.Equal(1, Get("api/checkin/equipmentoutcount?salenum=1001").GetInt32());
        Assert.Equal(new[] { 2 }, Ints(Get("api/checkin/listscratches?salenum=1001"), "EQUIPMENTID"));
        Assert.Equal(new[] { 5 }, Ints(Get("api/checkin/listaddons?salenum=1001"), "EQUIPMENTID"));
        Assert.Equal(new[] { "SELLER CO", "OTHER SELLER", "SAM SELLER" }, Strings(Get("api/checkin/getconsignorsearch?salenum=1001&name=s"), "Name"));
        Assert.Equal("U100", Get("api/checkin/get?equipId=1").GetProperty("UNIT_NUMBER").GetString());
    }

    [Fact] public void ListsSalesAndRecentSales()
    {
        // Sale 900 comes last, so the order is not numeric.
        Assert.Equal(new[] { 1001, 1002, 900 }, Ints(Get("api/sales/getall?companyId=3"), "SASAL_"));
        // getlist answers tuples serialized with m_Item1 holding the sale number, and sale 900 is
        // not in it.
        Assert.Equal(new[] { 1001, 1002 }, Ints(Get("api/sales/getlist?companyId=3"), "m_Item1"));
    }

    [Fact] public void SearchesAndGetsCustomersCreditorsConsignors()
    {
        Assert.Equal(new[] { 600, 601 }, Ints(Get("api/customers/getall?companyId=3&" + NoFilter.Replace("company=", "company=acme")), "CUSTOMERID"));
        // Customer 600 with contact 2 resolves to the row whose CUSTOMERID is 601, so number and
        // contact together pick one row.
        Assert.Equal(601, Get("api/customers/get?id=600&contactId=2&companyId=3").GetProperty("CUSTOMERID").GetInt32());
        // Without contactId, customer 610 still answers one row.
        Assert.Equal(602, Get("api/customers/get?id=610&companyId=3").GetProperty("CUSTOMERID").GetInt32());
        Assert.Equal(new[] { 700 }, Ints(Get("api/creditors/getall?companyId=3&" + NoFilter.Replace("email=", "email=FRAN@")), "CREDITORID"));
        Assert.Equal("SECOND BANK", Get("api/creditors/get?id=710&contactId=1&companyId=3").GetProperty("CRNAME").GetString());
        Assert.Equal(new[] { 1 }, Ints(Get("api/consignors/getall?companyId=3&sale=1001&" + NoFilter.Replace("city=", "city=omaha")), "CONSIGNORID"));
        // The same consignor and contact answer different CONSIGNORID rows for sale=0 and
        // sale=1001, so the sale takes part in the lookup.
        Assert.Equal(3, Get("api/consignors/get?id=500&companyId=3&contactId=1&sale=0").GetProperty("CONSIGNORID").GetInt32());
        Assert.Equal(1, Get("api/consignors/get?id=500&companyId=3&contactId=1&sale=1001").GetProperty("CONSIGNORID").GetInt32());
    }

    [Fact] public void SearchLimitCapsAndZeroMeansNoCap()
    {
        // the fixture sets SearchLimit to 2; three active customers and creditors... of which two are answered
        Assert.Equal(new[] { 600, 601 }, Ints(Get("api/customers/getall?companyId=3&" + NoFilter), "CUSTOMERID"));
        // SetSetting rewrites Web.config and waits for the site to restart. The finally block puts
        // the cap back at 2 so later tests see it.
        Site.SetSetting("SearchLimit", "0");
        try
        {
            // With no cap, the third active customer appears.
            Assert.Equal(new[] { 600, 601, 602 }, Ints(Get("api/customers/getall?companyId=3&" + NoFilter), "CUSTOMERID"));
            Assert.Equal(new[] { 700, 701 }, Ints(Get("api/creditors/getall?companyId=3&" + NoFilter), "CREDITORID"));
        }
        finally { Site.SetSetting("SearchLimit", "2"); }
    }

    [Fact] public void PhoneFilterStripsPunctuation()
    {
        // The brackets, dash and dots in these numbers are dropped before matching.
        Assert.Equal(new[] { 600 }, Ints(Get("api/customers/getall?companyId=3&" + NoFilter.Replace("phone=", "phone=(402)555-1234")), "CUSTOMERID"));
        Assert.Equal(new[] { 700 }, Ints(Get("api/creditors/getall?companyId=3&" + NoFilter.Replace("phone=", "phone=402.555.0001")), "CREDITORID"));
        // The consignors come back as 3 then 1, not sorted by id.
        Assert.Equal(new[] { 3, 1 }, Ints(Get("api/consignors/getall?companyId=3&sale=&" + NoFilter.Replace("phone=", "phone=402-555-9999")), "CONSIGNORID"));
        // spaces are not stripped: the search fails
        Assert.Equal(JsonValueKind.Null, Get("api/customers/getall?companyId=3&" + NoFilter.Replace("phone=", "phone=402%20555%201234")).ValueKind);
    }

    [Fact] public void ConsignorsKeepThreeYearsAndBlankOrEFlags()
    {
        // 2 sold in a sale four years ago, 4 is flagged D
        Assert.Equal(new[] { 3, 1 }, Ints(Get("api/consignors/getall?companyId=3&sale=&" + NoFilter), "CONSIGNORID"));
    }

    [Fact] public void UnknownItemsAreNotFound()
    {
        // An unknown id answers 404 with or without a contact; creditor 710 exists, but not with
        // contact 2.
        Assert.Equal(HttpStatusCode.NotFound, Status("api/customers/get?id=999&contactId=1&companyId=3"));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/customers/get?id=999&companyId=3"));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/creditors/get?id=710&contactId=2&companyId=3"));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/statuses/get/99?companyId=3"));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/queues/getqueue/99"));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/equipmentqueues/get?companyId=3&id=99"));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/users/get/99?companyId=3"));
    }
}
