/*
 * Lists blob storage for the site. The constructor builds a BlobHelper from the configured
 * "Storage" connection string, and both methods pass through to it; documents come back as name
 * and absolute URL pairs.
 */
using System.Linq;
using Nordetra.Helpers;
using System.Configuration;

namespace DocShare.Models
{
    public class DocumentDirectory
    {
        private BlobHelper BlobHelper;

        public DocumentDirectory()
        {
            // If the config has no "Storage" entry, the indexer gives null and construction
            // throws.
            string connectionString = ConfigurationManager.ConnectionStrings["Storage"].ConnectionString;
            BlobHelper = new BlobHelper(connectionString);
        }

        public string[] ListContainers()
        {
            return BlobHelper.ListContainers();
        }

        public DocumentDescription[] ListDocuments(string containerName)
        {
            return BlobHelper.ListBlobs(containerName)
                .Select(b => new DocumentDescription { name = b.Name, url = b.Uri.ToString() })
                .ToArray();
        }
    }
}
