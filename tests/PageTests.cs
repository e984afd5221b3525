/*
 * Checks the HTML pages, the JSON item fragments and the PDF queue report served for equipment
 * units, against the seeded database. The info page is fetched without credentials and must carry
 * the unit's title, spec rows, parties and rebuilt description. The item fragments must carry the
 * edit link, the details rows and any stored text escaped as HTML. The queue report is requested
 * for two queues and must come back as a PDF.
 */
using System.Net;
using Xunit;

/// The item pages and the queue report.
public class PageTests : SiteTest
{
    public PageTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// The description the site builds for unit 1 from year, make, model and spec values; shared so
    /// the page check and the description endpoint expect the same text.
    /// </summary>
    const string Description = "2015 FRHT CASCADIA, DETROIT DD15, 13 SPEED";

    [Fact] public void CrmInfoPageAndDescription()
    {
        var response = Send(HttpMethod.Get, "api/crm/info?equipmentId=1", user: null);
        Assert.Equal("text/html", response.Content.Headers.ContentType.MediaType);
        var html = response.Content.ReadAsStringAsync().Result;
        Assert.Contains("<title>2015 FRHT CASCADIA</title>", html);
        Assert.Contains("<a href=\"/app/index.html?equipmentId=1\">", html);
        Assert.Contains(">ENGINE</td><td>DETROIT DD15</td>", html);
        Assert.Contains(">TRANSMISSION</td><td>13 SPEED</td>", html);
        Assert.Contains("ACME TRUCKING", html);
        Assert.Contains("SELLER CO", html);
        Assert.Contains("BOB JONES", html);
        Assert.Contains("<p>" + Description + "</p>", html);
        // No brace may survive anywhere in the rendered page.
        Assert.DoesNotContain("{", html);
        // The JSON endpoint answers the same description that the page shows in its paragraph.
        Assert.Equal(Description, Json(HttpMethod.Get, "api/crm/getdescription?CompanyId=3&EquipmentId=1").GetString());
    }

    [Fact] public void EquipmentItemPages()
    {
        var info = Get("api/equipment/getresultitem2?companyId=3&equipmentId=1");
        Assert.Equal("2015 FRHT CASCADIA", info.GetProperty("Title").GetString());
        var html = info.GetProperty("Html").GetString();
        Assert.Contains("javascript:EditItem(1, 10, 'Class Description', 1, 1001, 500, 1, 700, 1, 600, 1, true)", html);
        Assert.Contains("<td>13 SPEED</td>", html);
        Assert.Contains("<p>" + Description + "</p>", html);
        Assert.Contains("BOB JONES", html);
        var details = Get("api/equipment/getresultitem3?companyId=3&equipmentId=2").GetProperty("Html").GetString();
        Assert.Contains("<td>1001, 12/16/2026, OMAHA, NE</td>", details);
        Assert.Contains("<td>50000 - 60000</td>", details);
        Assert.Contains("Buyer not found", details);
        // stored text is shown as text, not markup
        Site.Db("EvreVia", "INSERT INTO EQPTRAN (EQUIPMENTID, CLASSID, TRMAKE, TRYEAR, TRMODL, TRSERL, TRSAL_) VALUES (90, 10, 'MACK', 2014, '<b>GRANITE</b>', 'X90', 0);" +
            "INSERT INTO EQUIPMENT_SPEC (EQUIPMENTID, OTHER, ORDERBY, EQUIPMENTFIELDID) VALUES (90, '<script>x</script>', 1, 1001)");
        // Unit 90, inserted just above, has markup in its model and in a spec's free text; both
        // must reach the page escaped, so no tag from the database becomes live markup.
        var marked = Get("api/equipment/getresultitem2?companyId=3&equipmentId=90").GetProperty("Html").GetString();
        Assert.Contains("<h1>2014 MACK &lt;b&gt;GRANITE&lt;/b&gt;</h1>", marked);
        Assert.Contains("<td>&lt;script&gt;x&lt;/script&gt;</td>", marked);
        Assert.DoesNotContain("<script>", marked);
    }

    [Fact] public void QueueReportIsAPdf()
    {
        // queue 1 has no default sort field
        foreach (var queue in new[] { 2, 1 })
        {
            // Sent without credentials, with sort and filter left empty.
            var response = Send(HttpMethod.Get, $"Reports/QueueReport?CompanyId=3&queueId={queue}&sort=&filter=&userId=1&sale=1001", user: null);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            // A PDF file begins with the ASCII bytes "%PDF", so decoding only the first four bytes
            // checks the format without parsing the document.
            Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(response.Content.ReadAsByteArrayAsync().Result, 0, 4));
        }
    }
}
