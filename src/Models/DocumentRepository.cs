/*
 * Write side of document storage. It derives from DocumentDirectory and wraps container and blob
 * operations on a BlobHelper built from the "Storage" connection string. Each method catches any
 * exception, traces it and returns false, so callers never see the exception itself.
 */
using System;
using System.Web;
using Nordetra.Helpers;
using System.Configuration;
using System.Diagnostics;

namespace DocShare.Models
{
    public class DocumentRepository : DocumentDirectory, IDocumentCommand
    {
        private BlobHelper BlobHelper;
        
        public DocumentRepository()
            : base()
        {
            // If the "Storage" entry is missing, the indexer returns null and this line throws,
            // which makes the constructor fail.
            string connectionString = ConfigurationManager.ConnectionStrings["Storage"].ConnectionString;
            BlobHelper = new BlobHelper(connectionString);
        }

        public bool CreateContainer(string name)
        {
            try
            {
                return BlobHelper.CreateContainer(name);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        public bool DeleteContainer(string name)
        {
            try
            {
                return BlobHelper.DeleteContainer(name);
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        public bool StoreDocument(string containerName, string blobName, byte[] data)
        {
            try
            {
                // Makes the container public before each put, so a document can be stored under a
                // new container name without calling CreateContainer first.
                BlobHelper.CreatePublicContainer(containerName);
                BlobHelper.PutBlob(containerName, blobName, data);
                // True means only that neither call threw, because the return values are not read.
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }

        public bool DeleteDocument(string container, string documentName)
        {
            try
            {
                BlobHelper.DeleteBlob(container, documentName);
                // Reports success whenever DeleteBlob does not throw.
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                return false;
            }
        }
    }
}
