using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObviLix.Tests")]
