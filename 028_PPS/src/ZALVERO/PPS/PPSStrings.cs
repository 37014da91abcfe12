using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ZALVERO.PPS
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class PPSStrings
    {
        private static ResourceManager resourceManager;

        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager Resources
        {
            get
            {
                if (PPSStrings.resourceManager == null)
                {
                    PPSStrings.resourceManager = new ResourceManager(StubLoader.LookupData(5503), typeof(PPSStrings).Assembly);
                }
                return PPSStrings.resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return PPSStrings.resourceCulture;
            }
            set
            {
                PPSStrings.resourceCulture = value;
            }
        }

        internal static string LocalizedMessage1
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(5258), PPSStrings.resourceCulture);
            }
        }

        internal static string LocalizedMessage2
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(8014), PPSStrings.resourceCulture);
            }
        }

        internal static string LocalizedMessage3
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(5287), PPSStrings.resourceCulture);
            }
        }

        internal static string LocalizedMessage4
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(5298), PPSStrings.resourceCulture);
            }
        }

        internal static string LocalizedMessage5
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(5326), PPSStrings.resourceCulture);
            }
        }

        internal static string LocalizedMessage6
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(5339), PPSStrings.resourceCulture);
            }
        }

        internal static string LocalizedMessage7
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(5354), PPSStrings.resourceCulture);
            }
        }

        internal static string LocalizedMessage8
        {
            get
            {
                return PPSStrings.Resources.GetString(StubLoader.LookupData(5372), PPSStrings.resourceCulture);
            }
        }

        internal PPSStrings()
        {
        }
    }
}
