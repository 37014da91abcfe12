using System;

using System.Configuration;

using System.Net;

using com.softwarekey.Client.Licensing;
using com.softwarekey.Client.Utils;

/// <summary>
/// Builds the SoftwareKey SOAP clients for the activation, license file, license and floating
/// services. Each client points at its configured URL and goes through the detected proxy when one
/// is required.
/// </summary>
internal class LicenseServiceFactory
{
	#region Private Fields

	private InternetConnectionInformation TelleraInternetConnectionInformation = null;
	private NetworkCredential TelleraNetworkCredential = null;

	private LicenseError TelleraLicenseError = new LicenseError(0);

	private string LicenseActivationServiceUrl = StringResolver.GetString(11981);
	private string LicenseLicenseFileServiceUrl = StringResolver.GetString(11911);
	private string LicenseLicenseServiceUrl = StringResolver.GetString(11832);
	private string LicenseNetworkFloatingServiceUrl = StringResolver.GetString(11761);

	#endregion

	#region Constructors and Destructors

	/// <summary>
	/// Instantiates a new object of the LicenseServiceFactory object.
	/// </summary>
	public LicenseServiceFactory()
	{
		// The URLs must be settled before the connection information is created, since proxy
		// detection is bound to the activation URL.
		GetTelleraValues();
	}

	#endregion

	#region Private Methods

