namespace Selmetra.Diagnostics
{
    /// <summary>
    /// A network connection that data events can name as their source.
    /// </summary>
    public interface INetworkClient
    {
    }
}
