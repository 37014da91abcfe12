using System.Collections.Generic;

namespace TELLERA.FeatureService
{
    /// <summary>
    /// The licence as handed to clients (also over WCF). An unlicensed installation has no features.
    /// </summary>
    public class LicenseResponse
    {
        public FeatureLicense License { get; set; }
    }

    public class FeatureLicense
    {
        public List<LicenseFeature> Features { get; set; } = new List<LicenseFeature>();
    }

    /// <summary>
    /// One licensed feature. A forced feature is held at ForcedState; otherwise ForcedState is its
    /// default state.
    /// </summary>
    public class LicenseFeature
    {
        public int Id { get; set; }
        public bool IsForced { get; set; }
        public bool ForcedState { get; set; }
    }
}
