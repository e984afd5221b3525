using System.Net;
using System.Text;
using System.Text.Json;
using Xunit;

/// Change cards and the info report through the report renderer stand-in.
public class ReportTests : SiteTest
{
    public ReportTests(SiteFixture site) : base(site) { }

    /// The cards of a change-card report: the rows the renderer answers, one JSON value each.
    (int Unit, string Label, string Value)[] Cards(string query, HttpStatusCode status = HttpStatusCode.OK)
    {
        var response = Send(HttpMethod.Get, "api/changecard/changecardreport?companyId=3&" + query, user: null);
        Assert.Equal(status, response.StatusCode);
        var reader = new Utf8JsonReader(response.Content.ReadAsByteArrayAsync().Result, new JsonReaderOptions { AllowMultipleValues = true });
        var cards = new List<(int, string, string)>();
        while (reader.Read())
        {
            var row = JsonDocument.ParseValue(ref reader);
            var change = row.RootElement.GetProperty("Change");
            cards.Add((change.GetProperty("EQUIPMENTID").GetInt32(), change.GetProperty("FIELDNAME").GetString(), change.GetProperty("FINALSPECVALUE").GetString()));
        }
        return cards.ToArray();
    }

    [Fact] public void ChangeCardReportAnswersTheCardsAndMarksThemPrinted()
    {
        Assert.Equal(new[] { (4, "", "APU") }, Cards("saleNumber=1002"));
        Assert.Equal("Y", Site.Db("EvreVia", "SELECT PRINTED FROM SPECCHANGE WHERE SPECCHANGEID = 17"));
        Assert.Empty(Cards("saleNumber=1002"));
        Assert.Equal(new[] { (4, "", "APU") }, Cards("saleNumber=1002&reprint=on"));
        var none = Send(HttpMethod.Get, "api/changecard/changecardreport?companyId=3&saleNumber=999", user: null);
        Assert.Equal(HttpStatusCode.NotFound, none.StatusCode);
        Assert.Equal("No Changes Found", none.Content.ReadAsStringAsync().Result);
        Assert.Equal(HttpStatusCode.OK, Status("api/changecard/changecardreportcheck?companyId=3&saleNumber=1002", null));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/changecard/changecardreportcheck?companyId=3&saleNumber=999", null));
    }

    [Fact] public void CardRules()
    {
        var cards = Cards("saleNumber=1001&reprint=on");
        var unit1 = cards.Where(c => c.Unit == 1).ToArray();
        Assert.Contains((1, "BUNK", "72"), unit1);                        // the configured label
        Assert.Contains((1, "CAB CORRECTION", "SLEEPER"), unit1);         // a listed field's fall-back label
        Assert.Contains((1, "ADDITIONAL INFO:", "ONE OWNER"), unit1);     // a named field, not flagged
        Assert.Contains((1, "", "APU"), unit1);                           // yes: the field name
        Assert.Contains((1, "", "NO - AIR RIDE"), unit1);                 // no: NO - and the field name
        Assert.Contains((1, "", "NOT NEW"), unit1);
        Assert.Contains((1, "", "NO - ALUMINUM"), unit1);                 // cleared: NO - and the old value
        // engine, engine description and H.P. fold into one card per unit
        Assert.Contains((1, "ENGINE CORRECTION", "DETROIT DD15\nNO - TURBO\n500 H.P."), unit1);
        Assert.Contains((2, "ENGINE CORRECTION", "PACCAR MX13"), cards);
        Assert.Contains((2, "", "NON-RUNNER"), cards);
        // unflagged PAINT and unchanged MIRRORS make no card; unit 7 is not blank-status
        Assert.Equal(8, unit1.Length);
        Assert.DoesNotContain(cards, c => c.Unit == 7);
        // a lot range of one type
        Assert.Equal(new[] { 2 }, Cards("saleNumber=1001&typeStart=1&lotStart=6&lotEnd=6&reprint=on").Select(c => c.Unit).Distinct());
    }

    [Fact] public void InfoReportAnswersTheUnitsInfo()
    {
        var response = Send(HttpMethod.Get, "api/equipment/inforeport?CompanyId=3&EquipmentId=2", user: null);
        Assert.Equal("text/plain", response.Content.Headers.ContentType.MediaType);
        var text = response.Content.ReadAsStringAsync().Result;
        Assert.Contains("\"TRSERL\": \"1XKYD49X0JJ112233\"", text);
        Assert.DoesNotContain("1FUJA6CK5FLGA1234", text);
    }
}
