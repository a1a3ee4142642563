/*
 * Checks both ways the bench report reaches a user: the line OnLoad logs, and the string returned
 * by the non-public static method whose ConsoleCommand name is burst.bench. Both must match one
 * pattern with a fixed checksum.
 */
#:package xunit.v3@3.2.2
#:project ../src/BurstBench/BurstBench.csproj
using System.Reflection;
using SeedsAndCircuits.DebugConsole;
using Xunit;

public class BurstBenchTests
{
    // One line; the checksum comes from the noise of stubs/.
    const string Report = @"^Job: \d+\.\d\d ms \(not Burst\), plain C#: \d+\.\d\d ms, \d+\.\dx\. Checksum 0\.096$";

    [Fact]
    public void OnLoadLogsTheReport()
    {
        var log = new StringWriter();
        // The stub's Mod.Log writes to Console, so redirecting Console output here captures the
        // logged report.
        Console.SetOut(log);
        new BurstBench.BurstBench().OnLoad();
        Assert.Matches(Report, log.ToString());
    }

    [Fact]
    public void BurstBenchCommandReturnsTheReport()
    {
        var command = typeof(BurstBench.BurstBench).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Single(m => m.GetCustomAttribute<ConsoleCommandAttribute>()?.Name == "burst.bench");
        Assert.Matches(Report, (string)command.Invoke(null, null)!);
    }
}