	private void GetTelleraValues()
	{
		// An app setting overrides the built-in URL only when it is present and non-empty. A
		// missing or blank key keeps the default.
		if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[StringResolver.GetString(11686)]))
			LicenseActivationServiceUrl = ConfigurationManager.AppSettings[StringResolver.GetString(11686)];

		if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[StringResolver.GetString(11662)]))
			LicenseLicenseFileServiceUrl = ConfigurationManager.AppSettings[StringResolver.GetString(11662)];

		if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[StringResolver.GetString(11633)]))
			LicenseLicenseServiceUrl = ConfigurationManager.AppSettings[StringResolver.GetString(11633)];

		if (!string.IsNullOrEmpty(ConfigurationManager.AppSettings[StringResolver.GetString(11612)]))
			LicenseNetworkFloatingServiceUrl = ConfigurationManager.AppSettings[StringResolver.GetString(11612)];

		// Proxy detection uses the activation URL alone, and the other three services reuse its
		// proxy.
		TelleraInternetConnectionInformation = new InternetConnectionInformation(LicenseActivationServiceUrl);
	}

	private bool CheckCredentials()
	{
		if (TelleraNetworkCredential != null)
			return true;

		return GetCredentials();
	}

	private bool GetCredentials()
	{
		return false;
	}

	/// <summary>
	/// Get the Activation service with proper authentication.
	/// </summary>
	/// <param name="client">The soap Object.</param>
	/// <returns> boolean that indicates if the soap object has proper authentication.</returns>
	private bool CheckNetworkCredentials(ref System.Web.Services.Protocols.SoapHttpClientProtocol client)
	{
		if (TelleraInternetConnectionInformation.ProxyRequired)
		{
			// A credential already held, including one set through ProxyCredential, skips this
			// loop and its test request.
			if (TelleraInternetConnectionInformation.ProxyAuthenticationRequired && TelleraNetworkCredential == null)
			{
				bool testSucceeded = false;

				// Repeats until a test request through the proxy succeeds. Each pass drops the
				// previous credential first, and a false from GetCredentials ends the method with
				// false.
				while (!testSucceeded)
				{
					ClearCredential();

					if (!GetCredentials())
						return false;

					TelleraInternetConnectionInformation.Proxy.Credentials = TelleraNetworkCredential;

					testSucceeded = TelleraInternetConnectionInformation.RunTestRequest();
				}
			}
			// Assigned whenever a proxy is required, whether or not the proxy needs
			// authentication.
			client.Proxy = TelleraInternetConnectionInformation.Proxy;
		}
		return true;
	}

	#endregion

	#region Public Properties

	/// <summary>
	/// Gets the InternetConnectionInformation  object.
	/// </summary>
	public InternetConnectionInformation ConnectionInformation
	{
		get { return TelleraInternetConnectionInformation; }
	}

	/// <summary>
	/// Gets the LicenseError  object.
	/// </summary>
	public LicenseError LicenseStatus
	{
		get { return TelleraLicenseError; }
	}

	/// <summary>
	/// Gets and sets the Network credentials object.
	/// </summary>
	public NetworkCredential ProxyCredential
	{
		get { return TelleraNetworkCredential; }
		set { TelleraNetworkCredential = value; }
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Resets the NetworkCredentials object.
	/// </summary>
	public void ClearCredential()
	{
		TelleraNetworkCredential = null;
	}

	/// <summary>
	/// Returns an instantiated object of the Activation Web service.
	/// </summary>
	/// <returns>An instantiated object of the Xml Activation Web service.</returns>
	public com.softwarekey.Client.WebService.XmlActivationService.XmlActivationService CreateActivationService()
	{
		// Typed as the base class because a ref argument must match the parameter type exactly.
		System.Web.Services.Protocols.SoapHttpClientProtocol activationService =
			new com.softwarekey.Client.WebService.XmlActivationService.XmlActivationService();

		activationService.Url = LicenseActivationServiceUrl;

		// A null result means the proxy credentials could not be obtained, so callers must check
		// before use.
		if (CheckNetworkCredentials(ref activationService))
			return (com.softwarekey.Client.WebService.XmlActivationService.XmlActivationService)activationService;
		else
			return null;
	}

	/// <summary>
	/// Returns an instantiated object of the License file Web service.
	/// </summary>
	/// <returns>An instantiated object of the Xml License file Web service.</returns>
	public com.softwarekey.Client.WebService.XmlLicenseFileService.XmlLicenseFileService CreateLicenseFileService()
	{
		System.Web.Services.Protocols.SoapHttpClientProtocol licenseFileService =
			new com.softwarekey.Client.WebService.XmlLicenseFileService.XmlLicenseFileService();

		licenseFileService.Url = LicenseLicenseFileServiceUrl;

		if (CheckNetworkCredentials(ref licenseFileService))
			return (com.softwarekey.Client.WebService.XmlLicenseFileService.XmlLicenseFileService)licenseFileService;
		else
			return null;
	}

	/// <summary>
	/// Returns an instantiated object of the License Web service.
	/// </summary>
	/// <returns>An instantiated object of the Xml License Web service.</returns>
	public com.softwarekey.Client.WebService.XmlLicenseService.XmlLicenseService CreateLicenseService()
	{
		System.Web.Services.Protocols.SoapHttpClientProtocol licenseService =
			new com.softwarekey.Client.WebService.XmlLicenseService.XmlLicenseService();

		licenseService.Url = LicenseLicenseServiceUrl;

		if (CheckNetworkCredentials(ref licenseService))
			return (com.softwarekey.Client.WebService.XmlLicenseService.XmlLicenseService)licenseService;
		else
			return null;
	}

	/// <summary>
	/// Returns an instantiated object of the  Floating Web service.
	/// </summary>
	/// <returns>An instantiated object of the Xml Network Floating Web service.</returns>
	public com.softwarekey.Client.WebService.XmlNetworkFloatingService.XmlNetworkFloatingService GetFloatingServiceObject()
	{
		System.Web.Services.Protocols.SoapHttpClientProtocol floatingService =
			new com.softwarekey.Client.WebService.XmlNetworkFloatingService.XmlNetworkFloatingService();

		floatingService.Url = LicenseNetworkFloatingServiceUrl;

		if (CheckNetworkCredentials(ref floatingService))
			return (com.softwarekey.Client.WebService.XmlNetworkFloatingService.XmlNetworkFloatingService)floatingService;
		else
			return null;
	}

	#endregion
}
