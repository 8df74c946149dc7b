using System.Runtime.CompilerServices;

// The tests start the internal wizards (Forms/Wizard/RunScc/*/Wizard.cs) as the front end does.
[assembly: InternalsVisibleTo("SeldaFen.GitSccLib.Tests")]
