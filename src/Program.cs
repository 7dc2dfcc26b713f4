/*
 * Runs one network-adapter command given on the command line and returns an ExitCode value. Main
 * needs exactly two arguments, a command name and an adapter name. The command is parsed
 * case-insensitively into Settings.Command and passed to the configuration object created at
 * startup. Its boolean results become Ok or CommandFailed, and any exception becomes
 * ExceptionOccurred.
 */
using System;
using static Siemens.Simatic.PlcSim.Advanced.AdapterConfigurator.Settings;

namespace Siemens.Simatic.PlcSim.Advanced.AdapterConfigurator
{
    internal class Program
    {
        private static IConfigureAdaptersNET ConfigureCommunicationAdapters;

        private static int Main(string[] args)
        {
            ConfigureCommunicationAdapters = new IConfigureAdaptersNETImpl();
            int exitCode = ExitCode.Undefined;
            string command = "";
            string adapterName = "";

            if ( args.Length == 2 ) {
                try {
                    command = args[0];
                    adapterName = args[1];
                    // Limits are checked before parsing, so a 51-character command returns
                    // ArgumentLengthMismatch without running anything.
                    if ( command.Length > MaxCommandLength || adapterName.Length > MaxAdapterNameLength ) {
                        return ExitCode.ArgumentLengthMismatch;
                    }

                    // An unknown name throws ArgumentException, which the catch below turns into
                    // ExceptionOccurred.
                    object commandEnumObject = Enum.Parse(typeof(Command), command, true);

                    if ( commandEnumObject is Command commandEnum ) {
                        switch ( commandEnum ) {
                            case Command.EnableVirtualSwitch:
                                exitCode = ConfigureCommunicationAdapters.ConfigureVirtualSwitch(adapterName,
                                    enableVirtualSwitch: true) ? ExitCode.Ok : ExitCode.CommandFailed;
                                break;
                            case Command.ResetAndEnableVirtualSwitch:
                                // The reset's result is discarded; only the enable step decides
                                // the exit code.
                                ConfigureCommunicationAdapters.ResetNetworkSettings();
                                exitCode = ConfigureCommunicationAdapters.ConfigureVirtualSwitch(adapterName,
                                    enableVirtualSwitch: true) ? ExitCode.Ok : ExitCode.CommandFailed;
                                break;
                            case Command.DisableVirtualSwitch:
                                exitCode = ConfigureCommunicationAdapters.ConfigureVirtualSwitch(adapterName,
                                    enableVirtualSwitch: false) ? ExitCode.Ok : ExitCode.CommandFailed;
                                break;
                            case Command.ResetVirtualSwitchAndIPv6:
                                exitCode = ConfigureCommunicationAdapters.ResetNetworkSettings() ?
                                    ExitCode.Ok : ExitCode.CommandFailed;
                                break;
                            // Enum.Parse also accepts numeric text such as "9", giving an unnamed
                            // value that lands here.
                            default:
                                exitCode = ExitCode.NoCommandDefaultCase;
                                break;
                        }
                    }
                    else {
                        exitCode = ExitCode.NoCommandDefaultCase;
                    }
                }
                catch ( Exception ) {
                    exitCode = ExitCode.ExceptionOccurred;
                }
            }

            return exitCode;
        }
    }
}
