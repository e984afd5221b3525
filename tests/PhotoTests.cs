/*
 * Exercises photo upload, listing, serving and relocation through the files and equipment
 * endpoints. Each upload posts the same sample JPEG as base64 inside JSON. The tests then compare
 * the answered URLs, the bytes stored under the fixture's upload folder, the UPLOAD row, and what
 * the get and getthumb actions serve. They also cover placeholders for unknown ids, redirects for
 * stored https paths, files moved when a unit's sale or id changes, and a multipart upload.
 */
using System.Net;
using Xunit;

/// Photos uploaded, listed and answered.
public class PhotoTests : SiteTest
{
    public PhotoTests(SiteFixture site) : base(site) { }

    /// <summary>
    /// Read once from the Data folder beside the test binaries; every upload sends these bytes, so
    /// stored and served files can be compared byte for byte.
    /// </summary>
    static readonly byte[] Photo = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", "photo.jpg"));

    /// <summary>
    /// Posts under company 3 with class 10 and answers the parsed body; Json has already asserted
    /// an OK status.
    /// </summary>
    System.Text.Json.JsonElement Upload(int equipmentId) => Json(HttpMethod.Post, "api/files/upload?CompanyId=3", JsonBody(new { EquipmentId = equipmentId, ClassId = 10, File = Convert.ToBase64String(Photo) }));

    [Fact] public void UploadsAPhotoWithItsThumbnail()
    {
        var answer = Upload(4);
        var id = answer.GetProperty("UPLOADID").GetInt32();
        Assert.EndsWith("/UploadFiles/1002/5003_001.jpg", answer.GetProperty("FileUrl").GetString());
        // FileUrl and ThumbUrl are answered equal, and fetching FileUrl returns the uploaded bytes
        // unchanged.
        Assert.Equal(answer.GetProperty("FileUrl").GetString(), answer.GetProperty("ThumbUrl").GetString());
        Assert.Equal(Photo, Site.Client.GetByteArrayAsync(answer.GetProperty("FileUrl").GetString()).Result);
        // kept under its sale, named by its sequence number, with a thumbnail at most 600 wide
        var file = Path.Combine(Site.UploadFolder, "1002", "5003_001.jpg");
        Assert.Equal(Photo, File.ReadAllBytes(file));
        // The thumbnail sits beside the file, with _tn inserted before the extension. Only its
        // first byte is checked: every JPEG starts with 0xFF.
        using (var thumb = File.OpenRead(file.Replace(".jpg", "_tn.jpg")))
            Assert.Equal(0xFF, thumb.ReadByte());
        // The sqlite3 shell joins columns with "|", so the row reads as equipment id, absolute
        // stored path and ORDERBY 1 for a unit's first photo.
        Assert.Equal($"4|{file}|1", Site.Db("EvreVia", $"SELECT EQUIPMENTID, FILEPATH, ORDERBY FROM UPLOAD WHERE UPLOADID = {id}"));
    }

    [Fact] public void ListsAndAnswersPhotos()
    {
        var first = Upload(2).GetProperty("UPLOADID").GetInt32();
        var second = Upload(2).GetProperty("UPLOADID").GetInt32();
        // The photos were uploaded with class 10, yet a listing asked for class 11 answers both,
        // in upload order.
        var photos = Get("api/files/getall?companyId=3&classId=11&equipmentId=2");
        Assert.Equal(new[] { first, second }, Ints(photos, "UPLOADID"));
        Assert.EndsWith("/api/files/get/" + second, photos[1].GetProperty("PublicUrl").GetString());
        // a second upload takes the next file index and ORDERBY
        Assert.Equal(new[] { "5002_001.jpg", "5002_002.jpg" }, Strings(photos, "FileName"));
        // The stored path is absolute and sits under sale folder 1001, where unit 4's photo went
        // to 1002.
        Assert.Equal($"{Site.UploadFolder}/1001/5002_002.jpg|2", Site.Db("EvreVia", $"SELECT FILEPATH || '|' || ORDERBY FROM UPLOAD WHERE UPLOADID = {second}"));
        // Read from disk so the getthumb answer can be compared with what was written at upload.
        var thumb = File.ReadAllBytes(Path.Combine(Site.UploadFolder, "1001", "5002_002_tn.jpg"));
        foreach (var (action, image) in new[] { ("get", Photo), ("getthumb", thumb) })
        {
            // Sent without credentials; both image actions answer image/jpeg.
            var response = Send(HttpMethod.Get, $"api/files/{action}/{second}", user: null);
            Assert.Equal("image/jpeg", response.Content.Headers.ContentType.MediaType);
            Assert.Equal(image, response.Content.ReadAsByteArrayAsync().Result);
        }
    }

