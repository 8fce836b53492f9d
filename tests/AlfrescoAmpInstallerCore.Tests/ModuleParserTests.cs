/*
 * Checks how parseModuleInfo splits the module tool's list output into ModuleInfo records.
 */
using System.Collections.Generic;
using System.Linq;
using AlfrescoAmpInstallerCore;
using Xunit;

public class ModuleParserTests
{
    [Fact]
    public void ParsesEachModuleBlockAndPrintsItAsRecord()
    {
        // Each block starts at a Module header naming the module and its target; the second block
        // lacks Title and adds Install Date, yet only Name, Target and Version are checked.
        string text = "Module 'a' installed in '/w'\n   -    Title:        A\n   -    Version:      1.0\n"
            + "Module 'b' installed in '/w'\n   -    Version:      2.1\n   -    Install Date: today\n";
        ModuleParser.ModuleInfo[] modules = ModuleParser.parseModuleInfo(text).ToArray();
        Assert.Equal(new[] { "a", "b" }, modules.Select(m => m.Name));
        Assert.Equal(new[] { "/w", "/w" }, modules.Select(m => m.Target));
        Assert.Equal(new[] { "1.0", "2.1" }, modules.Select(m => m.Version));
        string printed = modules[0].ToString();
        Assert.Contains("Name = \"a\"", printed);
        Assert.Contains("Target = \"/w\"", printed);
        Assert.Contains("Version = \"1.0\"", printed);
    }

    [Fact]
    public void BlockWithoutVersionThrowsWhenEnumerated()
    {
        // The sequence is lazy: the missing Version surfaces as KeyNotFoundException only once
        // ToList enumerates it.
        IEnumerable<ModuleParser.ModuleInfo> modules = ModuleParser.parseModuleInfo("Module 'a' installed in '/w'\n   -    Title: A\n");
        Assert.Throws<KeyNotFoundException>(() => modules.ToList());
    }

    [Fact]
    public void TextBeforeFirstModuleIsNoModule()
    {
        // Lines before the first Module header are dropped, so output with no header yields no
        // module.
        Assert.Empty(ModuleParser.parseModuleInfo("No modules are installed in this WAR file\n"));
        Assert.Equal(new[] { "a" }, ModuleParser.parseModuleInfo("Listing modules\nModule 'a' installed in '/w'\n   -    Version: 1.0\n").Select(m => m.Name));
    }
}
