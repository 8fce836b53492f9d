using Octokit;
using System;

namespace AlfrescoAmpInstallerCore
{
    /// <summary>
    /// Static holder for one shared GitHubClient; the static constructor applies the timeout before
    /// first use.
    /// </summary>
    internal static class HttpClient
    {
        internal static readonly ProductHeaderValue product = new ProductHeaderValue("my-cool-app");
        internal static readonly GitHubClient client = new GitHubClient(product);

        static HttpClient()
        {
            // Requests may run up to 60 minutes before timing out.
            client.SetRequestTimeout(TimeSpan.FromMinutes(60d));
        }
    }
}
