using System;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;

namespace AlfrescoAmpInstallerCore
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static class Library
    {
        /// <summary>
        /// Only preview is on; the value is built once in StartupCode.Library.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static AmpWrapper.AmpOptions defaultOptions
        {
            get
            {
                return StartupCode.Library.defaultOptions;
            }
        }

        /// <summary>
        /// Default options, add-ons in "Addons", no packages, and no module tool or WAR yet.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static ConfigFile emptyConfig
        {
            get
            {
                return StartupCode.Library.emptyConfig;
            }
        }

        /// <summary>
        /// Installer settings: the tool's options, the module tool's jar, the WAR to install into,
        /// the folder add-ons are downloaded to and the packages to install.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class ConfigFile
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly AmpWrapper.AmpOptions options;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string mmt;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly string war;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpOption<string> addons;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly FSharpList<Package> packages;

            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public AmpWrapper.AmpOptions Options
            {
                get
                {
                    return options;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public string Mmt
            {
                get
                {
                    return mmt;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public string War
            {
                get
                {
                    return war;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public FSharpOption<string> Addons
            {
                get
                {
                    return addons;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public FSharpList<Package> Packages
            {
                get
                {
                    return packages;
                }
            }

            public ConfigFile(AmpWrapper.AmpOptions options, string mmt, string war, FSharpOption<string> addons, FSharpList<Package> packages)
            {
                this.options = options;
                this.mmt = mmt;
                this.war = war;
                this.addons = addons;
                this.packages = packages;
            }
        }

        /// <summary>
        /// A package to install; nothing reads its members yet.
        /// </summary>
        [Serializable]
        public sealed class Package
        {
        }
    }
}
