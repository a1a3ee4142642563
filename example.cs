// Does the game's part: loads the mod, runs each argument as a console command.
#:project src/BurstBench/BurstBench.csproj
using System.Reflection;
using SeedsAndCircuits.DebugConsole;

new BurstBench.BurstBench().OnLoad();
foreach (var name in args)
{
    var command = typeof(BurstBench.BurstBench).GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
        .FirstOrDefault(m => m.GetCustomAttribute<ConsoleCommandAttribute>()?.Name == name);
    // A void or null-returning command also prints as unknown; unmatched names never throw.
    Console.WriteLine(command?.Invoke(null, null) ?? $"Unknown command: {name}");
}
