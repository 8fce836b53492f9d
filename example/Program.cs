// Runs the library's jobs together against the stand-ins in stubs/. Arguments: the GitHub base
// address, token, owner, repo, tag, the module tool's jar and a work folder.
using System;
using System.IO;
using System.Linq;
using AlfrescoAmpInstallerCore;
using Octokit;
using static AlfrescoAmpInstallerCore.AmpWrapper;

// Fetches one GitHub release, downloads its assets into an add-ons folder, installs that folder
// into a WAR folder with the module tool, lists the modules, uninstalls the first one and lists
// again. It returns 1 if the release is not found, 0 otherwise.
string token = args[1], owner = args[2], repo = args[3], tag = args[4];
string jar = Path.GetFullPath(args[5]), work = Path.GetFullPath(args[6]);
GitHubClient github = new GitHubClient(new ProductHeaderValue("amp-installer-example"), new Uri(args[0]));
github.Credentials = new Credentials(token);
// Declared outside the try so the try can assign it; the catch returns, so after this block it
// always holds the Valid case.
HttpClient.ReleaseInfo info;
try
{
    info = HttpClient.ReleaseInfo.NewValid(owner, repo, tag, await github.Repository.Release.Get(owner, repo, tag));
}
catch (NotFoundException)
{
    Console.WriteLine(HttpClient.ReleaseInfo.NewNotFound(owner, repo, tag));
    return 1;
}

string addons = Path.Combine(work, Library.emptyConfig.Addons.Value);
string war = Path.Combine(work, "alfresco");
Directory.CreateDirectory(addons);
Directory.CreateDirectory(war);
// download saves each asset in the current directory, so the add-ons folder must be current before
// the next line.
Directory.SetCurrentDirectory(addons);
// Item4 is the Release passed to NewValid above.
Console.WriteLine("Downloaded: " + string.Join(", ", HttpClient.download(((HttpClient.ReleaseInfo.Valid) info).Item4, token)));

// Flags map in order to force, directory, preview, verbose and nobackup, so only -directory and
// -preview are set, since a folder rather than one AMP is passed.
AmpOptions options = new AmpOptions(false, true, true, false, false);
foreach (string line in Executor.executeCommand("java", createCommand(AmpVerb.NewInstall(jar, addons, war, options))))
{
    Console.WriteLine(line);
}

ModuleParser.ModuleInfo[] List()
{
    string text = string.Join("\n", Executor.executeCommand("java", createCommand(AmpVerb.NewLists(jar, war))));
    ModuleParser.ModuleInfo[] modules = ModuleParser.parseModuleInfo(text).ToArray();
    Console.WriteLine(modules.Length + " installed:");
    foreach (ModuleParser.ModuleInfo module in modules)
    {
        Console.WriteLine(module);
    }
    return modules;
}

Executor.executeCommand("java", createCommand(AmpVerb.NewUninstall(jar, List()[0].Name, war)));
List();
return 0;
