/*
 * MVC controller that serves the upload pages and accepts a posted file. It reads the whole file
 * into memory and stores it in the named container through a new DocumentRepository.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DocShare.Models;

namespace DocShare.Command.Controllers
{
    public class CommandHomeController : Controller
    {
        // GET: /CommandHome/
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult FileUpload()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(HttpPostedFileBase uploadFile, string uploadContainer)
        {
            try
            {
                // An empty file skips storage and just shows the view again. A missing file throws
                // here and ends up as 400.
                if (uploadFile.ContentLength > 0)
                {
                    // the uploaded file has to be read into a byte array before it can be stored
                    byte[] bytes = StreamToByteArray(uploadFile.InputStream);
                    DocumentRepository repo = new DocumentRepository();
                    // A storage failure gives 500, while an exception gives 400.
                    if (!repo.StoreDocument(uploadContainer, uploadFile.FileName, bytes))
                        return new HttpStatusCodeResult(500);
                }
            }
            catch (Exception)
            {
                return new HttpStatusCodeResult(400);
            }

            return View();
        }
        
        private byte[] StreamToByteArray(Stream input)
        {
            // Copies in 16 KB chunks until Read returns 0. For example, a 40 KB stream is read as
            // 16, 16 and 8 KB.
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
	}
}
