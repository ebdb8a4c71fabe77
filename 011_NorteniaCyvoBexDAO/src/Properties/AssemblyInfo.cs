using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo( "CyvoBex.Tests" )]
