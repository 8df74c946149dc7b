// The IDE's SCCCOMMAND is the library's SccCommand (same members, same order from 0).
global using SCCCOMMAND = SeldaFen.GitSccLib.SccCommand;

using System.Runtime.CompilerServices;

// The bridges are internal: the example that plays the IDE and the tests call them.
[assembly: InternalsVisibleTo("IdeHost")]
[assembly: InternalsVisibleTo("SeldaFen.GitSccLib.Tests")]
