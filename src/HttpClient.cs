/*
 * Builds raw-content addresses for files in GitHub repositories, downloads every asset of a GitHub
 * release into the current directory, and defines ReleaseInfo, a two-case F# union that records
 * whether a release lookup for an org, repo and version found a Release. download stores the token
 * on the shared client, then hands it to an AssetDownloader, which sends one authenticated request
 * per asset. ReleaseInfo carries its own structural equality and hashing, so two values with the
 * same case and fields compare equal.
 */
namespace AlfrescoAmpInstallerCore;
using System;
using System.Collections;
using System.Diagnostics;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using Octokit;

[CompilationMapping(SourceConstructFlags.Module)]
public static partial class HttpClient {
  [CompilationMapping(SourceConstructFlags.Value)]
  internal static ProductHeaderValue product {
    get {
      return HttpClient.productHeader;
    }
  }

  [CompilationMapping(SourceConstructFlags.Value)]
  internal static GitHubClient client {
    get {
      return HttpClient.gitHubClient;
    }
  }

  /// <summary>
  /// The branch is fixed, so the result is always the host, then owner/repo/master/path, joined by
  /// slashes with no escaping. For example, owner "o", repo "r" and path "docs/a.txt" end in
  /// "/o/r/master/docs/a.txt".
  /// </summary>
  internal static string createRawPath(string owner, string repo, string path) {
    string branch = "master";
    FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>> format = ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>>(new PrintfFormat<FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, FSharpFunc<string, string>>>>, Unit, string, string, Tuple<string, string, string, string>>("https://raw.githubusercontent.com/%s/%s/%s/%s"));
    // InvokeFast applies all four curried format arguments in one call, in the order they appear
    // in the format string.
    return FSharpFunc<string, string>.InvokeFast<string, string, string>(format, owner, repo, branch, path);
  }

  /// <summary>
  /// Sets the token on the shared GitHub client before any download, so later client calls in the
  /// program also carry it. SeqModule.Map is lazy, and ToList is what forces every download to run,
  /// one after another in asset order. The returned list holds the file names written, and the
  /// first failing asset throws and stops the rest.
  /// </summary>
  public static FSharpList<string> download(Release release, string pass) {
    client.Credentials = new Credentials(pass);
    return SeqModule.ToList<string>(SeqModule.Map<ReleaseAsset, string>(new HttpClient.AssetDownloader(pass), release.Assets));
  }

  [Serializable]
  internal sealed partial class AssetDownloader : FSharpFunc<ReleaseAsset, string> {
    /// <summary>
    /// The token copied in at construction and sent with every asset request this instance makes.
    /// </summary>
    public string pass;
    [DebuggerNonUserCode]
    internal AssetDownloader(string pass) {
      this.pass = pass;
    }

