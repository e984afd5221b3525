// Stand-in for Rotativa's ViewAsPdf (an MVC result that prints a view to PDF, not available here):
// only the members this site uses. It renders the action's view to HTML and hands the HTML to
// Debian's wkhtmltopdf with CustomSwitches.

using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web.Mvc;

namespace Rotativa
{
    public class ViewAsPdf : ActionResult
    {
        private const int TimeoutMilliseconds = 120000;

        public ViewAsPdf()
        {
        }

        /// <summary>Command-line switches put before the input and output files.</summary>
        public string CustomSwitches { get; set; }

        /// <summary>The view to render; when empty, the action's name from the route data.</summary>
        public string ViewName { get; set; }

        public override void ExecuteResult(ControllerContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));

            string html = RenderView(context);
            byte[] pdf = ConvertToPdf(html);

            var response = context.HttpContext.Response;
            response.Clear();
            response.ContentType = "application/pdf";
            response.BinaryWrite(pdf);
        }

        private string RenderView(ControllerContext context)
        {
            string viewName = string.IsNullOrEmpty(ViewName)
                ? context.RouteData.GetRequiredString("action")
                : ViewName;

            ViewEngineResult found = ViewEngines.Engines.FindView(context, viewName, null);
            if (found.View == null)
            {
                throw new InvalidOperationException("The view '" + viewName + "' was not found. Searched: "
                    + string.Join(", ", found.SearchedLocations));
            }

            using (var writer = new StringWriter())
            {
                var viewContext = new ViewContext(context, found.View, context.Controller.ViewData,
                    context.Controller.TempData, writer);
                found.View.Render(viewContext, writer);
                found.ViewEngine.ReleaseView(context, found.View);
                return writer.ToString();
            }
        }

        private byte[] ConvertToPdf(string html)
        {
            string baseName = Path.Combine(Path.GetTempPath(), "viewaspdf-" + Guid.NewGuid().ToString("N"));
            string htmlPath = baseName + ".html";
            string pdfPath = baseName + ".pdf";
            try
            {
                File.WriteAllText(htmlPath, html, new UTF8Encoding(false));

                // The stub starts whatever "wkhtmltopdf" is found on the PATH. Rotativa instead
                // runs the wkhtmltopdf executable from the folder it is configured with, by
                // default under the site's Rotativa folder.
                var startInfo = new ProcessStartInfo("wkhtmltopdf")
                {
                    Arguments = (CustomSwitches ?? "") + " \"" + htmlPath + "\" \"" + pdfPath + "\"",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    CreateNoWindow = true
                };
                startInfo.EnvironmentVariables["QT_QPA_PLATFORM"] = "offscreen";

                var stderr = new StringBuilder();
                using (var process = new Process { StartInfo = startInfo })
                {
                    process.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (stderr) stderr.AppendLine(e.Data); };
                    process.OutputDataReceived += (s, e) => { };
                    process.Start();
                    process.BeginErrorReadLine();
                    process.BeginOutputReadLine();

                    if (!process.WaitForExit(TimeoutMilliseconds))
                    {
                        try { process.Kill(); } catch (InvalidOperationException) { }
                        throw new TimeoutException("wkhtmltopdf did not finish within "
                            + (TimeoutMilliseconds / 1000) + " seconds.");
                    }
                    process.WaitForExit(); // lets the stderr reader finish

                    // Debian's build ignores some switches (the footer ones), says so on stderr and
                    // may exit non-zero while still writing the PDF: a PDF present is a success.
                    bool havePdf = File.Exists(pdfPath) && new FileInfo(pdfPath).Length > 0;
                    if (!havePdf)
                    {
                        string errors;
                        lock (stderr) errors = stderr.ToString();
                        throw new InvalidOperationException("wkhtmltopdf (exit code " + process.ExitCode
                            + ") produced no PDF: " + errors);
                    }
                }
                return File.ReadAllBytes(pdfPath);
            }
            finally
            {
                TryDelete(htmlPath);
                TryDelete(pdfPath);
            }
        }

        private static void TryDelete(string path)
        {
            try
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
