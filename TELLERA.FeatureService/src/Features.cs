namespace TELLERA.FeatureService
{
    /// <summary>
    /// Licensed features. Each value is the feature's bit in the licence's option mask and is also
    /// the feature Id handed to callers (LicenseFeature.Id).
    /// </summary>
    public enum Features
    {
        CounterSignature = 1,
        Conset = 2
    }
}