    [Fact] public void UnknownPhotosAnswerThePlaceholders()
    {
        // Id 999 has no UPLOAD row. Each action answers its placeholder image, compared here with
        // the copies in the served site's images folder.
        Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Site, "images", "notfound.jpg")), Site.Client.GetByteArrayAsync("api/files/get/999").Result);
        Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Site, "images", "thumbnotfound.jpg")), Site.Client.GetByteArrayAsync("api/files/getthumb/999").Result);
    }

    [Fact] public void AnHttpsPathIsRedirectedTo()
    {
        // Inserts a row directly with positional values, its path an https URL rather than a local
        // file.
        Site.Db("EvreVia", "INSERT INTO UPLOAD VALUES (900, 3, 'https://photos.example/900.jpg', 1)");
        foreach (var action in new[] { "get", "getthumb" })
        {
            var response = Send(HttpMethod.Get, $"api/files/{action}/900", user: null);
            // The fixture's client does not follow redirects, so the 301 and its Location header
            // stay visible.
            Assert.Equal(HttpStatusCode.MovedPermanently, response.StatusCode);
            Assert.Equal("https://photos.example/900.jpg", response.Headers.Location.ToString());
        }
    }

    [Fact] public void UpdateMovesPhotosWhenTheSaleChanges()
    {
        var id = Upload(25).GetProperty("UPLOADID").GetInt32();
        var old = Site.Db("EvreVia", $"SELECT FILEPATH FROM UPLOAD WHERE UPLOADID = {id}");
        // Unit 25 starts in sale 1001, so its photo is stored in folder 1001.
        Assert.Equal(Path.Combine(Site.UploadFolder, "1001", "6025_001.jpg"), old);
        // Only the sale changes, to 1002. The customer and creditor records are sent empty.
        var body = new { DB2Equipment = new { _EquipmentID = 25, _EquipSale = 1002, _EquipStatus = "" }, Db2CustomerRecord = new { }, Db2CreditorRecord = new { } };
        Json(HttpMethod.Put, "api/equipment/Update?CompanyId=3&EquipmentId=25", JsonBody(body));
        var moved = Site.Db("EvreVia", $"SELECT FILEPATH FROM UPLOAD WHERE UPLOADID = {id}");
        Assert.Equal(Path.Combine(Site.UploadFolder, "1002", "6025_001.jpg"), moved);
        // The thumbnail moved with the file and the old file is gone, while serving by id still
        // returns the original bytes from the new path.
        Assert.True(File.Exists(moved.Replace(".jpg", "_tn.jpg")));
        Assert.False(File.Exists(old));
        Assert.Equal(Photo, Site.Client.GetByteArrayAsync("api/files/get/" + id).Result);
        // a unit saved under a new id and sequence takes its photos along
        id = Upload(24).GetProperty("UPLOADID").GetInt32();
        // An _EquipmentID of 0 saves unit 24 as a new unit. The photo row must then carry the
        // answered newId and a file named by the new unit's TRSEQ_ read back from EQPTRAN.
        body = new { DB2Equipment = new { _EquipmentID = 0, _EquipSale = 1002, _EquipStatus = "" }, Db2CustomerRecord = new { }, Db2CreditorRecord = new { } };
        var newId = Json(HttpMethod.Put, "api/equipment/Update?CompanyId=3&EquipmentId=24", JsonBody(body)).GetProperty("newId").GetInt32();
        var seq = Site.Db("EvreVia", $"SELECT TRSEQ_ FROM EQPTRAN WHERE EQUIPMENTID = {newId}");
        Assert.Equal($"{newId}|{Path.Combine(Site.UploadFolder, "1002", seq + "_001.jpg")}", Site.Db("EvreVia", $"SELECT EQUIPMENTID || '|' || FILEPATH FROM UPLOAD WHERE UPLOADID = {id}"));
    }

    [Fact] public void TakesAMultipartUpload()
    {
        // The form field is named file, with file name photo.jpg; the endpoint answers plain text.
        var form = new MultipartFormDataContent { { new ByteArrayContent(Photo), "file", "photo.jpg" } };
        var response = Send(HttpMethod.Post, "api/files/test?classId=10&equipmentId=1", form);
        Assert.Equal("File uploaded.", response.Content.ReadAsStringAsync().Result);
    }
}
