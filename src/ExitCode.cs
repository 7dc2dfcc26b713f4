/*
 * Defines the integer codes that Main returns as the process exit code, and maps each one back to
 * its constant's name as text.
 */
namespace Siemens.Simatic.PlcSim.Advanced.AdapterConfigurator
{
    public static class ExitCode
    {
        public const int Ok = 0;
        public const int ArgumentLengthMismatch = -2;
        public const int ExceptionOccurred = -3;
        public const int NoCommandDefaultCase = -4;
        public const int CommandFailed = -5;
        /// <summary>
        /// Main starts with this value and returns it unchanged when it is not given exactly two
        /// arguments.
        /// </summary>
        public const int Undefined = -999999;

        public static string GetExitCode(int exitCode)
        {
            if ( exitCode == Undefined ) {
                return "Undefined";
            }
            switch ( exitCode ) {
                case Ok:
                    return "Ok";
                case ArgumentLengthMismatch:
                    return "ArgumentLengthMismatch";
                case ExceptionOccurred:
                    return "ExceptionOccurred";
                case NoCommandDefaultCase:
                    return "NoCommandDefaultCase";
                case CommandFailed:
                    return "CommandFailed";
                // A value with no matching constant, such as -1, yields an empty string rather
                // than a name.
                default:
                    return string.Empty;
            }
        }
    }
}
