using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RenraDex.Tests
{
    /// <summary>Runs each part's built RenraDex as a process, from a fresh working folder that holds the stand-in library.</summary>
    public class ProgramTests
    {
        private static (int ExitCode, string Output) Run(string Part, string WorkFolder, params string[] Args)
        {
            // tests/RenraDex.Tests/bin/<Configuration>/net10.0 -> <Part>/bin/<Configuration>/net10.0
            DirectoryInfo Output = new DirectoryInfo(AppContext.BaseDirectory);
            // Five Parent steps climb from the test output folder to the folder above tests, and
            // the configuration and framework folder names are reused for the part's own output
            // path.
            string PartOutput = Path.Combine(Output.Parent.Parent.Parent.Parent.Parent.FullName, Part, "bin", Output.Parent.Name, Output.Name);
            File.Copy(Path.Combine(PartOutput, "PrivobexSoftwareActivate.dll"), Path.Combine(WorkFolder, "PrivobexSoftwareActivate.dll"), true);

            ProcessStartInfo Start = new ProcessStartInfo(Path.Combine(PartOutput, "RenraDex"), Args)
            {
                WorkingDirectory = WorkFolder,
                RedirectStandardOutput = true,
            };
            using Process Program = Process.Start(Start);
            // Output is read to the end before WaitForExit, so a full pipe cannot block the child.
            string Text = Program.StandardOutput.ReadToEnd();
            Program.WaitForExit();
            return (Program.ExitCode, Text);
        }

        private static string NewWorkFolder() => Directory.CreateTempSubdirectory("RenraDex").FullName;

        [Theory]
        [InlineData("001_RenraDex")]
        [InlineData("002_RenraDex")]
        public void NoArgumentsPrintsUsageAndExitsWithMinusOne(string Part)
        {
            (int ExitCode, string Output) = Run(Part, NewWorkFolder());

            // A process exit of -1 reads as 255 where the exit status is kept in one byte.
            Assert.Equal(255, ExitCode);
            Assert.Contains("The below is checking Software with SN Key", Output);
            Assert.Contains("PrivobexKeyWedge.exe /q /k RG1XXV0038", Output);
        }

        [Theory]
        [InlineData("001_RenraDex")]
        [InlineData("002_RenraDex")]
        public void UnsignedLibraryHoldsBackTheKeyDelete(string Part)
        {
            string WorkFolder = NewWorkFolder();
            string GKey = Path.Combine(WorkFolder, ".\\GK.key");
            File.WriteAllText(GKey, "GK key");

            (int ExitCode, string Output) = Run(Part, WorkFolder, "/d", "/k");

            Assert.Equal(0, ExitCode);
            // The whole output must be this single line, so nothing else was printed.
            Assert.Equal("Privobex Digital Sign has problem!" + Environment.NewLine, Output);
            // The key file is still there, so no delete took place.
            Assert.True(File.Exists(GKey));
        }
    }
}
