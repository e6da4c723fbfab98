/*
 * Name and URL of one stored document; the lowercase property names become the JSON keys.
 */
namespace DocShare.Models
{
    public class DocumentDescription
    {
        public string name { get; set; }
        public string url { get; set; }
    }
}
