namespace TELLERA.MobileApp.Logic
{
    /// <summary>
    /// Formats of the middleware ids built from the system id ({0}) and a database id ({1}); they
    /// match the ids the sensor and zone managers give the entities themselves.
    /// </summary>
    internal static class PpsPropertyConstants
    {
        public const string Sensor_Id_Format = "{0}_{1}";

        public const string Zone_Id_Format = "{0}:{1}";
    }
}
