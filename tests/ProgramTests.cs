/*
 * Runs the configurator's entry point in-process with command-line arguments, then checks the exit
 * code it returns and the list file the adapter library keeps of switched-on adapters. Each test
 * first puts the list into a known state with one command, then runs the command under test and
 * reads the file back. The adapter tests need a network interface named lo, because enabling or
 * disabling fails on any name the machine lacks.
 */
using System;
using System.IO;
using Siemens.Simatic.PlcSim.Advanced;
using Siemens.Simatic.PlcSim.Advanced.AdapterConfigurator;
using Xunit;

namespace AdapterConfigurator.Tests
{
    // One class, so the tests that share the stand-in's list never run at once.
    public class ProgramTests
    {
        /// <summary>
        /// Calls Main through reflection on the assembly that defines ExitCode, so its int result
        /// is checked without starting a process.
        /// </summary>
        private static int Run(params string[] args) =>
            (int)typeof(ExitCode).Assembly.EntryPoint.Invoke(null, new object[] { args });

        /// <summary>
        /// A missing file reads as no adapters, which is the state ResetNetworkSettings leaves by
        /// deleting it.
        /// </summary>
        private static string[] Listed() =>
            File.Exists(IConfigureAdaptersNETImpl.SwitchedOnListPath) ?
                File.ReadAllLines(IConfigureAdaptersNETImpl.SwitchedOnListPath) : Array.Empty<string>();

        [Fact]
        public void EnableVirtualSwitchListsTheAdapter()
        {
            // Reset deletes the list, so the check below sees only what the enable step wrote.
            Run("ResetVirtualSwitchAndIPv6", "lo");
            Assert.Equal(ExitCode.Ok, Run("EnableVirtualSwitch", "lo"));
            Assert.Contains("lo", Listed());
        }

        [Fact]
        public void DisableVirtualSwitchUnlistsTheAdapter()
        {
            Run("EnableVirtualSwitch", "lo");
            Assert.Equal(ExitCode.Ok, Run("DisableVirtualSwitch", "lo"));
            Assert.DoesNotContain("lo", Listed());
        }

        [Fact]
        public void ResetAndEnableVirtualSwitchListsTheAdapter()
        {
            Run("DisableVirtualSwitch", "lo");
            Assert.Equal(ExitCode.Ok, Run("ResetAndEnableVirtualSwitch", "lo"));
            // Reset deletes the file before enabling, so the list holds exactly one line.
            Assert.Equal(new[] { "lo" }, Listed());
        }

        [Fact]
        public void ResetVirtualSwitchAndIPv6EmptiesTheList()
        {
            Run("EnableVirtualSwitch", "lo");
            // The test expects Ok with a name that matches no interface, so reset succeeds
            // whatever name it gets.
            Assert.Equal(ExitCode.Ok, Run("ResetVirtualSwitchAndIPv6", "any"));
            Assert.Empty(Listed());
        }

        [Fact]
        public void UnknownAdapterFails()
        {
            Assert.Equal(ExitCode.CommandFailed, Run("EnableVirtualSwitch", "nosuch"));
        }

        [Fact]
        public void BadInputGetsItsCode()
        {
            Assert.Equal(ExitCode.Undefined, Run("EnableVirtualSwitch"));
            Assert.Equal(ExitCode.Undefined, Run("EnableVirtualSwitch", "lo", "lo"));
            // A command of exactly the maximum length passes the length check but names no
            // command; one character more is refused on length first.
            Assert.Equal(ExitCode.ExceptionOccurred, Run(new string('x', Settings.MaxCommandLength), "lo"));
            Assert.Equal(ExitCode.ArgumentLengthMismatch, Run(new string('x', Settings.MaxCommandLength + 1), "lo"));
            Assert.Equal(ExitCode.CommandFailed, Run("EnableVirtualSwitch", new string('x', Settings.MaxAdapterNameLength)));
            Assert.Equal(ExitCode.ArgumentLengthMismatch, Run("EnableVirtualSwitch", new string('x', Settings.MaxAdapterNameLength + 1)));
            Assert.Equal(ExitCode.ExceptionOccurred, Run("NoSuchCommand", "lo"));
            // A numeric command gets NoCommandDefaultCase rather than ExceptionOccurred, and the
            // next line shows command names match regardless of case.
            Assert.Equal(ExitCode.NoCommandDefaultCase, Run("7", "lo"));
            Assert.Equal(ExitCode.Ok, Run("enablevirtualswitch", "lo"));
        }

        [Theory]
        [InlineData(ExitCode.Ok, "Ok")]
        [InlineData(ExitCode.ArgumentLengthMismatch, "ArgumentLengthMismatch")]
        [InlineData(ExitCode.ExceptionOccurred, "ExceptionOccurred")]
        [InlineData(ExitCode.NoCommandDefaultCase, "NoCommandDefaultCase")]
        [InlineData(ExitCode.CommandFailed, "CommandFailed")]
        [InlineData(ExitCode.Undefined, "Undefined")]
        [InlineData(-1, "")]
        public void GetExitCodeNamesTheCode(int exitCode, string name)
        {
            // Unknown codes such as -1 map to an empty string.
            Assert.Equal(name, ExitCode.GetExitCode(exitCode));
        }
    }
}
