using System.Globalization;
using System.Resources;

/// <summary>
/// The library's own texts (control names, captions, resource keys, service addresses), kept as
/// resource data that is not part of this source tree. Each id is looked up in that data; where it
/// is absent the lookup throws MissingManifestResourceException and the caller fails there.
/// </summary>
internal static class StringResolver
{
    private static readonly ResourceManager s_oData = new ResourceManager("StringResolver", typeof(StringResolver).Assembly);

    internal static string GetString(int iId)
    {
        return s_oData.GetString(iId.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
    }
}
