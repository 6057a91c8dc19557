/*
 * Removes two user-level environment variables when run.
 */
using System;

namespace Uninstall
{
    class Program
    {
        static void Main(string[] args)
        {
            // A null value deletes the variable, and User scope makes the removal last after this
            // process exits.
            Environment.SetEnvironmentVariable("FD_CALCHOOK_CMD2", null, EnvironmentVariableTarget.User);
            Environment.SetEnvironmentVariable("FD_CALCHOOK_STRUXML", null, EnvironmentVariableTarget.User);
        }
    }
}
