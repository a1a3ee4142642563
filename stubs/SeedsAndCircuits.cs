// Stand-in for the game Seeds and Circuits (not here): its mod API.
using System;

namespace SeedsAndCircuits.Mods
{
    public abstract class Mod
    {
        public abstract void OnLoad();

        protected void Log(string line) => Console.WriteLine(line);
    }
}

namespace SeedsAndCircuits.DebugConsole
{
    public class ConsoleCommandAttribute : Attribute
    {
        public ConsoleCommandAttribute(string name, string description) => Name = name;

        public string Name { get; }

        public bool Local { get; set; }
    }
}
