/*
 * Checks that executeCommand returns the command's standard output lines and writes its standard
 * error to Console.Error.
 */
using System;
using System.IO;
using AlfrescoAmpInstallerCore;
using Xunit;

public class ExecutorTests
{
    [Fact]
    public void ReturnsOutputLinesAndSendsErrorsToFormatter()
    {
        TextWriter original = Console.Error;
        StringWriter errors = new StringWriter();
        Console.SetError(errors);
        try
        {
            string[] lines = Executor.executeCommand("sh", "-c \"echo one; echo two; echo oops >&2\"");
            // The expected array holds two empty entries after the two echoed lines.
            Assert.Equal(new[] { "one", "two", "", "" }, lines);
        }
        finally
        {
            Console.SetError(original);
        }
        Assert.StartsWith("oops" + Environment.NewLine, errors.ToString());
    }
}
