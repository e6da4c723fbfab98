// Replacement for the Nordetra.Helpers library, which no registry serves: the members
// that this project calls, done through WindowsAzure.Storage.
using System.Linq;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;

namespace Nordetra.Helpers
{
    public class BlobHelper
    {
        private CloudBlobClient Client;

        public BlobHelper(string connectionString)
        {
            Client = CloudStorageAccount.Parse(connectionString).CreateCloudBlobClient();
        }

        public string[] ListContainers() => Client.ListContainers().Select(c => c.Name).ToArray();

        public CloudBlob[] ListBlobs(string container) =>
            Client.GetContainerReference(container).ListBlobs(useFlatBlobListing: true).Cast<CloudBlob>().ToArray();

        public bool CreateContainer(string name) => Client.GetContainerReference(name).CreateIfNotExists();

        public bool CreatePublicContainer(string name) =>
            Client.GetContainerReference(name).CreateIfNotExists(BlobContainerPublicAccessType.Blob);

        public bool DeleteContainer(string name) => Client.GetContainerReference(name).DeleteIfExists();

        public void PutBlob(string container, string name, byte[] data) =>
            Client.GetContainerReference(container).GetBlockBlobReference(name).UploadFromByteArray(data, 0, data.Length);

        public void DeleteBlob(string container, string name) =>
            Client.GetContainerReference(container).GetBlockBlobReference(name).Delete();
    }
}
