/*
 * Tests the account, business and user endpoints over HTTP. Each test sends requests with Basic
 * credentials written as "name:password" (null sends none; leaving the argument out uses the
 * default user, USERID 1) and checks either the JSON returned or only the status code.
 * SetsDefaultBusinessAndSale also reads the stored defaults back with SQL through Site.Db, from
 * the Central and EvreVia databases, to show what a request did or did not change.
 */
using System.Net;
using Xunit;

/// Sign-in, default business and sale, businesses, Basic authentication, users.
public class AccountTests : SiteTest
{
    public AccountTests(SiteFixture site) : base(site) { }

    [Fact] public void GetSignsInWithDirectoryCredentials()
    {
        // The upper-case username still signs in as user 2, so this sign-in does not depend on
        // case. A wrong password gives 403, while a name that the directory accepts but that has
        // no Central user gives 404.
        Assert.Equal(2, Get("api/account/get?username=ASMITH&password=dirpass").GetProperty("USERID").GetInt32());
        Assert.Equal(HttpStatusCode.Forbidden, Status("api/account/get?username=asmith&password=wrong"));
        // a directory account that has no Central user
        Assert.Equal(HttpStatusCode.NotFound, Status("api/account/get?username=ghost&password=ghostpass"));
    }

    /// <summary>
    /// Each of the two users signs in only with its own kind of password. Swapping them (user 1
    /// with the directory password, user 2 with the other one) gives 403, and an unknown name gives
    /// 404.
    /// </summary>
    [Fact] public void CheckoutUserSignsInWithKeywordElseDirectory()
    {
        Assert.Equal(1, Get("api/account/getcheckoutuser?username=jdoe&password=secret").GetProperty("USERID").GetInt32());
        Assert.Equal(2, Get("api/account/getcheckoutuser?username=asmith&password=dirpass").GetProperty("USERID").GetInt32());
        Assert.Equal(HttpStatusCode.Forbidden, Status("api/account/getcheckoutuser?username=jdoe&password=dirpass"));
        Assert.Equal(HttpStatusCode.Forbidden, Status("api/account/getcheckoutuser?username=asmith&password=secret"));
        Assert.Equal(HttpStatusCode.NotFound, Status("api/account/getcheckoutuser?username=nobody&password=x"));
    }

