/*
 * Write operations on containers and documents, each reporting success or failure as a bool.
 */
namespace DocShare.Models
{
    public interface IDocumentCommand
    {
        bool CreateContainer(string name);
        bool DeleteContainer(string name);
        bool StoreDocument(string containerName, string blobName, byte[] data);
        bool DeleteDocument(string container, string documentName);
    }
}
