/*
 * Handles equipment photo uploads and image delivery. Upload takes a Base64 image and writes it as
 * a JPEG under a folder per sale number, using a sequenced file name. It also saves a thumbnail
 * beside the image and records the path in an UPLOAD row. Get and GetThumb later look up that row
 * by id and stream the full image or its thumbnail. When the stored path is an https URL, they
 * redirect to it instead. GetAll delegates listing to UploadFile, and Test reads a multipart
 * upload into the UploadFiles folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Web;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Http;
using System.Web.UI;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class FilesController : BaseController
    {
        /// <summary>
        /// Created with the controller and used by Upload and GetThumb; Get assigns a fresh
        /// instance before its lookup.
        /// </summary>
        EvreVia db = new EvreVia();

        [HttpGet]
        public IEnumerable<UploadFile> GetAll(int companyId, int classId, int equipmentId)
        {
            return UploadFile.UploadFiles(companyId, classId, equipmentId, false);
        }

        public Task<HttpResponseMessage> Test([FromUri] int classId ,[FromUri] int equipmentId)
        {
            HttpRequestMessage req = Request;
            string rootPath = HttpContext.Current.Server.MapPath("~/UploadFiles");
            // The provider writes each uploaded part to a file under rootPath with a generated
            // name, which is why the name is read back from LocalFileName below.
            var provider = new MultipartFormDataStreamProvider(rootPath);
            var task = req.Content.ReadAsMultipartAsync(provider).
                ContinueWith<HttpResponseMessage>(o =>
                {
                    // Only the first file part is read; First throws if the request carried no
                    // file part.
                    string fileName = Path.GetFileName(provider.FileData.First().LocalFileName);
                    UploadFile file = new UploadFile();
                    file.ClassId = classId;
                    file.EquipmentId = equipmentId;
                    file.File = Convert.ToBase64String(File.ReadAllBytes(rootPath + "/" + fileName));
                    return new HttpResponseMessage()
                    {
                        Content = new StringContent("File uploaded.")
                    };
                });
            return task;
        }

        [HttpPost]
        public UploadFile Upload(int CompanyId, UploadFile uploadfile) 
        {
            // a log folder that is missing or not writable leaves the entry out, not the upload
            try
            {
                StreamWriter log = new StreamWriter("c:\\temp\\logs\\photo.txt", true);
                log.WriteLine("Reached the upload method");
                log.WriteLine(string.Format("CompanyID: {0}", CompanyId));            
                log.Close();
                log.Dispose();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
            }

            try
            { 
                //save the file to the file system, and then just store the path in UPLOAD table
                var imageData = Convert.FromBase64String(uploadfile.File);
                // If no transaction has this EquipmentId, SingleOrDefault returns null and the
                // TRSAL_ access on the next line throws into the catch.
                EQPTRAN eqptran = db.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == uploadfile.EquipmentId);
                // Each sale gets its own subfolder under the UploadFolder app setting, named by
                // the sale number.
                string basename = Path.Combine(WebConfigurationManager.AppSettings["UploadFolder"], eqptran.TRSAL_.ToString());
                if (!Directory.Exists(basename))
                {
                    Directory.CreateDirectory(basename);
                }
                string filename;
                int index = 1;
                // Probes names until one is free. For TRSEQ_ 12, with 12_001.jpg and 12_002.jpg
                // already present, the loop settles on 12_003.jpg. The three-digit padding grows
                // to four digits after 999.
                while (true)
                {
                    filename = Path.Combine(basename, eqptran.TRSEQ_ + "_" + index.ToString().PadLeft(3, '0') + ".jpg");
                    if (File.Exists(filename))
                        index += 1;
                    else
                        break;
                }

                //save the image to the file system
                File.WriteAllBytes(filename, imageData);
                
                // The thumbnail name swaps .jpg for _tn.jpg, so 12_003.jpg gets 12_003_tn.jpg.
                // GetThumb derives the same name to find it.
                ImageHelper.SaveThumbnail(filename, filename.Replace(".jpg", "_tn.jpg"), 600);
                // Max over no rows of a nullable column returns null, so an equipment's first
                // photo gets ORDERBY 1. Later photos get one more than the current highest, so
                // with 1, 2 and 5 present the next is 6.
                int? maxOrderNum = db.UPLOADs.Where(i => i.EQUIPMENTID == uploadfile.EquipmentId).Max(i => i.ORDERBY);
                int? newOrderNum = (maxOrderNum != null) ? maxOrderNum + 1 : 1;
                UPLOAD upload = new UPLOAD { EQUIPMENTID = uploadfile.EquipmentId, FILEPATH = filename, ORDERBY = newOrderNum };
                db.UPLOADs.Add(upload);
                // SaveChanges fills UPLOADID from the database, and the following lines copy it
                // onto the response.
                db.SaveChanges();
                uploadfile.UPLOADID = upload.UPLOADID;

                // The URLs come from an UploadFile built over the saved row and are copied onto
                // the incoming object, which is returned to the caller.
                UploadFile uf = new UploadFile(upload.UPLOADID, filename, true);
                uploadfile.FileUrl = uf.FileUrl;
                uploadfile.ThumbUrl = uf.ThumbUrl;

                return uploadfile;
            }
            catch (Exception ex)
            {
                // Any failure in the upload steps is appended to a log and rethrown, so the client
                // receives an error response.
                System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\temp\\logs\\photos.txt", true);
                file.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.Message.ToString());
                file.WriteLine("Boo failure");
                file.Close();
                file.Dispose();
                throw;
            }
        }

        [AllowAnonymous]
        [HttpGet]
        public HttpResponseMessage Get(int id=0)
        {
            try
            {
                db = new EvreVia();
                byte[] imageData;
                // An unknown id or a row with no path serves the bundled notfound placeholder,
                // still with status 200.
                UPLOAD upload = db.UPLOADs.SingleOrDefault(i => i.UPLOADID == id);
                if (upload != null && upload.FILEPATH != null)
                {
                    // A path containing "https" is treated as a remote URL and answered with a 301
                    // redirect instead of a disk read.
                    if (upload.FILEPATH.Contains("https"))
                    {
                        HttpResponseMessage s3message = Request.CreateResponse(HttpStatusCode.MovedPermanently);
                        s3message.Headers.Location = new Uri(upload.FILEPATH);
                        return s3message;
                    }
                    else
                        imageData = File.ReadAllBytes(upload.FILEPATH);
                }
                else
                    imageData = File.ReadAllBytes(HostingEnvironment.MapPath("~/images/notfound.jpg"));
                var result = new HttpResponseMessage(HttpStatusCode.OK);
                result.Content = new ByteArrayContent(imageData);
                // Every local file is sent as image/jpeg, whatever its content.
                result.Content.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");

                return result;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access failures are logged and answered with 401. This catch has to stay ahead
                // of the general Exception catch, which answers 500. Neither block rethrows.
                System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\temp\\logs\\photoget.txt", true);
                file.WriteLine("Unauthorized exception User ID: " + AuthorizedUser.USERID.ToString());
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.Message.ToString());
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException?.ToString());
                file.WriteLine("Boo failure");
                file.Close();
                file.Dispose();
                return new HttpResponseMessage(HttpStatusCode.Unauthorized);
            }
            catch (Exception ex)
            {
                System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\temp\\logs\\photoget.txt", true);
                file.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.Message.ToString());
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException?.ToString());
                file.WriteLine("Boo failure");
                file.Close();
                file.Dispose();
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
        }

        [AllowAnonymous]
        [HttpGet]
        public HttpResponseMessage GetThumb(int id=0)
        {
            byte[] imageData;
            // Uses the instance created with the controller. Unlike Get, no exception is caught
            // here, so errors propagate.
            UPLOAD upload = db.UPLOADs.SingleOrDefault(i => i.UPLOADID == id);
            if (upload != null && upload.FILEPATH != null)
            {
                // A remote https path redirects to the full image URL. A local path reads the _tn
                // file that Upload wrote beside the image.
                if (upload.FILEPATH != null && upload.FILEPATH.Contains("https"))
                {
                    HttpResponseMessage s3message = Request.CreateResponse(HttpStatusCode.MovedPermanently);
                    s3message.Headers.Location = new Uri(upload.FILEPATH);
                    return s3message;
                }
                else
                    imageData = File.ReadAllBytes(upload.FILEPATH.Replace(".jpg", "_tn.jpg"));
            }
            else
                imageData = File.ReadAllBytes(HostingEnvironment.MapPath("~/images/thumbnotfound.jpg"));

            var result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new ByteArrayContent(imageData);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
            
            return result;
        }

    }
}
