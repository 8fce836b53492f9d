/*
 * Builds the argument string for running a Java archive with a list, install or uninstall verb,
 * and defines the two immutable value types that feed it. A caller makes an AmpVerb through
 * NewInstall, NewLists or NewUninstall, where an Install also carries an AmpOptions such as
 * defaultOptions. createCommand picks the case and fills a format string whose path slots are
 * wrapped in '|' marks. For an Install it appends the switch text that toComand derives from the
 * options, then passes the whole string through quote so each '|' becomes a double quote.
 * AmpOptions and AmpVerb keep only readonly fields and supply value equality, ordering and hashing
 * over them.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace AlfrescoAmpInstallerCore
{
    [CompilationMapping(SourceConstructFlags.Module)]
    public static partial class AmpWrapper
    {
        /// <summary>
        /// Every switch is off here, so passing this value to toComand yields the empty string. The
        /// instance is readonly and AmpOptions exposes no setters, so the one shared value cannot
        /// be changed through any caller.
        /// </summary>
        private static readonly AmpOptions defaultOptionsValue = new AmpOptions(false, false, false, false, false);

        /// <summary>
        /// Returns the same instance on each read, so two reads are reference-equal, and Equals
        /// also matches any other AmpOptions whose five flags are all false.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.Value)]
        public static AmpOptions defaultOptions
        {
            get
            {
                return defaultOptionsValue;
            }
        }

        /// <summary>
        /// Turns the options into the switch text that createCommand appends after an install
        /// command. Each switch string starts with a space, so the result can be concatenated
        /// straight onto the preceding text. For example, force and noBackup set give " -force
        /// -nobackup", and all flags off give the empty string.
        /// </summary>
        internal static string toComand(AmpOptions options)
        {
            // The order of this list sets the order of switches in the output: force, directory,
            // preview, verbose, nobackup. This differs from the constructor's parameter order. The
            // last pair is always true with empty text, so the filtered sequence is never empty.
            // SeqModule.Reduce throws on an empty sequence, so without that pair all-false options
            // would fail instead of returning "".
            FSharpList<Tuple<bool, string>> flags =
                FSharpList<Tuple<bool, string>>.Cons(new Tuple<bool, string>(options.force, " -force"),
                FSharpList<Tuple<bool, string>>.Cons(new Tuple<bool, string>(options.directory, " -directory"),
                FSharpList<Tuple<bool, string>>.Cons(new Tuple<bool, string>(options.preview, " -preview"),
                FSharpList<Tuple<bool, string>>.Cons(new Tuple<bool, string>(options.verbose, " -verbose"),
                FSharpList<Tuple<bool, string>>.Cons(new Tuple<bool, string>(options.noBackup, " -nobackup"),
                FSharpList<Tuple<bool, string>>.Cons(new Tuple<bool, string>(true, ""),
                FSharpList<Tuple<bool, string>>.Empty))))));

            // Keeps the pairs whose flag is true, takes their text, and joins them left to right
            // by plain concatenation. With only verbose set, the kept texts are " -verbose" and
            // "", giving " -verbose". With verbose and force set, the result is " -force -verbose"
            // because list order, not constructor order, decides.
            return SeqModule.Reduce(
                FSharpFunc<string, FSharpFunc<string, string>>.FromConverter(
                    x => FSharpFunc<string, string>.FromConverter(y => x + y)),
                SeqModule.Map(
                    FSharpFunc<Tuple<bool, string>, string>.FromConverter(flag => flag.Item2),
                    SeqModule.Filter(
                        FSharpFunc<Tuple<bool, string>, bool>.FromConverter(flag => flag.Item1),
                        flags)));
        }

        /// <summary>
        /// Picks the verb's case by type test and fills a curried format in which each %s is
        /// supplied by one Invoke, in placeholder order. Values between |...| become double-quoted
        /// once quote runs. The Install case's last %s has no marks, so the switch text from
        /// toComand stays unquoted.
        /// </summary>
        public static string createCommand(AmpVerb verb)
        {
            string str;
            // Lists case: item1 fills the slot after -jar and item2 the slot after list. For
            // example, ("a.jar", "b.war") becomes -jar "a.jar" list "b.war" after quoting.
            if (verb is AmpVerb.Lists lists)
            {
                FSharpFunc<string, FSharpFunc<string, string>> format =
                    ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, string>>,
                            Unit, string, string, Tuple<string, string>>(
                            "-jar |%s| list |%s|"));
                // The first Invoke fills the first %s and returns a function awaiting the second,
                // so swapping the two Invoke arguments swaps their places in the command.
                str = format.Invoke(lists.item1).Invoke(lists.item2);
            }
            else if (verb is AmpVerb.Uninstall uninstall)
            {
                // Uninstall case: item1 goes after -jar, and item2 and item3 follow uninstall in
                // that order, each wrapped in '|' marks for later quoting.
                FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>> format =
                    ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>,
                            Unit, string, string, Tuple<string, string, string>>(
                            "-jar |%s| uninstall |%s| |%s|"));
                str = format.Invoke(uninstall.item1).Invoke(uninstall.item2).Invoke(uninstall.item3);
            }
            else
            {
                // Any verb that is neither Lists nor Uninstall is handled as Install. A null verb
                // also reaches this cast, which succeeds for null, and then throws a
                // NullReferenceException when its fields are read.
                AmpVerb.Install install = (AmpVerb.Install) verb;
                FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> format =
                    ExtraTopLevelOperators.PrintFormatToString(
                        new PrintfFormat<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>,
                            Unit, string, string, Tuple<string, string, string, string>>(
                            "-jar |%s| install |%s| |%s| %s"));
                // With ("a.jar", "m.amp", "x.war") and only force set, the text before quoting is
                // -jar |a.jar| install |m.amp| |x.war|  -force. It has two spaces before the
                // switch because the format and the switch each add one. With no switches set, the
                // string ends in a single trailing space.
                str = format.Invoke(install.item1).Invoke(install.item2).Invoke(install.item3)
                    .Invoke(toComand(install.item4));
            }

            // Quoting runs over the whole string, so a '|' inside any supplied path or name also
            // turns into a double quote, not only the marks the formats added.
            return quote(str);
        }

        /// <summary>
        /// Turns every '|' that the format strings put around a path into a double quote.
        /// </summary>
        internal static string quote(string text)
        {
            // Replaces one character with another, so the result has the same length as the input.
            return text.Replace('|', '"');
        }

        /// <summary>
        /// Immutable set of five switches for an install run, with value semantics. Equality,
        /// ordering and hashing look only at the five flags. The CompilationMapping indexes on the
        /// properties record the field order verbose, directory, force, preview, noBackup, which
        /// matches the constructor's parameter order and the comparison order.
        /// </summary>
        [Serializable]
        [CompilationMapping(SourceConstructFlags.RecordType)]
        public sealed class AmpOptions : IEquatable<AmpOptions>, IStructuralEquatable, IComparable<AmpOptions>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// All five fields are readonly and assigned only in the constructor, so an instance
            /// never changes after creation. toComand and the comparison members read these fields
            /// directly rather than through the properties.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool verbose;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool directory;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool force;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool preview;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly bool noBackup;

            /// <summary>
            /// Read-only accessor for the field at index 0; the remaining properties follow the
            /// same pattern for indexes 1 to 4.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0)]
            public bool Verbose
            {
                get
                {
                    return verbose;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 1)]
            public bool Directory
            {
                get
                {
                    return directory;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 2)]
            public bool Force
            {
                get
                {
                    return force;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3)]
            public bool Preview
            {
                get
                {
                    return preview;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 4)]
            public bool NoBackup
            {
                get
                {
                    return noBackup;
                }
            }

            /// <summary>
            /// Parameters are verbose, directory, force, preview, noBackup in that order, so
            /// positional calls must follow it. For example, new AmpOptions(false, false, true,
            /// false, false) sets only force, which toComand renders as " -force".
            /// </summary>
            public AmpOptions(bool verbose, bool directory, bool force, bool preview, bool noBackup)
            {
                this.verbose = verbose;
                this.directory = directory;
                this.force = force;
                this.preview = preview;
                this.noBackup = noBackup;
            }

            /// <summary>
            /// Uses F# structured printing (%+A) of the whole record. This text is a readable dump
            /// of the flags, not the command-line form, which only toComand produces.
            /// </summary>
            public override string ToString()
            {
                return
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<AmpOptions, string>, Unit,
                        string, string, AmpOptions>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Orders by verbose, then directory, force, preview and noBackup, stopping at the
            /// first flag that differs. bool.CompareTo puts false before true, so verbose false
            /// with force true sorts before verbose true with force false. A null argument counts
            /// as smaller, so the result is 1.
            /// </summary>
            public int CompareTo(AmpOptions obj)
            {
                if (obj == null)
                {
                    return 1;
                }

                int num = this.verbose.CompareTo(obj.verbose);
                if (num != 0)
                {
                    return num;
                }

                num = this.directory.CompareTo(obj.directory);
                if (num != 0)
                {
                    return num;
                }

                num = this.force.CompareTo(obj.force);
                if (num != 0)
                {
                    return num;
                }

                num = this.preview.CompareTo(obj.preview);
                if (num != 0)
                {
                    return num;
                }

                return this.noBackup.CompareTo(obj.noBackup);
            }

            /// <summary>
            /// Casts before comparing, so a non-null argument of another type throws
            /// InvalidCastException. Null passes the cast and reaches the typed overload, which
            /// returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((AmpOptions) obj);
            }

            /// <summary>
            /// The comparer is not consulted, so the result is the same as the typed CompareTo for
            /// every argument.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                return this.CompareTo((AmpOptions) obj);
            }

            /// <summary>
            /// Folds the five flags, each as 0 or 1, into a running value that starts at 0, taking
            /// noBackup first and verbose last. Each step adds the flag, the previous value shifted
            /// left by 6 and right by 2, and a fixed constant. The comparer is not used. Only the
            /// flags feed in, so instances that Equals treats as equal always hash alike, and at
            /// most 32 distinct hashes exist.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int num = 0;
                num = -1640531527 + ((this.noBackup ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.preview ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.force ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.directory ? 1 : 0) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((this.verbose ? 1 : 0) + ((num << 6) + (num >> 2)));
                return num;
            }

            /// <summary>
            /// Delegates to the comparer overload, which ignores its argument, so both hash forms
            /// return the same value.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Returns false for null or for an object of another type; otherwise it compares all
            /// five flags. comp is not used.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                AmpOptions options = obj as AmpOptions;
                return options != null
                       && this.verbose == options.verbose
                       && this.directory == options.directory
                       && this.force == options.force
                       && this.preview == options.preview
                       && this.noBackup == options.noBackup;
            }

            /// <summary>
            /// Compares the five flags one by one and returns false for a null argument, matching
            /// the comparer overload's result for every AmpOptions pair.
            /// </summary>
            public bool Equals(AmpOptions obj)
            {
                return obj != null && this.verbose == obj.verbose
                                   && this.directory == obj.directory
                                   && this.force == obj.force
                                   && this.preview == obj.preview
                                   && this.noBackup == obj.noBackup;
            }

            /// <summary>
            /// The type test comes before delegating, so an object that is not an AmpOptions gives
            /// false here rather than the exception CompareTo(object) raises.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                AmpOptions options = obj as AmpOptions;
                return options != null && this.Equals(options);
            }
        }

        /// <summary>
        /// Closed set of three verbs. Install has tag 0 with three strings and an AmpOptions, Lists
        /// has tag 1 with two strings, and Uninstall has tag 2 with three strings. Outside this
        /// assembly, instances come only from the NewInstall, NewLists and NewUninstall factories,
        /// because the base and case constructors are internal. Equality, ordering and hashing
        /// check the tag first and then the case's fields in declaration order.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        [CompilationMapping(SourceConstructFlags.SumType)]
        public abstract class AmpVerb : IEquatable<AmpVerb>, IStructuralEquatable, IComparable<AmpVerb>, IComparable, IStructuralComparable
        {
            /// <summary>
            /// Internal, so no type outside this assembly can derive from AmpVerb and fall into the
            /// Install branches that the type tests use as their default.
            /// </summary>
            [DebuggerNonUserCode]
            internal AmpVerb()
            {
            }

            /// <summary>
            /// createCommand places item1 after -jar, item2 and item3 in the two quoted slots after
            /// install, and item4's switches at the end. Values are stored as given. A null item4
            /// is accepted here but throws later in toComand, hashing, Equals or CompareTo, all of
            /// which read it.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            public static AmpVerb NewInstall(string item1, string item2, string item3, AmpOptions item4)
            {
                return new AmpVerb.Install(item1, item2, item3, item4);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsInstall
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is AmpVerb.Install;
                }
            }

            /// <summary>
            /// createCommand places item1 after -jar and item2 after list; nulls are stored as
            /// given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            public static AmpVerb NewLists(string item1, string item2)
            {
                return new AmpVerb.Lists(item1, item2);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsLists
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is AmpVerb.Lists;
                }
            }

            /// <summary>
            /// createCommand places item1 after -jar, followed by item2 and item3 after uninstall;
            /// nulls are stored as given.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            public static AmpVerb NewUninstall(string item1, string item2, string item3)
            {
                return new AmpVerb.Uninstall(item1, item2, item3);
            }

            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool IsUninstall
            {
                [DebuggerNonUserCode]
                get
                {
                    return this is AmpVerb.Uninstall;
                }
            }

            /// <summary>
            /// Derived by type test rather than stored: Uninstall gives 2, Lists gives 1, and
            /// anything else gives 0, which is Install. These numbers match the UnionCase indexes
            /// on the factories and set the ordering between cases in CompareTo.
            /// </summary>
            [DebuggerNonUserCode]
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int Tag
            {
                [DebuggerNonUserCode]
                get
                {
                    int result;
                    if (this is AmpVerb.Uninstall)
                    {
                        result = 2;
                    } else if (this is AmpVerb.Lists)
                    {
                        result = 1;
                    } else
                    {
                        result = 0;
                    }

                    return result;
                }
            }

            /// <summary>
            /// Supplies the DebuggerDisplay text for the base and case classes through F#
            /// structured formatting; only the debugger attributes use it.
            /// </summary>
            [DebuggerNonUserCode]
            [SpecialName]
            internal object __DebugDisplay()
            {
                return
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<AmpVerb, string>, Unit,
                        string, string, string>("%+0.8A")).Invoke(this);
            }

            /// <summary>
            /// Prints the case name and its fields through F# structured formatting; this is not
            /// the command text, which createCommand builds.
            /// </summary>
            public override string ToString()
            {
                return
                ExtraTopLevelOperators.PrintFormatToString(
                    new PrintfFormat<FSharpFunc<AmpVerb, string>, Unit,
                        string, string, AmpVerb>("%+A")).Invoke(this);
            }

            /// <summary>
            /// Different cases order by tag difference, so every Install sorts before every Lists,
            /// and every Lists before every Uninstall. For example, Install against Uninstall
            /// returns 0 - 2 = -2. Within a case, strings are compared with string.CompareOrdinal
            /// in field order, where null sorts before any string, and Install finally defers to
            /// the AmpOptions ordering. A null argument gives 1.
            /// </summary>
            public int CompareTo(AmpVerb obj)
            {
                if (obj == null)
                {
                    return 1;
                }

                int tag = this.Tag;
                int objTag = obj.Tag;
                if (tag != objTag)
                {
                    return tag - objTag;
                }

                // The tags matched, so obj is the same case as this, and the cast to Lists holds.
                if (this is AmpVerb.Lists lists)
                {
                    AmpVerb.Lists otherLists = (AmpVerb.Lists) obj;
                    int num = string.CompareOrdinal(lists.item1, otherLists.item1);
                    if (num != 0)
                    {
                        return num;
                    }

                    return string.CompareOrdinal(lists.item2, otherLists.item2);
                }

                // Uninstall compares item1, then item2, then item3, returning the first non-zero
                // ordinal result.
                if (this is AmpVerb.Uninstall uninstall)
                {
                    AmpVerb.Uninstall otherUninstall = (AmpVerb.Uninstall) obj;
                    int num = string.CompareOrdinal(uninstall.item1, otherUninstall.item1);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = string.CompareOrdinal(uninstall.item2, otherUninstall.item2);
                    if (num != 0)
                    {
                        return num;
                    }

                    return string.CompareOrdinal(uninstall.item3, otherUninstall.item3);
                }

                // Only Install remains here. Its three strings decide first, and the options are
                // compared last through an overload that ignores the comparer passed in.
                AmpVerb.Install install = (AmpVerb.Install) this;
                AmpVerb.Install otherInstall = (AmpVerb.Install) obj;
                int result = string.CompareOrdinal(install.item1, otherInstall.item1);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(install.item2, otherInstall.item2);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(install.item3, otherInstall.item3);
                if (result != 0)
                {
                    return result;
                }

                return install.item4.CompareTo(otherInstall.item4, LanguagePrimitives.GenericComparer);
            }

            /// <summary>
            /// A non-AmpVerb argument throws InvalidCastException at the cast, while null passes
            /// through and the typed overload returns 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo((AmpVerb) obj);
            }

            /// <summary>
            /// Repeats the typed ordering inline, with the null check after the cast. The comparer
            /// is forwarded only to the AmpOptions comparison, which ignores it, so results match
            /// CompareTo(AmpVerb) for every pair.
            /// </summary>
            public int CompareTo(object obj, IComparer comp)
            {
                AmpVerb other = (AmpVerb) obj;
                if (other == null)
                {
                    return 1;
                }

                int tag = this.Tag;
                int otherTag = other.Tag;
                if (tag != otherTag)
                {
                    return tag - otherTag;
                }

                if (this is AmpVerb.Lists lists)
                {
                    AmpVerb.Lists otherLists = (AmpVerb.Lists) other;
                    int num = string.CompareOrdinal(lists.item1, otherLists.item1);
                    if (num != 0)
                    {
                        return num;
                    }

                    return string.CompareOrdinal(lists.item2, otherLists.item2);
                }

                if (this is AmpVerb.Uninstall uninstall)
                {
                    AmpVerb.Uninstall otherUninstall = (AmpVerb.Uninstall) other;
                    int num = string.CompareOrdinal(uninstall.item1, otherUninstall.item1);
                    if (num != 0)
                    {
                        return num;
                    }

                    num = string.CompareOrdinal(uninstall.item2, otherUninstall.item2);
                    if (num != 0)
                    {
                        return num;
                    }

                    return string.CompareOrdinal(uninstall.item3, otherUninstall.item3);
                }

                AmpVerb.Install install = (AmpVerb.Install) this;
                AmpVerb.Install otherInstall = (AmpVerb.Install) other;
                int result = string.CompareOrdinal(install.item1, otherInstall.item1);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(install.item2, otherInstall.item2);
                if (result != 0)
                {
                    return result;
                }

                result = string.CompareOrdinal(install.item3, otherInstall.item3);
                if (result != 0)
                {
                    return result;
                }

                return install.item4.CompareTo(otherInstall.item4, comp);
            }

            /// <summary>
            /// Seeds the running value with the tag (0, 1 or 2) and folds the case's fields from
            /// last to first with the same shift-and-add step as AmpOptions, counting a null string
            /// as 0. Because of the seed, a Lists and an Uninstall whose strings match still start
            /// from different values. String hashes come from string.GetHashCode, and comp is
            /// passed only to the options hash.
            /// </summary>
            public int GetHashCode(IEqualityComparer comp)
            {
                int num;
                if (this is AmpVerb.Lists lists)
                {
                    num = 1;
                    num = -1640531527 + ((lists.item2 == null ? 0 : lists.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((lists.item1 == null ? 0 : lists.item1.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }

                if (this is AmpVerb.Uninstall uninstall)
                {
                    num = 2;
                    num = -1640531527 + ((uninstall.item3 == null ? 0 : uninstall.item3.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((uninstall.item2 == null ? 0 : uninstall.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
                    num = -1640531527 + ((uninstall.item1 == null ? 0 : uninstall.item1.GetHashCode()) + ((num << 6) + (num >> 2)));
                    return num;
                }

                // Install: seed 0, then item4's hash, then item3, item2 and item1, so the options
                // enter first and are mixed most.
                AmpVerb.Install install = (AmpVerb.Install) this;
                num = 0;
                num = -1640531527 + (install.item4.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((install.item3 == null ? 0 : install.item3.GetHashCode()) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((install.item2 == null ? 0 : install.item2.GetHashCode()) + ((num << 6) + (num >> 2)));
                num = -1640531527 + ((install.item1 == null ? 0 : install.item1.GetHashCode()) + ((num << 6) + (num >> 2)));
                return num;
            }

            /// <summary>
            /// Calls the comparer overload with the generic equality comparer, so both hash forms
            /// agree and match what Equals compares.
            /// </summary>
            public sealed override int GetHashCode()
            {
                return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
            }

            /// <summary>
            /// Null or a non-AmpVerb argument gives false, and so do differing tags. Then each
            /// field is checked with string.Equals, which compares ordinally and treats two nulls
            /// as equal. comp reaches only the AmpOptions check, which ignores it.
            /// </summary>
            public bool Equals(object obj, IEqualityComparer comp)
            {
                AmpVerb other = obj as AmpVerb;
                if (other == null)
                {
                    return false;
                }

                if (this.Tag != other.Tag)
                {
                    return false;
                }

                if (this is AmpVerb.Lists lists)
                {
                    AmpVerb.Lists otherLists = (AmpVerb.Lists) other;
                    return string.Equals(lists.item1, otherLists.item1)
                           && string.Equals(lists.item2, otherLists.item2);
                }

                if (this is AmpVerb.Uninstall uninstall)
                {
                    AmpVerb.Uninstall otherUninstall = (AmpVerb.Uninstall) other;
                    return string.Equals(uninstall.item1, otherUninstall.item1)
                           && string.Equals(uninstall.item2, otherUninstall.item2)
                           && string.Equals(uninstall.item3, otherUninstall.item3);
                }

                AmpVerb.Install install = (AmpVerb.Install) this;
                AmpVerb.Install otherInstall = (AmpVerb.Install) other;
                return string.Equals(install.item1, otherInstall.item1)
                       && string.Equals(install.item2, otherInstall.item2)
                       && string.Equals(install.item3, otherInstall.item3)
                       && install.item4.Equals(otherInstall.item4, comp);
            }

            /// <summary>
            /// Performs the same tag and field checks as the comparer overload, so the two agree
            /// for any pair of AmpVerb values. A null argument gives false.
            /// </summary>
            public bool Equals(AmpVerb obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (this.Tag != obj.Tag)
                {
                    return false;
                }

                if (this is AmpVerb.Lists lists)
                {
                    AmpVerb.Lists otherLists = (AmpVerb.Lists) obj;
                    return string.Equals(lists.item1, otherLists.item1)
                           && string.Equals(lists.item2, otherLists.item2);
                }

                if (this is AmpVerb.Uninstall uninstall)
                {
                    AmpVerb.Uninstall otherUninstall = (AmpVerb.Uninstall) obj;
                    return string.Equals(uninstall.item1, otherUninstall.item1)
                           && string.Equals(uninstall.item2, otherUninstall.item2)
                           && string.Equals(uninstall.item3, otherUninstall.item3);
                }

                AmpVerb.Install install = (AmpVerb.Install) this;
                AmpVerb.Install otherInstall = (AmpVerb.Install) obj;
                return string.Equals(install.item1, otherInstall.item1)
                       && string.Equals(install.item2, otherInstall.item2)
                       && string.Equals(install.item3, otherInstall.item3)
                       && install.item4.Equals(otherInstall.item4);
            }

            /// <summary>
            /// The type test comes before delegating, so an object of another type gives false
            /// rather than an exception.
            /// </summary>
            public sealed override bool Equals(object obj)
            {
                AmpVerb other = obj as AmpVerb;
                return other != null && this.Equals(other);
            }

            /// <summary>
            /// Case carrying everything an install command needs. Its fields are readonly and set
            /// only by the internal constructor, so a value never changes after NewInstall returns
            /// it.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AmpVerb.InstallDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Install : AmpVerb
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item3;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly AmpOptions item4;

                [DebuggerNonUserCode]
                internal Install(string item1, string item2, string item3, AmpOptions item4)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                    this.item4 = item4;
                }

                /// <summary>
                /// Public read-only view of item1, the value createCommand places after -jar.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }

                /// <summary>
                /// Public read-only view of item2, the first quoted value after install.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }

                /// <summary>
                /// Public read-only view of item3, the second quoted value after install.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [DebuggerNonUserCode]
                public string Item3
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item3;
                    }
                }

                /// <summary>
                /// Public read-only view of item4, the options that toComand turns into trailing
                /// switches.
                /// </summary>
                [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
                [DebuggerNonUserCode]
                public AmpOptions Item4
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item4;
                    }
                }
            }

            /// <summary>
            /// Case for a list command: item1 fills the -jar slot and item2 the slot after list.
            /// Its readonly fields are set only in the internal constructor.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AmpVerb.ListsDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Lists : AmpVerb
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;

                [DebuggerNonUserCode]
                internal Lists(string item1, string item2)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }
            }

            /// <summary>
            /// Case for an uninstall command: item1 fills the -jar slot, and item2 and item3 follow
            /// uninstall. Its readonly fields are set only in the internal constructor.
            /// </summary>
            [Serializable]
            [SpecialName]
            [DebuggerTypeProxy(typeof(AmpVerb.UninstallDebugView))]
            [DebuggerDisplay("{__DebugDisplay(),nq}")]
            public class Uninstall : AmpVerb
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item1;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item2;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal readonly string item3;

                [DebuggerNonUserCode]
                internal Uninstall(string item1, string item2, string item3)
                {
                    this.item1 = item1;
                    this.item2 = item2;
                    this.item3 = item3;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
                [DebuggerNonUserCode]
                public string Item3
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this.item3;
                    }
                }
            }

            /// <summary>
            /// DebuggerTypeProxy on Install names this class, so a debugger shows these public
            /// properties instead of the hidden fields. It reads the wrapped case directly and
            /// keeps no state of its own.
            /// </summary>
            [SpecialName]
            internal class InstallDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal AmpVerb.Install _obj;

                [DebuggerNonUserCode]
                public InstallDebugView(AmpVerb.Install obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
                [DebuggerNonUserCode]
                public string Item3
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item3;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
                [DebuggerNonUserCode]
                public AmpOptions Item4
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item4;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for Lists, exposing its two fields as properties in the same way.
            /// </summary>
            [SpecialName]
            internal class ListsDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal AmpVerb.Lists _obj;

                [DebuggerNonUserCode]
                public ListsDebugView(AmpVerb.Lists obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }
            }

            /// <summary>
            /// Debugger proxy for Uninstall, exposing its three fields as properties in the same
            /// way.
            /// </summary>
            [SpecialName]
            internal class UninstallDebugView
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                internal AmpVerb.Uninstall _obj;

                [DebuggerNonUserCode]
                public UninstallDebugView(AmpVerb.Uninstall obj)
                {
                    this._obj = obj;
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
                [DebuggerNonUserCode]
                public string Item1
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item1;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 1)]
                [DebuggerNonUserCode]
                public string Item2
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item2;
                    }
                }

                [CompilationMapping(SourceConstructFlags.Field, 2, 2)]
                [DebuggerNonUserCode]
                public string Item3
                {
                    [DebuggerNonUserCode]
                    get
                    {
                        return this._obj.item3;
                    }
                }
            }
        }
    }
}