    [Fact] public void SetsDefaultBusinessAndSale()
    {
        // These writes use user 2's own credentials. The business is stored in Central and the
        // sale in EvreVia, so each is checked in its own database.
        Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Post, "api/account/setdefaultbusiness", JsonBody(new { UserId = 2, BusinessId = 4 }), "asmith:dirpass").StatusCode);
        Assert.Equal("4", Site.Db("Central", "SELECT DEFAULTBUSINESS FROM USER WHERE USERID = 2"));
        Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Post, "api/account/setdefaultsale", JsonBody(new { UserId = 2, SaleNumber = 1002 }), "asmith:dirpass").StatusCode);
        Assert.Equal("1002", Site.Db("EvreVia", "SELECT DEFAULTSALE FROM USER WHERE USERID = 2"));
        // only the signed-in user's own defaults
        Assert.Equal(HttpStatusCode.Unauthorized, Send(HttpMethod.Post, "api/account/setdefaultsale", JsonBody(new { UserId = 2, SaleNumber = 1001 }), null).StatusCode);
        // With no user argument the default user (USERID 1, see BasicAuthenticationSignsInTheUser)
        // tries to change user 2's business and gets 403. Sending no credentials at all, as in the
        // call above, gives 401 instead.
        Assert.Equal(HttpStatusCode.Forbidden, Send(HttpMethod.Post, "api/account/setdefaultbusiness", JsonBody(new { UserId = 2, BusinessId = 3 })).StatusCode);
        // The stored values are still 4 and 1002, so neither rejected request wrote anything.
        Assert.Equal("4|1002", Site.Db("Central", "SELECT DEFAULTBUSINESS FROM USER WHERE USERID = 2") + "|" + Site.Db("EvreVia", "SELECT DEFAULTSALE FROM USER WHERE USERID = 2"));
    }

    [Fact] public void ListsAndGetsBusinesses()
    {
        // Businesses come back in this order for user 1, and an id with no business gives 404.
        Assert.Equal(new[] { "Main Auction", "North Auction" }, Strings(Get("api/businesses/getall?userId=1"), "DESCRIPTION"));
        Assert.Equal("North Auction", Get("api/businesses/get/4").GetProperty("DESCRIPTION").GetString());
        Assert.Equal(HttpStatusCode.NotFound, Status("api/businesses/get/99"));
    }

    [Fact] public void BasicAuthenticationSignsInTheUser()
    {
        Assert.Equal(1, Get("api/users/getuser").GetProperty("USERID").GetInt32());
        var response = Send(HttpMethod.Get, "api/users/getbuser", user: "asmith:dirpass");
        // The body is checked as raw text, so the test relies on JSON written without spaces
        // around the colon.
        Assert.Contains("\"USERNAME\":\"asmith\"", response.Content.ReadAsStringAsync().Result);
        // At this layer a wrong password, for either kind of account, and an unknown name all give
        // 401. The sign-in action gives 403 or 404 for the same cases.
        Assert.Equal(HttpStatusCode.Unauthorized, Status("api/users/getuser", "jdoe:wrong"));
        Assert.Equal(HttpStatusCode.Unauthorized, Status("api/users/getuser", "asmith:wrong"));
        Assert.Equal(HttpStatusCode.Unauthorized, Status("api/users/getuser", "nobody:secret"));
        var anonymous = Send(HttpMethod.Get, "api/users/getuser", user: null);
        Assert.Equal(HttpStatusCode.Unauthorized, anonymous.StatusCode);
        Assert.Equal("Basic", anonymous.Headers.WwwAuthenticate.Single().Scheme);
        // [AllowAnonymous] actions pass without credentials
        Assert.Equal(HttpStatusCode.OK, Status("api/equipment/getedititeminfo?CompanyId=3&EquipmentId=1", null));
    }

    [Fact] public void ListsAndGetsUsers()
    {
        Assert.Equal(new[] { 1, 2 }, Ints(Get("api/users/getall?companyId=3"), "USERID"));
        // ROLE comes back as a nested object rather than an id.
        Assert.Equal("Sales", Get("api/users/get/2?companyId=3").GetProperty("ROLE").GetProperty("DESCRIPTION").GetString());
    }

    [Fact] public void PermissionIsAdminEditOrReadonly()
    {
        // Get parses the body as JSON, so the permission is a JSON string. The Read helper below
        // returns the same value without its quotes.
        Assert.Equal("admin", Get("api/users/getpermission?CompanyId=3&EquipmentId=1&UserId=1").GetString());
        // a sales user edits the units assigned to it while the sale is open...
        Assert.Equal("edit", Read("api/users/getpermission?CompanyId=3&EquipmentId=1&UserId=2", "asmith:dirpass"));
        // ...but only reads after its cut-off, and in a queue its role only reads
        Assert.Equal("readonly", Read("api/users/getpermission?CompanyId=3&EquipmentId=4&UserId=2", "asmith:dirpass"));
        Assert.Equal("readonly", Read("api/users/getpermission?CompanyId=3&EquipmentId=7&UserId=2", "asmith:dirpass"));
        // ...and only reads an open unit neither assigned to it nor entered by it
        Assert.Equal("readonly", Read("api/users/getpermission?CompanyId=3&EquipmentId=2&UserId=2", "asmith:dirpass"));
    }

    /// <summary>
    /// Sends a GET as the given user and returns the body with the surrounding double quotes
    /// trimmed, so a JSON string such as "edit" compares as plain text.
    /// </summary>
    string Read(string url, string user) => Send(HttpMethod.Get, url, user: user).Content.ReadAsStringAsync().Result.Trim('"');
}
