/*
 * Builds view models for uploaded equipment files, turning a stored server path into browser URLs
 * for the current request. UploadFiles loads the UPLOAD rows for one equipment id in ORDERBY order
 * and wraps each in the path-taking constructor. That constructor derives FileUrl and PublicUrl
 * from the request host and copies them into the thumbnail fields. Because the constructor and
 * ResolveServerUrl read HttpContext.Current, they can only run during a web request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;

namespace EvviLin.Models
{
    public class UploadFile
    {
        public UploadFile() { }

        public UploadFile(int uploadId, string filePath, bool hasThumb = false)
        {
            this.UPLOADID = uploadId;
            // FileName keeps the original casing; only the URL built below is lowercased.
            this.FileName = Path.GetFileName(filePath);
            this.FilePath = filePath;
            
            var url = new UrlHelper(HttpContext.Current.Request.RequestContext);
            // The whole path is lowercased before the UploadFolder setting is replaced, so the
            // setting is matched against lowercase text. For example, a path under that folder
            // ending in \12\A.jpg becomes ~/UploadFiles/12/a.jpg. A missing setting makes Replace
            // throw.
            string urlpath = filePath.ToLower().Replace(WebConfigurationManager.AppSettings["UploadFolder"], "~/UploadFiles").Replace("\\", "/");
            this.FileUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + url.Content(urlpath);
            // Unlike FileUrl, this skips url.Content: it is always the scheme and authority, then
            // /api/files/get/, then the id.
            this.PublicUrl = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/api/files/get/" + uploadId.ToString();
            this.ThumbUrl = this.FileUrl;
            this.PublicThumbUrl = this.PublicUrl;
            // Appends to the photo log on every construction; a log folder that is missing or not
            // writable leaves the entry out.
            try
            {
                StreamWriter log = new StreamWriter("c:\\temp\\logs\\photos.txt", true);
                log.WriteLine(DateTime.Now.ToString() + ": [File Url]: ");
                log.Close();
                log.Dispose();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
            }

        }
        /// <summary>
        /// Neither constructor sets ClassId, EquipmentId or File, so they stay 0 or null unless a
        /// caller assigns them.
        /// </summary>
        public int ClassId { get; set; }
        public int EquipmentId { get; set; }
        public int UPLOADID { get; set; }
        public string File { get; set; }
        public string FileName { get; set; }
        public string FilePath { get; set; }
        public string FileUrl { get; set; }
        public string ThumbUrl { get; set; }
        public string PublicUrl { get; set; }
        public string PublicThumbUrl { get; set; }

        public static string ResolveServerUrl(string serverUrl, bool forceHttps)
        {

            if (serverUrl.IndexOf("://") > -1)
                return serverUrl;

            string newUrl = serverUrl;
            Uri originalUri = System.Web.HttpContext.Current.Request.Url;
            newUrl = (forceHttps ? "https" : originalUri.Scheme) +
                "://" + originalUri.Authority + newUrl;
           
            return newUrl;

        }
        /// <summary>
        /// Filters on equipmentId only and returns an empty list when nothing matches. The query is
        /// enumerated while db is still open, because the using declaration disposes it only when
        /// the method ends.
        /// </summary>
        public static List<UploadFile> UploadFiles(int companyId, int classId, int equipmentId, bool TMIlive=false)
        {
            using EvreVia db = new EvreVia();
            var uploads = db.UPLOADs.Where(i => i.EQUIPMENTID == equipmentId).OrderBy(i => i.ORDERBY);

            List<UploadFile> files = new List<UploadFile>();
            foreach(var upload in uploads)
            {

                files.Add(new UploadFile(upload.UPLOADID, upload.FILEPATH));

            }
            return files;
        }

    }

}
