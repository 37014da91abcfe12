namespace ZALVERO.PPS
{
    /// <summary>
    /// Licence product options, compared with ProductOption.ProdOptionID, so each value is the ID
    /// the licence service gives that option (the same IDs as ZALVERO.PPV's OptionID).
    /// </summary>
    internal enum LicenseOption
    {
        W901 = 30546,
        W904 = 30549
    }
}
