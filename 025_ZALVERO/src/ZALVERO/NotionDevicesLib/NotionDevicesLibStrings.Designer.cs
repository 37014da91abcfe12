#pragma warning disable 1591

namespace ZALVERO.NotionDevicesLib {
    /// <summary>
    ///   Strongly-typed and parameterized string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class NotionDevicesLibStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NotionDevicesLibStrings() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALVERO.NotionDevicesLib.NotionDevicesLibStrings", typeof(NotionDevicesLibStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automated Activity.
        /// </summary>
        internal static string AutomatedActivity {
            get {
                return ResourceManager.GetString("AutomatedActivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Batt: {0} Volts.
        /// </summary>
        internal static string BattVolts {
            get {
                return ResourceManager.GetString("BattVolts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Datagram contained corrupt custom LOG backfill data.  Please request a new FULL backfill to retrieve this data.].
        /// </summary>
        internal static string CorruptBackfillMsg {
            get {
                return ResourceManager.GetString("CorruptBackfillMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;span class=LOG_NOTICE_TEXT&gt;  Warning: Some backfilled data has been detected as potentially-invalid. &lt;/span&gt;&lt;p&gt;&lt;font size=2&gt;Please request a new FULL backfill to retrieve this information. If the issue persists after another FULL backfill, please contact ZALVERO Customer Support.&lt;/p&gt;&lt;/font&gt;.
        /// </summary>
        internal static string CorruptBackfillSNMsg {
            get {
                return ResourceManager.GetString("CorruptBackfillSNMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TME Reading exception was raised..
        /// </summary>
        internal static string InvalidTMEReading {
            get {
                return ResourceManager.GetString("InvalidTMEReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Datagram contained LITE LOG backfill data.  Please request a new FULL backfill to make full use of this data.].
        /// </summary>
        internal static string LiteBackfillMsg {
            get {
                return ResourceManager.GetString("LiteBackfillMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NoBackfilllDataMsg.
        /// </summary>
        internal static string NoBackfilllDataMsg {
            get {
                return ResourceManager.GetString("NoBackfilllDataMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to [Datagram did not contain custom LOG backfill data.  Custom backfill will need to be requested manually.].
        /// </summary>
        internal static string NoLogBackfillMsg {
            get {
                return ResourceManager.GetString("NoLogBackfillMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TME Barcode was invalid..
        /// </summary>
        internal static string NoTMEBarcode {
            get {
                return ResourceManager.GetString("NoTMEBarcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power Up Activity.
        /// </summary>
        internal static string PowerUpActivity {
            get {
                return ResourceManager.GetString("PowerUpActivity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S-RSSI: {0}%.
        /// </summary>
        internal static string SignalStrength {
            get {
                return ResourceManager.GetString("SignalStrength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TME date was too far in the future, or error occurred parsing the date..
        /// </summary>
        internal static string TMEDateError {
            get {
                return ResourceManager.GetString("TMEDateError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknow TME Barcode.
        /// </summary>
        internal static string UnknowTMEBarcode {
            get {
                return ResourceManager.GetString("UnknowTMEBarcode", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
