/*
 * Web API controller that lists, creates and deletes storage containers and documents, and checks
 * an admin password. Each action passes its route or body value to one of two static store objects
 * and returns that result. Every action catches any exception, writes it to the trace log and
 * returns null or false, so a caller sees failure only as that value.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Web.Http;
using DocShare.Models;

namespace DocShare.Command.Controllers
{
    public class CommandController : ApiController
    {
        /// <summary>
        /// Read once for each controller instance from the "AdminPassword" app setting.
        /// </summary>
        private string AdminPassword = ConfigurationManager.AppSettings["AdminPassword"];
        /// <summary>
        /// Static, so one instance is shared by every request and created when the class is first
        /// used.
        /// </summary>
        private static DocumentDirectory DocumentDirectory = new DocumentDirectory();
        /// <summary>
        /// Handles all the writes. It also derives from DocumentDirectory, but listing goes through
        /// the field above.
        /// </summary>
        private static DocumentRepository DocumentRepository = new DocumentRepository();

        public string[] GetContainers() 
        {
            try
            {
                return DocumentDirectory.ListContainers();
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                // A failure reaches the client as a null body, not as an error status.
                return null;
            }
        }

        public DocumentDescription[] GetDocuments(string id)
        {
            try
            {
                return DocumentDirectory.ListDocuments(id);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return null;
            }
        }
        
        public bool PostContainer(ContainerActionModel request)
        {
            try
            {
                return DocumentRepository.CreateContainer(request.name);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        public bool DeleteContainer(string id)
        {
            try
            {
                return DocumentRepository.DeleteContainer(id);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        public bool DeleteDocument(string id)
        {
            try
            {
                // The id carries the container and the document name joined by '|'. For example,
                // "reports|q1.pdf" splits into "reports" and "q1.pdf". An id with no '|' gives one
                // part and returns false, and any parts after the second are ignored.
                string[] args = id.Split('|');
                if (args.Length > 1)
                {
                    return DocumentRepository.DeleteDocument(args[0], args[1]);
                }
                return false;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        public bool GetAdminPermissions(string id)
        {
            try
            {
                // Ordinal, case-sensitive string equality against the configured value.
                if (id == AdminPassword)
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }
    }

    /// <summary>
    /// Body model for PostContainer. Only name is read.
    /// </summary>
    public class ContainerActionModel
    {
        public string name { get; set; }
    }
}