    public override string Invoke(ReleaseAsset asset) {
      // The asset's API url answers with its bytes only when an octet-stream is asked for, and
      // GitHub refuses requests without a User-Agent. The file goes to the current directory.
      using (System.Net.Http.HttpClient http = new System.Net.Http.HttpClient())
      using (System.Net.Http.HttpRequestMessage request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, asset.Url)) {
        // The token goes in the "token" authorization scheme on each request, independent of the
        // credentials set on the shared client.
        request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("token", pass);
        request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/octet-stream"));
        // The User-Agent reuses the name and version of the same product header the GitHub client
        // is built from.
        request.Headers.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue(product.Name, product.Version));
        // Send is synchronous, so each asset is fully fetched before Invoke returns.
        using (System.Net.Http.HttpResponseMessage response = http.Send(request)) {
          // Any non-success status throws here, before a file is created, so a failed request
          // leaves no empty file behind.
          response.EnsureSuccessStatusCode();
          // File.Create replaces an existing file with the same asset name, and assets that share
          // a name overwrite each other.
          using (System.IO.FileStream file = System.IO.File.Create(asset.Name)) {
            response.Content.ReadAsStream().CopyTo(file);
          }
        }
      }
      return asset.Name;
    }
  }

  /// <summary>
  /// Tag 0 is Valid and Tag 1 is NotFound, and both cases carry org, repo and version. Only Valid
  /// also holds the Release that was found.
  /// </summary>
  [Serializable]
  [DebuggerDisplay("{__DebugDisplay(),nq}")]
  [CompilationMapping(SourceConstructFlags.SumType)]
  public abstract class ReleaseInfo : IEquatable<ReleaseInfo>, IStructuralEquatable {
    [DebuggerNonUserCode]
    internal ReleaseInfo() { }

    [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
    public static ReleaseInfo NewValid(string _org, string _repo, string _version, Release item4) {
      return new HttpClient.ReleaseInfo.Valid(_org, _repo, _version, item4);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsValid {
      [DebuggerNonUserCode]
      get {
        return this is HttpClient.ReleaseInfo.Valid;
      }
    }

    [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
    public static ReleaseInfo NewNotFound(string _org, string _repo, string _version) {
      return new HttpClient.ReleaseInfo.NotFound(_org, _repo, _version);
    }

    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public bool IsNotFound {
      [DebuggerNonUserCode]
      get {
        return this is HttpClient.ReleaseInfo.NotFound;
      }
    }

    /// <summary>
    /// Tag is derived from the runtime type rather than stored: anything that is not NotFound
    /// reports 0.
    /// </summary>
    [DebuggerNonUserCode]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public int Tag {
      [DebuggerNonUserCode]
      get {
        int result;
        if (this is HttpClient.ReleaseInfo.NotFound) {
          result = 1;
        } else {
          result = 0;
        }
        return result;
      }
    }

    [DebuggerNonUserCode]
    internal object __DebugDisplay() {
      // "%+0.8A" prints the value structurally, limited in depth, so large Release objects do not
      // flood the debugger view.
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReleaseInfo, string>>(new PrintfFormat<FSharpFunc<ReleaseInfo, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
    }

    public override string ToString() {
      return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ReleaseInfo, string>>(new PrintfFormat<FSharpFunc<ReleaseInfo, string>, Unit, string, string, ReleaseInfo>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Mixes a new hash into the running value by adding the current value shifted left 6 and right
    /// 2, plus a fixed constant. Overflow wraps silently in unchecked arithmetic. For example,
    /// combineHash(0, h) gives the constant plus h.
    /// </summary>
    private static int combineHash(int num, int hash) {
      return -1640531527 + (hash + ((num << 6) + (num >> 2)));
    }

    private static int hashOf(string text) {
      // A null string contributes 0, so null fields hash without throwing.
      return text != null ? text.GetHashCode() : 0;
    }

    /// <summary>
    /// Fields are folded in reverse order, starting with the Release for Valid. The starting value
    /// is 0 for Valid and 1 for NotFound, so the two cases with equal strings usually hash
    /// differently. The Release is hashed through the passed comparer, while the strings always use
    /// their own GetHashCode.
    /// </summary>
    public int GetHashCode(IEqualityComparer comp) {
      int num;
      if (this is HttpClient.ReleaseInfo.Valid valid) {
        num = 0;
        num = combineHash(num, LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<Release>(comp, valid.item4));
        num = combineHash(num, hashOf(valid._version));
        num = combineHash(num, hashOf(valid._repo));
        num = combineHash(num, hashOf(valid._org));
        return num;
      }
      HttpClient.ReleaseInfo.NotFound notFound = (HttpClient.ReleaseInfo.NotFound)this;
      num = 1;
      num = combineHash(num, hashOf(notFound._version));
      num = combineHash(num, hashOf(notFound._repo));
      num = combineHash(num, hashOf(notFound._org));
      return num;
    }

    public sealed override int GetHashCode() {
      return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Returns false for null or for a non-ReleaseInfo argument. Tags are compared first, which is
    /// what makes the casts below safe. Strings use ordinal string.Equals, where two nulls are
    /// equal, and the Release goes through the passed comparer.
    /// </summary>
    public bool Equals(object obj, IEqualityComparer comp) {
      HttpClient.ReleaseInfo y = obj as HttpClient.ReleaseInfo;
      if (y == null) {
        return false;
      }
      if (Tag != y.Tag) {
        return false;
      }
      if (this is HttpClient.ReleaseInfo.Valid valid) {
        HttpClient.ReleaseInfo.Valid valid2 = (HttpClient.ReleaseInfo.Valid)y;
        return string.Equals(valid._org, valid2._org)
          && string.Equals(valid._repo, valid2._repo)
          && string.Equals(valid._version, valid2._version)
          && LanguagePrimitives.HashCompare.GenericEqualityWithComparerIntrinsic<Release>(comp, valid.item4, valid2.item4);
      }
      HttpClient.ReleaseInfo.NotFound notFound = (HttpClient.ReleaseInfo.NotFound)this;
      HttpClient.ReleaseInfo.NotFound notFound2 = (HttpClient.ReleaseInfo.NotFound)y;
      return string.Equals(notFound._org, notFound2._org)
        && string.Equals(notFound._repo, notFound2._repo)
        && string.Equals(notFound._version, notFound2._version);
    }

    /// <summary>
    /// Same as the comparer overload, except the Release is compared with the default structural
    /// equality.
    /// </summary>
    public bool Equals(HttpClient.ReleaseInfo obj) {
      if (obj == null) {
        return false;
      }
      if (Tag != obj.Tag) {
        return false;
      }
      if (this is HttpClient.ReleaseInfo.Valid valid) {
        HttpClient.ReleaseInfo.Valid valid2 = (HttpClient.ReleaseInfo.Valid)obj;
        return string.Equals(valid._org, valid2._org)
          && string.Equals(valid._repo, valid2._repo)
          && string.Equals(valid._version, valid2._version)
          && LanguagePrimitives.HashCompare.GenericEqualityERIntrinsic<Release>(valid.item4, valid2.item4);
      }
      HttpClient.ReleaseInfo.NotFound notFound = (HttpClient.ReleaseInfo.NotFound)this;
      HttpClient.ReleaseInfo.NotFound notFound2 = (HttpClient.ReleaseInfo.NotFound)obj;
      return string.Equals(notFound._org, notFound2._org)
        && string.Equals(notFound._repo, notFound2._repo)
        && string.Equals(notFound._version, notFound2._version);
    }

    /// <summary>
    /// Delegates to the typed overload, so both overrides agree, with GetHashCode using the default
    /// generic comparer.
    /// </summary>
    public sealed override bool Equals(object obj) {
      if (obj is HttpClient.ReleaseInfo) {
        return Equals((HttpClient.ReleaseInfo)obj);
      }
      return false;
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Valid : HttpClient.ReleaseInfo {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _org;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _repo;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _version;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly Release item4;
      [DebuggerNonUserCode]
      internal Valid(string _org, string _repo, string _version, Release item4) {
        this._org = _org;
        this._repo = _repo;
        this._version = _version;
        this.item4 = item4;
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
      [DebuggerNonUserCode]
      public string org {
        [DebuggerNonUserCode]
        get {
          return _org;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
      [DebuggerNonUserCode]
      public string repo {
        [DebuggerNonUserCode]
        get {
          return _repo;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 2)]
      [DebuggerNonUserCode]
      public string version {
        [DebuggerNonUserCode]
        get {
          return _version;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 0, 3)]
      [DebuggerNonUserCode]
      public Release Item4 {
        [DebuggerNonUserCode]
        get {
          return item4;
        }
      }
    }

    [Serializable]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class NotFound : HttpClient.ReleaseInfo {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _org;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _repo;
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal readonly string _version;
      [DebuggerNonUserCode]
      internal NotFound(string _org, string _repo, string _version) {
        this._org = _org;
        this._repo = _repo;
        this._version = _version;
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
      [DebuggerNonUserCode]
      public string org {
        [DebuggerNonUserCode]
        get {
          return _org;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
      [DebuggerNonUserCode]
      public string repo {
        [DebuggerNonUserCode]
        get {
          return _repo;
        }
      }

      [CompilationMapping(SourceConstructFlags.Field, 1, 2)]
      [DebuggerNonUserCode]
      public string version {
        [DebuggerNonUserCode]
        get {
          return _version;
        }
      }
    }
  }
}
