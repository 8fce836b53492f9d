/*
 * Runs an external program and waits for it to exit, returning its standard output split into
 * lines. Each standard error line is reported as it arrives, through an F# function that wraps the
 * text as an error message for Formatter.writeMessage.
 */
namespace AlfrescoAmpInstallerCore
{
    using System;
    using System.Diagnostics;
    using System.Text;

    public static class Executor
    {
        /// <summary>
        /// Returning null stands in for F# unit, which has that runtime representation.
        /// </summary>
        internal static Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> writeError { get; } = Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>.FromConverter(new Converter<string, Microsoft.FSharp.Core.Unit>(text => { Formatter.writeMessage(Formatter.Message.NewError(text)); return null; }));
        internal static Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit> writeInfo { get; } = Microsoft.FSharp.Core.FSharpFunc<string, Microsoft.FSharp.Core.Unit>.FromConverter(new Converter<string, Microsoft.FSharp.Core.Unit>(text => { Formatter.writeMessage(Formatter.Message.NewInfo(text)); return null; }));

        public static string[] executeCommand(string cmd, string args)
        {
            StringBuilder stdout_builder = new StringBuilder();
            ProcessStartInfo inf = new ProcessStartInfo();
            inf.FileName = cmd;
            inf.Arguments = args;
            inf.RedirectStandardOutput = true;
            inf.UseShellExecute = false;
            inf.RedirectStandardError = true;
            // Every line gets a newline appended, including the final null sent at end of stream.
            DataReceivedEventHandler stdout_handler = (sender, e) => stdout_builder.AppendLine(e.Data);
            // Error lines are not kept in the returned array.
            DataReceivedEventHandler stderr_handler = (sender, e) => Executor.writeError.Invoke(e.Data);
            using Process p = new Process();
            p.StartInfo = inf;
            p.Start();
            p.OutputDataReceived += stdout_handler;
            p.BeginOutputReadLine();
            p.ErrorDataReceived += stderr_handler;
            p.BeginErrorReadLine();
            // Without a timeout, this also waits for both asynchronous readers to reach end of
            // stream, so the builder is complete before the split.
            p.WaitForExit();
            // The split keeps any '\r' from a "\r\n" newline and produces trailing empty entries.
            return stdout_builder.ToString().Split('\n');
        }
    }
}
