/*
 * Holds static default AmpOptions and an empty ConfigFile built from them.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static AlfrescoAmpInstallerCore.Library;
using Options = AlfrescoAmpInstallerCore.AmpWrapper.AmpOptions;

namespace AlfrescoAmpInstallerCore.StartupCode
{
    internal static class Library
    {
        internal static readonly Options defaultOptions =
            new Options(false, false, false, true, false);

        /// <summary>
        /// Initializers run in textual order; keep defaultOptions above this, or it is passed as
        /// null.
        /// </summary>
        internal static readonly ConfigFile emptyConfig =
            new ConfigFile(defaultOptions, null, null, FSharpOption<string>.Some("Addons"), FSharpList<Package>.Empty);
    }
}
