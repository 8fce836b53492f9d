/*
 * Provides one shared static GitHub API client for the partial HttpClient class, set up with a
 * product header and a sixty-minute request timeout.
 */
using Octokit;
using System;

namespace AlfrescoAmpInstallerCore
{
    static partial class HttpClient
    {
        internal static readonly ProductHeaderValue productHeader = new ProductHeaderValue("my-cool-app");
        internal static readonly GitHubClient gitHubClient = new GitHubClient(productHeader);

        /// <summary>
        /// The static constructor runs after the field initializers, so gitHubClient already exists
        /// when its timeout is set.
        /// </summary>
        static HttpClient()
        {
            gitHubClient.SetRequestTimeout(TimeSpan.FromMinutes(60d));
        }
    }
}
