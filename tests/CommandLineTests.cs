/*
 * Runs scmInvoker.exe as a separate mono process to check how it reports a bad command line, and
 * calls ProgramSettings.ParseArgs directly to check how the ten positional arguments and the
 * optional eleventh are read. ParseArgs fills static settings that keep their values from one call
 * to the next, and the last assertions rely on that.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace scmInvoker.Tests
{
    public class CommandLineTests
    {
        static Tuple<int, string> Uruchom(params string[] args)
        {
            // The arguments are joined with spaces and not quoted, so each one given here must be
            // free of spaces to reach the program as a single argument.
            Process proces = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scmInvoker.exe") + "\" " + string.Join(" ", args))
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            // Standard input is closed at once, so a read from it meets end of stream instead of
            // waiting.
            proces.StandardInput.Close();
            // Output is read to its end before WaitForExit, so the child can't block on a full
            // output pipe while the test waits for it to exit.
            string output = proces.StandardOutput.ReadToEnd();
            proces.WaitForExit();
            return Tuple.Create(proces.ExitCode, output.Trim());
        }

        [Fact]
        public void ProgramReportsCommandLineErrorsByOutputAndExitCode()
        {
            // With no arguments the message is printed but the exit code is still 0.
            Assert.Equal(Tuple.Create(0, "Error in command line"), Uruchom());

            // Command 1 is not recognized; in a mode other than silent this gives exit code 1 and
            // the message, and in silent mode the same exit code with nothing printed.
            Tuple<int, string> result = Uruchom("1", "other", "1", "a", "b", "c", "d", "e", "f", "0");
            Assert.Equal(1, result.Item1);
            Assert.StartsWith("Command not recognized!", result.Item2);

            Assert.Equal(Tuple.Create(1, ""), Uruchom("1", "silent", "1", "a", "b", "c", "d", "e", "f", "0"));
        }

        [Fact]
        public void ParseArgsNeedsTenArgumentsAndTakesAnOptionalXmlFile()
        {
            string[] args = { "3", "silent", "90204", "baza.fdb", "localhost", "SYSDBA", "haslo", "login", "tajne", "17" };
            Assert.False(ProgramSettings.ParseArgs(args.Take(9).ToArray()));

            // Positions used here: 0 version, 1 mode, 2 command, 3 database file, 8 service
            // password, 9 order Id, 10 XML file.
            Assert.True(ProgramSettings.ParseArgs(args.Concat(new[] { "plik.xml" }).ToArray()));
            Assert.Equal(3, ProgramSettings.RSDVersion);
            Assert.True(ProgramSettings.SilentMode);
            Assert.Equal(90204, ProgramSettings.CommandID);
            Assert.Equal("baza.fdb", ProgramSettings.DbName);
            Assert.Equal("tajne", ProgramSettings.ServerPassword);
            Assert.Equal(17, ProgramSettings.Id);
            Assert.Equal("plik.xml", ProgramSettings.XmlFileName);

            // Only the exact word "silent" is silent mode; without an 11th argument the file stays.
            args[1] = "Silent";
            Assert.True(ProgramSettings.ParseArgs(args));
            Assert.False(ProgramSettings.SilentMode);
            Assert.Equal("plik.xml", ProgramSettings.XmlFileName);
        }
    }
}
