using System.Runtime.CompilerServices;

// The licence checks here are internal; the product's licensing layer decides through them.
[assembly: InternalsVisibleTo("TELLERA.FeatureService")]
[assembly: InternalsVisibleTo("TELLERA.MobileApp.PPS")]
