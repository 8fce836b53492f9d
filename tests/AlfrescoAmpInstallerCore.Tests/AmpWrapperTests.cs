/*
 * Checks the argument string createCommand builds for each verb of the module tool.
 */
using AlfrescoAmpInstallerCore;
using Xunit;
using static AlfrescoAmpInstallerCore.AmpWrapper;

public class AmpWrapperTests
{
    [Fact]
    public void InstallWithEmptyConfigOptionsAddsOnlyPreview()
    {
        Library.ConfigFile config = Library.emptyConfig;
        Assert.Equal("Addons", config.Addons.Value);
        Assert.True(config.Packages.IsEmpty);
        // Install leaves two spaces between the quoted WAR and the first flag; with emptyConfig's
        // options only -preview follows.
        Assert.Equal("-jar \"m.jar\" install \"a.amp\" \"alfresco\"  -preview",
            createCommand(AmpVerb.NewInstall("m.jar", "a.amp", "alfresco", config.Options)));
    }

    [Fact]
    public void InstallFlagsComeInFixedOrder()
    {
        AmpOptions all = new AmpOptions(true, true, true, true, true);
        // Flags appear as force, directory, preview, verbose, nobackup, matching the order of the
        // AmpOptions constructor's arguments.
        Assert.Equal("-jar \"m.jar\" install \"addons\" \"w\"  -force -directory -preview -verbose -nobackup",
            createCommand(AmpVerb.NewInstall("m.jar", "addons", "w", all)));
    }

    [Fact]
    public void ListsAndUninstallQuoteEveryPath()
    {
        // List and uninstall take no options, so each string ends right after the quoted WAR.
        Assert.Equal("-jar \"mmt.jar\" list \"alfresco\"", createCommand(AmpVerb.NewLists("mmt.jar", "alfresco")));
        Assert.Equal("-jar \"mmt.jar\" uninstall \"mod.a\" \"alfresco\"",
            createCommand(AmpVerb.NewUninstall("mmt.jar", "mod.a", "alfresco")));
    }
}
