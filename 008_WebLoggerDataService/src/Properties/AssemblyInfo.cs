using System.Runtime.CompilerServices;

// The product tests drive the service's internal jobs directly.
[assembly: InternalsVisibleTo("ProductTests")]
