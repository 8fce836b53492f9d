/*
 * Turns a text listing of installed modules into ModuleInfo values. parseModuleInfo cuts the
 * listing at each "Module '" header and passes the pieces to parseModules, which reads the name,
 * install target and version from each piece's lines. Both steps are lazy, so the parsing happens
 * only as the result is enumerated. Any KeyNotFoundException for a piece that lacks a "Version: "
 * or "installed in" line is also raised then, not at the call. ModuleInfo is an immutable value
 * whose equality, hashing and ordering all use its three strings, compared ordinally.
 */
namespace AlfrescoAmpInstallerCore {
  using Microsoft.FSharp.Core;
  using global::System;
  using global::System.Collections;
  using global::System.Collections.Generic;
  using global::System.Linq;
  using global::System.Text.RegularExpressions;
  
  
  public static class ModuleParser {
    
    /// <summary>
    /// The trim and findLine helpers are built here and shared with parseModules. trim removes
    /// whitespace and then single quotes at either end. findLine returns the first line containing
    /// the key, so an earlier line that happens to contain it wins. It throws KeyNotFoundException
    /// if no line does.
    /// </summary>
    public static IEnumerable<global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo> parseModuleInfo(string token) {
      Func<string, string> trim = x => x.Trim().TrimStart('\'').TrimEnd('\'');
      Func<string, IList<string>, string> findLine = (key, lines) => {
        foreach (string line in lines) {
          if (line.Contains(key)) {
            return line;
          }
        }
        throw new KeyNotFoundException();
      };
      // Splitting on "Module '" leaves the text before the first header as its own piece. That
      // piece is no module and is skipped, so a listing with no modules yields none.
      global::System.Collections.Generic.IEnumerable<string> modules = global::System.Text.RegularExpressions.Regex.Split(token, "Module '").Skip(1).Select(trim).Where(x => !string.IsNullOrEmpty(x));
      // Nothing is parsed yet. The pieces are trimmed and filtered only when the caller enumerates
      // the result.
      return parseModules(trim, findLine, modules);
    }
    
    private static IEnumerable<global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo> parseModules(Func<string, string> trim, Func<string, IList<string>, string> findLine, IEnumerable<string> modules) {
      foreach (string m in modules) {
        // Lines are split on '\n' only. A trailing '\r' stays on each line until Trim in trim or
        // cleanVersion removes it.
        List<string> lines = m.Split('\n').ToList();
        string version = findLine("Version: ", lines);
        string name = findLine("installed in", lines);
        // Take the line "org.foo' installed in 'C:\x.war'". Splitting on "installed in" gives
        // "org.foo' " and " 'C:\x.war'", and trim turns these into "org.foo" and "C:\x.war". A
        // line that contains the key has at least two parts, so names[1] exists.
        string[] names = global::System.Text.RegularExpressions.Regex.Split(name, "installed in").Select(trim).ToArray();
        // For "   - Version: 1.0", Trim gives "- Version: 1.0". TrimStart drops the dash, Replace
        // removes "Version:", and the last Trim leaves "1.0".
        Func<string, string> cleanVersion = text => text.Trim().TrimStart('-').Replace("Version:", global::System.String.Empty).Trim();
        // This is yield return, so a malformed piece throws only when the enumeration reaches it.
        // Modules before it have already been produced.
        yield return new ModuleInfo(names[0], names[1], cleanVersion(version));
      }
    }
    
    [global::System.Serializable()]
    [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
    public sealed class ModuleInfo : global::System.IEquatable<global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo>, global::System.IComparable, global::System.IComparable<global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo>, global::System.Collections.IStructuralEquatable, global::System.Collections.IStructuralComparable {
      
      internal readonly string name;
      
      internal readonly string target;
      
      internal readonly string version;
      
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
      public string Name {
        get {
          return this.name;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
      public string Target {
        get {
          return this.target;
        }
      }
      
      [global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
      public string Version {
        get {
          return this.version;
        }
      }
      
      public ModuleInfo(string name, string target, string version) {
        this.name = name;
        this.target = target;
        this.version = version;
      }
      
      public override string ToString() {
        // Uses the F# "%+A" structured format, which prints the record with its field names and
        // values.
        return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo, string>, global::Microsoft.FSharp.Core.Unit, string, string, global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo>("%+A")).Invoke(this);
      }
      
      /// <summary>
      /// A null argument sorts before any instance. Fields are compared ordinally in the order
      /// name, target, version, so version "10.0" sorts before "9.0".
      /// </summary>
      public int CompareTo(global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo obj) {
        if (obj == null) {
          return 1;
        }
        int num = global::System.String.CompareOrdinal(this.name, obj.name);
        if (num != 0) {
          return num;
        }
        num = global::System.String.CompareOrdinal(this.target, obj.target);
        if (num != 0) {
          return num;
        }
        return global::System.String.CompareOrdinal(this.version, obj.version);
      }
      
      /// <summary>
      /// The argument is cast directly, so an object of another type throws InvalidCastException
      /// rather than returning a result.
      /// </summary>
      public int CompareTo(object obj) {
        return this.CompareTo(((global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo)(obj)));
      }
      
      /// <summary>
      /// The comparer is ignored, and the result is the same as the typed CompareTo.
      /// </summary>
      public int CompareTo(object obj, global::System.Collections.IComparer comp) {
        return this.CompareTo(((global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo)(obj)));
      }
      
      /// <summary>
      /// The comparer is ignored. Version, target and name are mixed in that fixed order, and a
      /// null field adds 0.
      /// </summary>
      public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
        int num = 0;
        num = -1640531527 + (hashOf(this.version) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (hashOf(this.target) + ((num << 6) + (num >> 2)));
        num = -1640531527 + (hashOf(this.name) + ((num << 6) + (num >> 2)));
        return num;
      }
      
      private static int hashOf(string value) {
        return value == null ? 0 : value.GetHashCode();
      }
      
      public sealed override int GetHashCode() {
        return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
      }
      
      public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
        global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo moduleInfo = obj as global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo;
        if (moduleInfo != null) {
          return this.Equals(moduleInfo);
        }
        else {
          return false;
        }
      }
      
      /// <summary>
      /// Ordinal string equality matches the ordinal CompareTo, so equal values compare as 0 and
      /// hash alike.
      /// </summary>
      public bool Equals(global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo obj) {
        if (obj == null) {
          return false;
        }
        return global::System.String.Equals(this.name, obj.name)
          && global::System.String.Equals(this.target, obj.target)
          && global::System.String.Equals(this.version, obj.version);
      }
      
      public sealed override bool Equals(object obj) {
        global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo moduleInfo = obj as global::AlfrescoAmpInstallerCore.ModuleParser.ModuleInfo;
        if (moduleInfo != null) {
          return this.Equals(moduleInfo);
        }
        else {
          return false;
        }
      }
    }
  }
}
