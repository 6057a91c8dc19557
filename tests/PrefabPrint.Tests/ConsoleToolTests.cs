using System;
using System.Reflection;
using Xunit;

namespace PrefabPrint.Tests
{
    public class ConsoleToolTests
    {
        [Fact]
        public void UninstallClearsTheCalculationHookVariablesAndExits()
        {
            Assembly uninstall = Assembly.Load("Uninstall");
            uninstall.EntryPoint.Invoke(null, new object[] { new string[0] });
            Assert.Null(Environment.GetEnvironmentVariable("FD_CALCHOOK_CMD2", EnvironmentVariableTarget.User));
            Assert.Null(Environment.GetEnvironmentVariable("FD_CALCHOOK_STRUXML", EnvironmentVariableTarget.User));
        }
    }
}
