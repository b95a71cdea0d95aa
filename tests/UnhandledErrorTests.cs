/*
 * Exporting onto a folder must reach the page as a script error without ending the app, and a
 * later export must still work.
 */
using System;
using System.IO;
using Xunit;

namespace SilverlightApplication1.Tests
{
    public class UnhandledErrorTests
    {
        [Fact]
        public void ExportIntoAFolderIsReportedToThePageAndTheAppGoesOn()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // The name already has an extension, so it is used as given, and its double quotes
            // test how the error script is quoted.
            string target = Path.Combine(folder, "say \"hi\".xls");
            Directory.CreateDirectory(target);
            // This is the runtime's own message for the same failure, and the script error must
            // contain it.
            string message = Assert.Throws<UnauthorizedAccessException>(() => File.OpenWrite(target)).Message;

            (int exitCode, string _, string error) = HostRun.Run("Export", target, "Export", Path.Combine(folder, "out"));

            // The output on standard error is the script that the host page was handed through
            // Eval.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application ", error);
            // Double quotes in the message reach the script as apostrophes.
            Assert.Contains(message.Replace('"', '\''), error);
            Assert.DoesNotContain("\"hi\"", error);
            // Exit code 0 and the second file show that the handler marked the exception handled
            // and the app went on.
            Assert.True(File.Exists(Path.Combine(folder, "out.xls")));
            Assert.Equal(0, exitCode);
        }
    }
}
