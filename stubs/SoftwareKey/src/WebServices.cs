// Stand-in for the SoftwareKey licensing client's SOAP clients (com.softwarekey.Client.WebService.*).
// 029 only creates them and sets Url and Proxy; they declare no web methods, so none can be called.
namespace com.softwarekey.Client.WebService.XmlActivationService
{
    public class XmlActivationService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    }
}

namespace com.softwarekey.Client.WebService.XmlDeactivationService
{
    public class XmlDeactivationService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    }
}

namespace com.softwarekey.Client.WebService.XmlLicenseService
{
    public class XmlLicenseService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    }
}

namespace com.softwarekey.Client.WebService.XmlLicenseFileService
{
    public class XmlLicenseFileService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    }
}

namespace com.softwarekey.Client.WebService.XmlNetworkFloatingService
{
    public class XmlNetworkFloatingService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
    }
}
