/*
 * Serves two assets from a local HttpListener and checks that download saves each under its asset
 * name, sending the token with every request.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using AlfrescoAmpInstallerCore;
using Octokit;
using Octokit.Internal;
using Xunit;

public class HttpClientTests
{
    [Fact]
    public async Task DownloadSavesEveryAssetWithTokenAuth()
    {
        // Binding port 0 lets the system pick a free port, which is released here and then taken
        // by the listener.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint) probe.LocalEndpoint).Port;
        probe.Stop();
        string root = "http://127.0.0.1:" + port + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(root);
        listener.Start();
        List<string> seen = new List<string>();
        Task server = Task.Run(() =>
        {
            // Handles exactly two requests, one per asset, and records the Authorization and
            // Accept headers of each.
            for (int i = 0; i < 2; i++)
            {
                HttpListenerContext context = listener.GetContext();
                seen.Add(context.Request.Headers["Authorization"] + "|" + context.Request.Headers["Accept"]);
                // The body echoes the request path, so each saved file shows which URL it came
                // from.
                byte[] body = Encoding.UTF8.GetBytes("bytes of " + context.Request.Url.AbsolutePath);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        });
        Release release = new SimpleJsonSerializer().Deserialize<Release>(
            "{\"assets\":[{\"name\":\"one.amp\",\"url\":\"" + root + "1\"},{\"name\":\"two.amp\",\"url\":\"" + root + "2\"}]}");
        string folder = Directory.CreateTempSubdirectory().FullName;
        string previous = Directory.GetCurrentDirectory();
        // download writes into the current directory, so a temp folder is made current and the old
        // one is restored in finally.
        Directory.SetCurrentDirectory(folder);
        try
        {
            Assert.Equal(new[] { "one.amp", "two.amp" }, HttpClient.download(release, "tok").ToArray());
        }
        finally
        {
            Directory.SetCurrentDirectory(previous);
            listener.Stop();
        }
        // Awaiting the server confirms both requests finished before seen is read.
        await server;
        Assert.Equal("bytes of /1", File.ReadAllText(Path.Combine(folder, "one.amp")));
        Assert.Equal("bytes of /2", File.ReadAllText(Path.Combine(folder, "two.amp")));
        Assert.All(seen, s => Assert.Equal("token tok|application/octet-stream", s));
    }
}
