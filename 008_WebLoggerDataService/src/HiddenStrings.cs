/*
 * Reads strings from resource tables embedded in the assembly. Each of the three static classes
 * holds one HiddenResource over its own base name, and its members turn an id or a fixed name into
 * a key and pass it to Lookup. HiddenResource wraps a ResourceManager bound to the assembly that
 * declares it and always reads under the invariant culture. It turns both a missing table and a
 * missing entry into an ArgumentException whose parameter name is the key, so callers deal with a
 * single exception type for either failure. Each class builds its HiddenResource in a static field
 * initializer and shares it across all of its lookups.
 */
using System;
using System.Globalization;
using System.Resources;

/// <summary>
/// Looks the service's numbered strings up in its resource data ObviVan.ResourceStrings.resources.
/// That resource data is not part of this source tree, so every lookup fails with an
/// ArgumentException naming the missing entry.
/// </summary>
internal static class ResourceStrings
{
    /// <summary>
    /// The one table shared by ako, GetString and Get. The three methods have identical bodies, so
    /// a given id returns the same string, or the same exception, whichever of them is called.
    /// </summary>
    private static readonly HiddenResource data = new HiddenResource("ObviVan.ResourceStrings");

    /// <summary>
    /// Formats the id as a decimal key and looks it up.
    /// </summary>
    internal static string ako(int id)
    {
        // The invariant culture fixes how the number is written, so -5 is always looked up as the
        // key "-5", whatever the culture of the calling thread.
        return data.Lookup(id.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Same key and same table as ako.
    /// </summary>
    internal static string GetString(int id)
    {
        return data.Lookup(id.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Same key and same table as ako.
    /// </summary>
    internal static string Get(int id)
    {
        return data.Lookup(id.ToString(CultureInfo.InvariantCulture));
    }
}

/// <summary>
/// A string table held as resource data in the assembly; a missing table or entry is an
/// ArgumentException.
/// </summary>
internal sealed class HiddenResource
{
    /// <summary>
    /// Kept only so the exception messages can name the table.
    /// </summary>
    private readonly string baseName;
    /// <summary>
    /// Created once per HiddenResource and reused for every Lookup on it.
    /// </summary>
    private readonly ResourceManager manager;

    internal HiddenResource(string baseName)
    {
        this.baseName = baseName;
        // The manager looks in the assembly that declares HiddenResource. Building it reads
        // nothing yet: the table is located on the first GetString call, so a missing table only
        // shows up then.
        this.manager = new ResourceManager(baseName, typeof(HiddenResource).Assembly);
    }

    /// <summary>
    /// Returns the string stored under name. It never returns null: every failure becomes an
    /// ArgumentException.
    /// </summary>
    internal string Lookup(string name)
    {
        string value;
        try
        {
            // Passing the invariant culture reads the neutral table, whatever the thread's UI
            // culture is.
            value = this.manager.GetString(name, CultureInfo.InvariantCulture);
        }
        catch (MissingManifestResourceException ex)
        {
            // A missing table is rethrown as ArgumentException, with the key as the parameter name
            // and the original exception kept as the inner exception.
            throw new ArgumentException("No resource data " + this.baseName + " for " + name, name, ex);
        }
        // GetString gives null when the table exists but has no such key; this turns that case
        // into the same exception type as a missing table.
        if (value == null)
            throw new ArgumentException("No entry " + name + " in " + this.baseName, name);
        return value;
    }
}

/// <summary>
/// The device-sync message strings, looked up in the resource data ObviVan.MsgStr.resources, which
/// is not part of this source tree: every lookup fails with an ArgumentException.
/// </summary>
internal static class MsgStr
{
    /// <summary>
    /// The table behind every MsgStr property, created once and shared by all of them.
    /// </summary>
    private static readonly HiddenResource data = new HiddenResource("ObviVan.MsgStr");

    /// <summary>
    /// Each property passes its own name as the key and looks it up again on every get; this class
    /// stores no result.
    /// </summary>
    internal static string obvivancs1 { get { return data.Lookup("obvivancs1"); } }
    internal static string obvivancs2 { get { return data.Lookup("obvivancs2"); } }
    internal static string obvivancs3 { get { return data.Lookup("obvivancs3"); } }
    internal static string obvivancs4 { get { return data.Lookup("obvivancs4"); } }
    internal static string obvivancs5 { get { return data.Lookup("obvivancs5"); } }
    internal static string obvivancs6 { get { return data.Lookup("obvivancs6"); } }
    internal static string obvivancs7 { get { return data.Lookup("obvivancs7"); } }
    internal static string obvivancs8 { get { return data.Lookup("obvivancs8"); } }
    internal static string obvivancs9 { get { return data.Lookup("obvivancs9"); } }
    internal static string obvivancs10 { get { return data.Lookup("obvivancs10"); } }
    internal static string obvivancs11 { get { return data.Lookup("obvivancs11"); } }
    internal static string obvivancs12 { get { return data.Lookup("obvivancs12"); } }
    internal static string obvivancs13 { get { return data.Lookup("obvivancs13"); } }
    internal static string obvivancs14 { get { return data.Lookup("obvivancs14"); } }
    internal static string obvivancs15 { get { return data.Lookup("obvivancs15"); } }
    internal static string obvivancs16 { get { return data.Lookup("obvivancs16"); } }
    internal static string obvivancs17 { get { return data.Lookup("obvivancs17"); } }
    internal static string obvivancs18 { get { return data.Lookup("obvivancs18"); } }
    internal static string obvivancs19 { get { return data.Lookup("obvivancs19"); } }
    internal static string obvivancs20 { get { return data.Lookup("obvivancs20"); } }
    internal static string obvivancs21 { get { return data.Lookup("obvivancs21"); } }
    internal static string obvivancs22 { get { return data.Lookup("obvivancs22"); } }
    internal static string obvivancs23 { get { return data.Lookup("obvivancs23"); } }
    internal static string obvivancs24 { get { return data.Lookup("obvivancs24"); } }
    internal static string obvivancs25 { get { return data.Lookup("obvivancs25"); } }
    internal static string obvivancs26 { get { return data.Lookup("obvivancs26"); } }
    internal static string obvivancs27 { get { return data.Lookup("obvivancs27"); } }
    internal static string obvivancs28 { get { return data.Lookup("obvivancs28"); } }
    internal static string obvivancs29 { get { return data.Lookup("obvivancs29"); } }
    internal static string obvivancs30 { get { return data.Lookup("obvivancs30"); } }
    internal static string obvivancs31 { get { return data.Lookup("obvivancs31"); } }
    internal static string obvivancs32 { get { return data.Lookup("obvivancs32"); } }
    internal static string obvivancs33 { get { return data.Lookup("obvivancs33"); } }
    internal static string obvivancs34 { get { return data.Lookup("obvivancs34"); } }
    internal static string obvivancs35 { get { return data.Lookup("obvivancs35"); } }
    internal static string obvivancs36 { get { return data.Lookup("obvivancs36"); } }
    internal static string obvivancs37 { get { return data.Lookup("obvivancs37"); } }
    internal static string obvivancs38 { get { return data.Lookup("obvivancs38"); } }
    internal static string obvivancs39 { get { return data.Lookup("obvivancs39"); } }
    internal static string obvivancs40 { get { return data.Lookup("obvivancs40"); } }
    internal static string obvivancs41 { get { return data.Lookup("obvivancs41"); } }
    internal static string obvivancs42 { get { return data.Lookup("obvivancs42"); } }
    internal static string obvivancs43 { get { return data.Lookup("obvivancs43"); } }
    internal static string obvivancs44 { get { return data.Lookup("obvivancs44"); } }
    internal static string obvivancs45 { get { return data.Lookup("obvivancs45"); } }
    internal static string obvivancs46 { get { return data.Lookup("obvivancs46"); } }
    internal static string obvivancs47 { get { return data.Lookup("obvivancs47"); } }
    internal static string obvivancs48 { get { return data.Lookup("obvivancs48"); } }
    internal static string obvivancs49 { get { return data.Lookup("obvivancs49"); } }
    internal static string obvivancs50 { get { return data.Lookup("obvivancs50"); } }
    internal static string obvivancs51 { get { return data.Lookup("obvivancs51"); } }
    internal static string obvivancs52 { get { return data.Lookup("obvivancs52"); } }
    internal static string obvivancs53 { get { return data.Lookup("obvivancs53"); } }
    internal static string obvivancs54 { get { return data.Lookup("obvivancs54"); } }
    internal static string obvivancs55 { get { return data.Lookup("obvivancs55"); } }
    internal static string obvivancs56 { get { return data.Lookup("obvivancs56"); } }
    internal static string obvivancs57 { get { return data.Lookup("obvivancs57"); } }
    internal static string obvivancs58 { get { return data.Lookup("obvivancs58"); } }
    internal static string obvivancs59 { get { return data.Lookup("obvivancs59"); } }
    internal static string obvivancs60 { get { return data.Lookup("obvivancs60"); } }
    internal static string obvivancs61 { get { return data.Lookup("obvivancs61"); } }
    internal static string obvivancs62 { get { return data.Lookup("obvivancs62"); } }
    internal static string obvivancs63 { get { return data.Lookup("obvivancs63"); } }
    internal static string obvivancs64 { get { return data.Lookup("obvivancs64"); } }
    internal static string obvivancs65 { get { return data.Lookup("obvivancs65"); } }
    internal static string obvivancs66 { get { return data.Lookup("obvivancs66"); } }
    internal static string obvivancs67 { get { return data.Lookup("obvivancs67"); } }
    internal static string obvivancs68 { get { return data.Lookup("obvivancs68"); } }
    internal static string obvivancs69 { get { return data.Lookup("obvivancs69"); } }
    internal static string obvivancs70 { get { return data.Lookup("obvivancs70"); } }
    internal static string obvivancs71 { get { return data.Lookup("obvivancs71"); } }
}

/// <summary>
/// The threshold cache's SQL, looked up in the resource data ObviVan.EMSDALQueries.resources, which
/// is not part of this source tree: every lookup fails with an ArgumentException.
/// </summary>
internal static class EMSDALQueries
{
    /// <summary>
    /// The table behind every EMSDALQueries property, created once and shared by all of them.
    /// </summary>
    private static readonly HiddenResource data = new HiddenResource("ObviVan.EMSDALQueries");

    /// <summary>
    /// As in MsgStr, each property uses its own name as the key and reads the table again on every
    /// get, so the text returned is whatever the table holds under that key.
    /// </summary>
    internal static string GetMPanelIds { get { return data.Lookup("GetMPanelIds"); } }
    internal static string SetData { get { return data.Lookup("SetData"); } }
    internal static string DisableLoggingSetData { get { return data.Lookup("DisableLoggingSetData"); } }
    internal static string EnableLoggingSetData { get { return data.Lookup("EnableLoggingSetData"); } }
    /// <summary>
    /// The key is the property name as it stands, with the same per-read lookup as the other
    /// properties.
    /// </summary>
    internal static string cSprocParam_RetVal { get { return data.Lookup("cSprocParam_RetVal"); } }
    internal static string GetMaterialLimitsCount { get { return data.Lookup("GetMaterialLimitsCount"); } }
    internal static string GetMaterialLimits { get { return data.Lookup("GetMaterialLimits"); } }
}
