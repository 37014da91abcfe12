namespace TELLERA.MobileApp.DataAccess
{
    /// <summary>
    /// The kind of change a queued <see cref="AppUpdate"/> carries. The entity managers name the
    /// same three kinds in their own words, so each kind has several names with one value.
    /// </summary>
    public enum UpdateType
    {
        /// <summary>
        /// A new entity: sent to the middleware as a create (POST).
        /// </summary>
        Created = 0,
        Init = Created,
        Create = Created,
        Add = Created,
        Copy = Created,

        /// <summary>
        /// A changed entity: sent as an edit (PATCH).
        /// </summary>
        Updated = 1,
        Update = Updated,
        Edit = Updated,
        Modified = Updated,
        /// <summary>
        /// New readings or alarms added to a sensor that already exists.
        /// </summary>
        Added = Updated,

        /// <summary>
        /// A removed entity: sent as a delete; the completed row leaves the queue.
        /// </summary>
        Deleted = 2,
        Delete = Deleted,
        Remove = Deleted,
        Skip = Deleted,
        Full = Deleted
    }
}
