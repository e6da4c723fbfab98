/*
 * Tests the running site's HTTP endpoints end to end. Each test makes its own unique container
 * name and drives the Command routes or the upload form through one shared client. It then
 * compares the raw JSON text or page HTML. Nothing is deleted afterwards, and the unique names
 * keep the tests apart.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

// Runs against the site that `./start.sh test` starts, with Azurite behind it.
public class CommandTests
{
    static readonly HttpClient Http = new() { BaseAddress = new Uri("http://127.0.0.1:8080/") };

    /// <summary>
    /// The "N" format gives 32 lowercase hex digits, so the 33-character name meets Azure's
    /// lowercase container naming rules.
    /// </summary>
    static string NewName() => "t" + Guid.NewGuid().ToString("N");

    static async Task<string> Get(string path) => await Http.GetStringAsync(path);

    static async Task<string> Post(string container) =>
        await (await Http.PostAsJsonAsync("Command/PostContainer", new { name = container })).Content.ReadAsStringAsync();

    /// <summary>
    /// Returns the body whatever the status code, so a failed delete is read from its JSON "false".
    /// </summary>
    static async Task<string> Delete(string path) => await (await Http.DeleteAsync(path)).Content.ReadAsStringAsync();

    static async Task Upload(string container, string file, byte[] data)
    {
        // The field names must match the upload form's inputs.
        var form = new MultipartFormDataContent { { new StringContent(container), "uploadContainer" }, { new ByteArrayContent(data), "uploadFile", file } };
        (await Http.PostAsync("CommandHome/Index", form)).EnsureSuccessStatusCode();
    }

    [Fact]
    public async Task CreatesAndListsContainers()
    {
        var name = NewName();
        Assert.Equal("true", await Post(name));
        // The quotes make this match a whole JSON string element rather than a substring.
        Assert.Contains($"\"{name}\"", await Get("Command/GetContainers"));
        Assert.Equal("false", await Post(name));
        // Uppercase letters and underscores are invalid in container names; the site should answer
        // false rather than error.
        Assert.Equal("false", await Post("Bad_Name"));
    }

    [Fact]
    public async Task DeletesContainer()
    {
        var name = NewName();
        await Post(name);
        Assert.Equal("true", await Delete("Command/DeleteContainer/" + name));
        Assert.DoesNotContain(name, await Get("Command/GetContainers"));
        Assert.Equal("false", await Delete("Command/DeleteContainer/" + name));
    }

    [Fact]
    public async Task UploadsAndListsDocuments()
    {
        var name = NewName();
        // No Post first: the upload path must create the container itself.
        await Upload(name, "a.txt", new byte[] { 1, 2, 3 });
        await Upload(name, "b.txt", new byte[] { 4 });
        await Upload(name, "empty.txt", new byte[0]);
        var docs = await Http.GetFromJsonAsync<Doc[]>("Command/GetDocuments/" + name);
        // The zero-byte upload is expected not to be listed.
        Assert.Equal(new[] { "a.txt", "b.txt" }, docs.Select(d => d.name));
        // The URL is fetched with no credentials, so the blob must be publicly readable.
        Assert.Equal(new byte[] { 1, 2, 3 }, await Http.GetByteArrayAsync(docs[0].url));
        // A container that does not exist gives null, while an existing empty one gives "[]".
        Assert.Equal("null", await Get("Command/GetDocuments/" + NewName()));
    }

    [Fact]
    public async Task DeletesDocument()
    {
        var name = NewName();
        await Upload(name, "a.txt", new byte[] { 1 });
        Assert.Equal("false", await Delete("Command/DeleteDocument/" + name));
        // The route takes the container and document joined by "|"; without it (above) the answer
        // is false.
        Assert.Equal("true", await Delete($"Command/DeleteDocument/{name}|a.txt"));
        Assert.Equal("[]", await Get("Command/GetDocuments/" + name));
        Assert.Equal("false", await Delete($"Command/DeleteDocument/{name}|a.txt"));
    }

    [Fact]
    public async Task ChecksAdminPassword()
    {
        // The path is resolved against the working directory, four levels up, to reach the site's
        // Web.config.
        var password = XDocument.Load("../../../../src/Command/Web.config").Descendants("add")
            .Single(e => (string)e.Attribute("key") == "AdminPassword").Attribute("value").Value;
        Assert.Equal("true", await Get("Command/GetAdminPermissions/" + password));
        // An extra character must fail, so the password check is an exact match.
        Assert.Equal("false", await Get("Command/GetAdminPermissions/" + password + "x"));
    }

    [Fact]
    public async Task ShowsPages()
    {
        Assert.Contains("/CommandHome/FileUpload", await Get(""));
        var page = await Get("CommandHome/FileUpload");
        Assert.Contains("name=\"uploadContainer\"", page);
        Assert.Contains("name=\"uploadFile\"", page);
    }

    record Doc(string name, string url);
}
