/*
 * Builds a throwaway copy of the site and serves it to every test class in the "site" collection.
 * The constructor copies src into a new temporary folder and recreates both SQLite databases from
 * the site's schema plus the tests' seed SQL. It then writes the accounts file and two settings,
 * starts start.sh on two free ports, and polls a URL until the site answers or 120 seconds pass.
 * Tests reach the site through SiteTest's helpers and the data through Db. Dispose stops the
 * process tree and deletes the copy, and it also runs when startup throws.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using Xunit;

/// Serves a copy of the built site (src/) with fresh databases made from its schema files and the
/// tests' seed data (Data/), through the project's own start.sh, on free 127.0.0.1 ports.
public sealed class SiteFixture : IDisposable
{
    /// <summary>
    /// Four levels above the test binaries' folder, where src and start.sh are looked up.
    /// </summary>
    static readonly string Repo = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    /// <summary>
    /// A new GUID-named temporary folder for each fixture, so separate runs do not share files or
    /// databases.
    /// </summary>
    public readonly string Site = Path.Combine(Path.GetTempPath(), "evvilin-test-" + Guid.NewGuid().ToString("N"));
    public string UploadFolder => Path.Combine(Site, "uploadfiles");
    readonly Process proc;
    public HttpClient Client { get; }

    public SiteFixture()
    {
        try
        {
            // Copying "src/." puts the folder's contents directly into Site rather than nesting a
            // src folder inside it.
            Run("cp", "-r", Path.Combine(Repo, "src") + "/.", Site);
            File.Delete(Path.Combine(Site, "UploadFiles"));   // start.sh links it to this copy's UploadFolder
            foreach (var db in new[] { "EvreVia", "Central" })
            {
                var file = Path.Combine(Site, "App_Data", db + ".db");
                File.Delete(file);
                // The schema comes first and the seed data second, in one script, so sqlite3
                // builds the new file in a single call.
                Sqlite(file, File.ReadAllText(Path.Combine(Site, "App_Data", db + ".sql")) +
                             File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", db + ".sql")));
            }
            File.WriteAllText(Path.Combine(Site, "App_Data", "accounts.txt"), "asmith:dirpass\nghost:ghostpass\n");
            // Cap of 2 that SaleTests expects; SetSetting changes it later, after the site is
            // running.
            WriteSetting("SearchLimit", "2");
            WriteSetting("UploadFolder", UploadFolder);
            int port = FreePort(), fcgi = FreePort();
            var psi = new ProcessStartInfo(Path.Combine(Repo, "start.sh")) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            // start.sh receives the site copy and both ports through its environment.
            psi.Environment["SITE"] = Site; psi.Environment["NO_BUILD"] = "1";
            psi.Environment["PORT"] = port.ToString(); psi.Environment["FCGI_PORT"] = fcgi.ToString();
            proc = Process.Start(psi);
            // Empty handlers drain both redirected streams, so the server's output cannot fill a
            // pipe and stall it.
            proc.OutputDataReceived += (_, __) => { }; proc.ErrorDataReceived += (_, __) => { };
            proc.BeginOutputReadLine(); proc.BeginErrorReadLine();
            // Redirects are not followed, so tests can see 301 answers; the long timeout gives
            // slow reports room.
            Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromMinutes(3) };
            var deadline = DateTime.UtcNow.AddSeconds(120);
            string last = null;
            while (true)
            {
                try
                {
                    // Any success status counts as up. Otherwise the status or the exception
                    // message is kept in last for the failure message.
                    var r = Client.GetAsync("api/values/get").Result;
                    if (r.IsSuccessStatusCode) break;
                    last = "HTTP " + (int)r.StatusCode;
                }
                catch (Exception e) { last = e.GetBaseException().Message; }
                // Gives up as soon as the process has exited, and otherwise once the deadline
                // passes.
                if (proc.HasExited || DateTime.UtcNow >= deadline) throw new Exception("the site did not come up: " + last);
                Thread.Sleep(500);
            }
        }
        catch
        {
            Dispose();   // xunit does not call Dispose when the constructor throws
            throw;
        }
    }

    static int FreePort()
    {
        // Binding port 0 lets the OS pick a free loopback port, which is read back before the
        // listener stops.
        var l = new TcpListener(IPAddress.Loopback, 0); l.Start();
        var port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
        return port;
    }

    static string Run(string file, params string[] args)
    {
        // Standard input is redirected and closed at once, so a tool that reads it sees end of
        // input instead of waiting.
        var psi = new ProcessStartInfo(file) { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true };
        foreach (var a in args) psi.ArgumentList.Add(a);
        using var p = Process.Start(psi);
        p.StandardInput.Close();
        // Returns stdout, and throws with the stderr text if the exit code is nonzero.
        var output = p.StandardOutput.ReadToEnd();
        var error = p.StandardError.ReadToEnd();
        p.WaitForExit();
        if (p.ExitCode != 0) throw new Exception(file + " failed: " + error);
        return output;
    }

    /// Runs SQL on a database file with the sqlite3 shell and answers its output.
    public static string Sqlite(string file, string sql) => Run("sqlite3", file, sql).Trim();

    /// <summary>
    /// Maps a database name to App_Data/name.db in the served copy. Output rows are separated by
    /// newlines and columns by "|".
    /// </summary>
    public string Db(string name, string sql) => Sqlite(Path.Combine(Site, "App_Data", name + ".db"), sql);

    /// Changes an appSetting of the served site's Web.config and waits for the site to restart.
    public void SetSetting(string key, string value)
    {
        WriteSetting(key, value);
        // A fixed pause lets the restart begin before polling starts. Polling returns at the first
        // success or stops after 60 seconds.
        Thread.Sleep(3000);
        for (var deadline = DateTime.UtcNow.AddSeconds(60); DateTime.UtcNow < deadline; Thread.Sleep(500))
            try { if (Client.GetAsync("api/values/get").Result.IsSuccessStatusCode) return; } catch { }
    }

    void WriteSetting(string key, string value)
    {
        var file = Path.Combine(Site, "Web.config");
        var config = System.Xml.Linq.XDocument.Load(file);
        // Single throws unless exactly one add element carries the key, so an unknown key fails
        // instead of adding a setting.
        config.Descendants("add").Single(e => (string)e.Attribute("key") == key).SetAttributeValue("value", value);
        config.Save(file);
    }

    public void Dispose()
    {
        Client?.Dispose();
        // Kills the whole process tree so anything start.sh launched stops too. Errors are
        // swallowed so the folder is still deleted.
        try { if (proc != null && !proc.HasExited) { proc.Kill(entireProcessTree: true); proc.WaitForExit(10000); } } catch { }
        proc?.Dispose();
        // Removing the copy also removes its databases and uploaded files.
        try { Directory.Delete(Site, true); } catch { }
    }
}

/// <summary>
/// One SiteFixture instance serves every class in this collection, and xUnit does not run those
/// classes in parallel, so the database state carries from test to test.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<SiteFixture> { }

/// Calls the site as its clients do: signed in with Basic credentials unless told otherwise.
[Collection("site")]
public abstract class SiteTest
{
    protected readonly SiteFixture Site;
    protected SiteTest(SiteFixture site) { Site = site; }

    /// <summary>
    /// Signs in with Basic credentials unless user is null, in which case no Authorization header
    /// is sent; blocks on the response.
    /// </summary>
    protected HttpResponseMessage Send(HttpMethod method, string url, HttpContent content = null, string user = "jdoe:secret")
    {
        var request = new HttpRequestMessage(method, url) { Content = content };
        if (user != null) request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(user)));
        return Site.Client.SendAsync(request).Result;
    }

    protected static StringContent JsonBody(object body) => new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");

    /// <summary>
    /// Asserts the expected status before parsing, with the status code and body as the failure
    /// message.
    /// </summary>
    protected JsonElement Json(HttpMethod method, string url, HttpContent content = null, HttpStatusCode status = HttpStatusCode.OK)
    {
        var response = Send(method, url, content);
        var text = response.Content.ReadAsStringAsync().Result;
        Assert.True(status == response.StatusCode, (int)response.StatusCode + ": " + text);
        return JsonDocument.Parse(text).RootElement;
    }

    protected JsonElement Get(string url) => Json(HttpMethod.Get, url);

    /// <summary>
    /// Reads each number as a decimal and casts it, so a value written with a fraction still yields
    /// an int.
    /// </summary>
    protected static int[] Ints(JsonElement rows, string name) => rows.EnumerateArray().Select(r => (int)r.GetProperty(name).GetDecimal()).ToArray();

    protected static string[] Strings(JsonElement rows, string name) => rows.EnumerateArray().Select(r => r.GetProperty(name).GetString()).ToArray();

    /// <summary>
    /// Answers only the status of an unsigned GET when user is null, or of a GET with the default
    /// sign-in otherwise.
    /// </summary>
    protected HttpStatusCode Status(string url, string user = "jdoe:secret") => Send(HttpMethod.Get, url, user: user).StatusCode;
}
