// Stand-in for the SoftwareKey licensing client's validation classes (com.softwarekey.Client.Licensing).
// Each check needs a loaded, signed licence, and this stand-in never loads one, so each refuses.
using System.Collections.Generic;

namespace com.softwarekey.Client.Licensing
{
    public abstract class SystemValidation
    {
        public LicenseError LastError { get; protected set; } = new LicenseError(0);

        public abstract bool Validate();

        protected bool Refuse(string reason)
        {
            LastError = new LicenseError(LicenseError.ClientUnavailable, GetType().Name + ": " + reason);
            return false;
        }
    }

    /// <summary>
    /// The real check compares the clock with the dates signed into the licence; there are none here.
    /// </summary>
    public class SystemClockValidation : SystemValidation
    {
        public override bool Validate()
        {
            return Refuse("no signed licence dates to check the system clock against");
        }
    }

    public class LicenseProductValidation : SystemValidation
    {
        private readonly int productId;

        public LicenseProductValidation(License license, int productId)
        {
            this.productId = productId;
        }

        public override bool Validate()
        {
            return Refuse("no licence for product " + productId.ToString(System.Globalization.CultureInfo.InvariantCulture) + " is loaded");
        }
    }

    public class LicenseEffectiveDateValidation : SystemValidation
    {
        public LicenseEffectiveDateValidation(License license)
        {
        }

        public override bool Validate()
        {
            return Refuse("no licence effective date is loaded");
        }
    }

    public class SystemIdentifierValidation : SystemValidation
    {
        public SystemIdentifierValidation(List<string> authorizedIdentifiers, List<string> currentIdentifiers, int matchesRequired)
        {
        }

        public override bool Validate()
        {
            return Refuse("no licence binds this machine");
        }
    }
}
