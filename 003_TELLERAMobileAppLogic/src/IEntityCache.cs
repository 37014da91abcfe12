namespace TELLERA.MobileApp.Logic
{
    /// <summary>
    /// A client-side copy of one kind of middleware entity that can be told to refetch.
    /// </summary>
    public interface IEntityCache
    {
        void InvalidateCache();
    }
}
