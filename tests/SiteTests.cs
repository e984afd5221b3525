/*
 * Checks the site over HTTP through a shared fixture: the home page must show its heading, a
 * throwing endpoint must answer 500, and the values endpoints must return fixed data or 204.
 */
using System.Net;
using Xunit;

public class SiteTests : SiteTest
{
    public SiteTests(SiteFixture site) : base(site) { }

    [Fact] public void HomePageRenders()
    {
        var html = Site.Client.GetStringAsync("").Result;
        Assert.Contains("<h1>EvviLin</h1>", html);
    }

    [Fact] public void ThrowExceptionAnswers500()
    {
        Assert.Equal(HttpStatusCode.InternalServerError, Send(HttpMethod.Get, "api/tests/throwexception", user: null).StatusCode);
    }

    [Fact] public void ValuesCalls()
    {
        // Assert.Equal compares the sequences item by item, so the values must come back in this
        // order.
        Assert.Equal(new[] { "value1", "value2" }, Get("api/values/get").EnumerateArray().Select(v => v.GetString()));
        Assert.Equal("value", Get("api/values/get/5").GetString());
        // Only the status code of each write call is checked.
        Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Post, "api/values/post?value=a").StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Put, "api/values/put/5?value=a").StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Delete, "api/values/delete/5").StatusCode);
    }
}
