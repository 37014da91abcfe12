/*
 * Wraps the licensing library's License base class for this product: it picks a license file next
 * to the entry assembly, loads it, activates or deactivates the installation through an activation
 * web service, and writes returned license text back to disk. Properties that classify the loaded
 * ProductOption's option ID (add-on, OEM, demo, product name) decide where SaveLicenseData writes.
 * Online checks build an InfoCheck, call its web service and turn failure codes into text. Members
 * that read ProductOption or LicenseID rely on a license having been loaded or activated first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;

using com.softwarekey.Client;
using com.softwarekey.Client.Licensing;
using com.softwarekey.Client.Utils;
using com.softwarekey.Client.WebService;
using com.softwarekey.Client.WebService.XmlActivationService;
using com.softwarekey.Client.WebService.XmlDeactivationService;
using com.softwarekey.Client.WebService.XmlLicenseService;
using TELLERAUtils;

namespace ZALVERO.PPV
{
    public class CClientLicence : License
    {
        /// <summary>
        /// Shared by all instances; ActivateOnline and DeactivateOnline ask it for an activation
        /// service and copy its LicenseStatus into LastError when none comes back.
        /// </summary>
        private static LicenseServiceFactory s_oLicenseServiceFactory;

        private        bool                 m_bRefreshLicenseAlwaysRequired;
        private        int                  m_iRefreshLicenseRequireFrequency;
        /// <summary>
        /// Defaults to 7; only the string-path constructor with refresh arguments overrides it.
        /// </summary>
        private        int                  m_iRefreshLicenseAttemptFrequency = 7;
        private        string               m_sLicenseFilePath, m_sApplicationPath;
        private static readonly AuthorEncryptionKey  s_oEncryptionKey = new AuthorEncryptionKey(0x00000000, 0x00000000, 0x00000000, 0x00000000);
        private static readonly List<SystemIdentifierAlgorithm>    s_lstSystemIdentifierAlgorithms = null;
        private const int                   DefaultProductID = 405808;

        /// <summary>
        /// The file name comes from the optional user licence ID in the entry assembly's folder:
        /// null gives License.lic, 1234 gives License-1234.lic. Invariant culture keeps the digits
        /// free of culture formatting, matching the name SaveLicenseData builds for demo and OEM
        /// licences.
        /// </summary>
        public CClientLicence(int? iUserLicenceID, int iProductID = DefaultProductID)
              : base(s_oEncryptionKey, true, true, iProductID, IOHelper.GetAssemblyFileVersion(Assembly.GetEntryAssembly()), s_lstSystemIdentifierAlgorithms)
        {
            m_sApplicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            if (!iUserLicenceID.HasValue) m_sLicenseFilePath = m_sApplicationPath + "\\License.lic";
            else { m_sLicenseFilePath = m_sApplicationPath + "\\" + "License-" + iUserLicenceID.Value.ToString(CultureInfo.InvariantCulture) + ".lic"; }
        }
        /// <summary>
        /// Uses the given path as is; refresh settings keep their field defaults.
        /// </summary>
        public CClientLicence(string licenseFilePath, int iProductID = DefaultProductID)
             : base(s_oEncryptionKey, true, true, iProductID, IOHelper.GetAssemblyFileVersion(Assembly.GetEntryAssembly()), s_lstSystemIdentifierAlgorithms)
        {
            m_sApplicationPath    = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            m_sLicenseFilePath = licenseFilePath;
        }
        /// <summary>
        /// CDeactivate and CLicenceData call this with (false, 7), which resolves here and gives
        /// the default License.lic path.
        /// </summary>
        public CClientLicence(bool bRefreshLicenseAlwaysRequired = false, 
                              int iRefreshLicenseRequireFrequency = 7, 
                              int iProductID = DefaultProductID)
              : base(s_oEncryptionKey, true, true, iProductID, IOHelper.GetAssemblyFileVersion(Assembly.GetEntryAssembly()), s_lstSystemIdentifierAlgorithms)
        {
            m_sApplicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            m_sLicenseFilePath = m_sApplicationPath + "\\License.lic";
            m_bRefreshLicenseAlwaysRequired = bRefreshLicenseAlwaysRequired;
            m_iRefreshLicenseRequireFrequency = iRefreshLicenseRequireFrequency;
        }
        public CClientLicence(string licenseFilePath, bool bRefreshLicenseAlwaysRequired = false, 
                              int iRefreshLicenseAttemptFrequency = 7, 
                              int iRefreshLicenseRequireFrequency = 0, int iProductID = DefaultProductID)
              : base(s_oEncryptionKey, true, true, iProductID, IOHelper.GetAssemblyFileVersion(Assembly.GetEntryAssembly()), s_lstSystemIdentifierAlgorithms)
        {
            m_sLicenseFilePath = licenseFilePath;
            m_sApplicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            m_bRefreshLicenseAlwaysRequired = bRefreshLicenseAlwaysRequired;
            m_iRefreshLicenseAttemptFrequency = iRefreshLicenseAttemptFrequency;
            m_iRefreshLicenseRequireFrequency = iRefreshLicenseRequireFrequency;
        }

        /// <summary>
        /// Reads from the path chosen at construction. Callers load only when InstallationID is
        /// empty, so an object that has already loaded or activated is reused.
        /// </summary>
        public bool LoadFile()
        {
            return base.LoadFile(m_sLicenseFilePath); 
        }

        /// <summary>
        /// Activates with the licence ID and password, which fills the license text, loads that
        /// text into this object, then saves it to disk. Returns false with LastError set when no
        /// service is available or activation fails.
        /// </summary>
        internal bool ActivateOnline(int iLicenceID, string sPassword)
        {
            string sLicenceFile = "";

            XmlActivationService oXmlActivationService = s_oLicenseServiceFactory.CreateActivationService();

            if (oXmlActivationService == null)
            {
                LastError = s_oLicenseServiceFactory.LicenseStatus; 
                return false;
            }
            if (!ActivateInstallationLicenseFile(iLicenceID, sPassword, oXmlActivationService, ref sLicenceFile))
            {
                return false;
            }
            // Must run before SaveLicenseData: the save location depends on ProductOption and
            // LicenseID, which are only filled once the text is loaded.
            Load(sLicenceFile);

            return SaveLicenseData(sLicenceFile);
        }

        internal bool DeactivateOnline()
        {
              // Loads the file only when no installation is known yet, since deactivation needs
              // the installation ID.
              if (string.IsNullOrEmpty(InstallationID))
              {
                  if (!LoadFile())
                  {
                     return false;
                  }
              }

              XmlActivationService oXmlActivationService = s_oLicenseServiceFactory.CreateActivationService();
              if (oXmlActivationService == null)
              {
                  LastError = s_oLicenseServiceFactory.LicenseStatus;
                  return false;
              }

              // The file at the construction path is deleted only after a successful deactivation;
              // on failure it stays and LastError holds the reason.
              bool bDeactivated = DeactivateInstallation(oXmlActivationService);
              if (bDeactivated)
              {
                  File.Delete(m_sLicenseFilePath);
              }                  
              
              return bDeactivated;
        }
        
        /// <summary>
        /// Checks run in order: add-on options write License.lic into the shared data folder from
        /// LicencePathName; demo or OEM options write License-&lt;LicenseID&gt;.lic in the
        /// application folder (OEM option W909 with LicenseID 5001 gives License-5001.lic);
        /// anything else writes to the construction path. The four caught exception types become
        /// LicenseError 9201 and return false; other exceptions reach the caller.
        /// </summary>
        internal bool SaveLicenseData(string sLicense)
        {
            try
            {
                if (IsAddOnLicence)
                {
                    File.WriteAllText(LicencePathName() + "\\License.lic", sLicense);
                    return true;
                }

                // Add-on options are handled above, so W950 options never reach this branch even
                // when their name marks them as demo.
                if (IsDemoOption ||
                    ISOEMLicence)
                {
                    File.WriteAllText(m_sApplicationPath +
                                         "\\" +
                                         "License-" +
                                         LicenseID.ToString(CultureInfo.InvariantCulture) +
                                         ".lic",
                                         sLicense);
                }
                else
                {
                    File.WriteAllText(m_sLicenseFilePath, sLicense);
                }
                return true;
            }
            catch (ArgumentException e)
            {
                LastError = new LicenseError(9201, e);
                return false;
            }
            catch (IOException e)
            {
                LastError = new LicenseError(9201, e);
                return false;
            }
            catch (SecurityException e)
            {
                LastError = new LicenseError(9201, e);
                return false;
            }
            catch (UnauthorizedAccessException eUnauth)
            {
                LastError = new LicenseError(9201, eUnauth);
                return false;
            }
        }
        /// <summary>
        /// Builds the shared application data path "W950 PPV", appends a fixed subfolder for the
        /// four W950 options, creates the folder when missing and grants full control, inherited by
        /// subfolders and files, to the account named by ServiceUtils.DataServiceLogin(). Its only
        /// caller reaches it just for add-on options, which are exactly those four, so the
        /// subfolder is always appended there.
        /// </summary>
        private string LicencePathName()
        {
           string sPath     = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) +
                              Path.DirectorySeparatorChar +
                              "W950 PPV";
           int iOptionID    = ProductOption.ProdOptionID;
           OptionID theOption = (OptionID)iOptionID;

           switch (theOption)
           {
              case OptionID.W950_DEMO:
              case OptionID.W950_300:
              case OptionID.W950_600:
              case OptionID.W950_900:
                 sPath    += Path.DirectorySeparatorChar +
                             "8c781457-ab5b-4f6e-906f-a980ec658ab1";
                 break;
           }

           // Translate turns the account name into a SID; a name that cannot be mapped throws
           // before the directory is touched.
           var accRule = new FileSystemAccessRule(
                         new NTAccount(ServiceUtils.DataServiceLogin()).Translate(typeof(SecurityIdentifier)),
                         FileSystemRights.FullControl,
                         InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                         PropagationFlags.None,
                         AccessControlType.Allow);

           if (!Directory.Exists(sPath))
           {
              Directory.CreateDirectory(sPath);
           }

           // Read-modify-write of the directory ACL; the rule is added again on every call.
           DirectorySecurity ds = Directory.GetAccessControl(sPath);
           ds.AddAccessRule(accRule);
           Directory.SetAccessControl(sPath, ds);

           return sPath;
        }

        internal int TriggerValue
        {
            // Demo options return TriggerCodeFixedValue; because IsSpecialLicence already includes
            // demo, the middle branch only sees "S1" licences and returns UserDefinedNumber5;
            // every other licence gives 0.
            get { return IsDemoOption ? TriggerCodeFixedValue : (IsSpecialLicence ? UserDefinedNumber5 : 0); }
        }
        internal bool IsSpecialLicence
        {
            get { return IsDemoOption || (UserDefinedString1 == "S1"); }
        }
        internal bool IsDemoOption
        {
            // Decided by a substring of the option name, not by option ID as the other
            // classifications are.
            get { return ProductOption.OptionName.Contains("W950 PPV"); }
        }

        /// <summary>
        /// Values are compared with LastError.ExtendedErrorNumber in CDeactivate, where the member
        /// name also becomes part of a resource key.
        /// </summary>
        internal enum LICENCEERROR
        {
            NoActivations = 5013,
            NoDeactivations = 5018
        } ;
        /// <summary>
        /// Product option IDs as found in ProductOption.ProdOptionID; CLicenceData.Variant prints
        /// these member names.
        /// </summary>
        internal enum OptionID
        {
            W901       = 30546,
            W901_DEMO  = 32228,
            W902       = 30547,
            W903       = 30548,
            W904       = 30549,
            W909       = 30550,
            W910       = 30551,
            W914       = 30552,
            W915       = 30553,
            W950_DEMO     = 32227,
            W950_300      = 31484,    
            W950_600      = 31485,    
            W950_900      = 31486, 
            W953       = 33292
        } ;

        public int GetFeatureBits
        {
            // UserDefinedNumber1 wins when non-zero, otherwise TriggerCodeFixedValue supplies the
            // bits.
            get { return (UserDefinedNumber1 != 0) ? UserDefinedNumber1 : TriggerCodeFixedValue; }
        }

        public bool IsAddOnLicence
        {
            get
            {
                switch (ProductOption.ProdOptionID)
                {
                    case (int) OptionID.W950_300:
                    case (int) OptionID.W950_600:
                    case (int) OptionID.W950_900:
                    case (int) OptionID.W950_DEMO:
                        return true;
                    default:
                        return false;
                }
            }
        }
        /// <summary>
        /// True when any bit of the mask is set: with feature bits 6, mask 4 gives 4 &amp; 6 = 4,
        /// true; mask 1 gives 0, false.
        /// </summary>
        public bool IsFeatureEnabled(int iFeatureBit)
        {
            return (iFeatureBit & GetFeatureBits) != 0;
        }
        public bool ISOEMLicence
        {
            get
            {
                switch (ProductOption.ProdOptionID)
                {
                    case (int) OptionID.W909:
                    case (int) OptionID.W910:
                    case (int) OptionID.W914:
                    case (int) OptionID.W915:
                    case (int) OptionID.W953:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public bool IsSitesLicence
        {
            // 30549 is the value of OptionID.W904.
            get { return (ProductOption.ProdOptionID == 30549); }
        }

        internal int LicenceIdentifier
        {
            get { return LicenseID; }
        }

        internal string ProductName
        {
            get 
            {
                // W901, W901_DEMO, W902, W903, W904 and any unknown ID fall through to null.
                switch (ProductOption.ProdOptionID)
                {
                   case (int)OptionID.W909:
                      return "VENDORONE";

                   case (int)OptionID.W910:
                      return "VENDORTWO";

                   case (int)OptionID.W914:
                      return "VENDORTHREE";

                   case (int)OptionID.W915:
                      return "VENDORFOUR";

                   case (int)OptionID.W950_300:
                   case (int)OptionID.W950_600:
                   case (int)OptionID.W950_900:
                   case (int)OptionID.W950_DEMO:
                      return "ZALVERO-W950-PPV";

                   case (int)OptionID.W953:
                      return "VENDORFIVE";

                   }

                   return null;
            }
        }

        /// <summary>
        /// Sends the licence ID, password and this product's ID; a failed web call leaves
        /// RunInfoCheck's error text. On success the returned option is compared with the requested
        /// one, giving an empty result on a match and "Invalid Licence Option" otherwise.
        /// </summary>
        internal bool CheckOption(int iLicenceID, OptionID aLicenceOption, string sPassword, out string sCheckResult)
        {
            InfoCheck oInfoCheck = new InfoCheck {LicenseID = iLicenceID};

            oInfoCheck.Password = sPassword;
            oInfoCheck.ProductID = base.ThisProductID;

            if (!RunInfoCheck(oInfoCheck, out sCheckResult))
            {
                    return false;
            }

            sCheckResult = (oInfoCheck.ProdOptionID == (int) aLicenceOption) ? string.Empty : "Invalid Licence Option";

            return (oInfoCheck.ProdOptionID == (int) aLicenceOption);
        }
        /// <summary>
        /// Unlike CheckOption, no ProductID is set on the InfoCheck.
        /// </summary>
        public bool IsValidLicense(int licenceId, string password, out string error)
        {
            InfoCheck oInfoCheck = new InfoCheck {LicenseID = licenceId};

            oInfoCheck.Password = password;

            return RunInfoCheck(oInfoCheck, out error);
        }
        /// <summary>
        /// Error text is null on success. Failure codes 100 and 200 get fixed messages; any other
        /// code is returned as its number in invariant digits.
        /// </summary>
        private bool RunInfoCheck(InfoCheck oInfoCheck, out string sError)
        {
            sError = null;

            if (!oInfoCheck.CallWebService())
            {
                switch (oInfoCheck.ResultCode)
                {
                    case 100:
                        sError = "License has expired";
                        break;
                    case 200:
                        sError = "Invalid Licence Option";
                        break;
                    default:
                        sError = oInfoCheck.ResultCode.ToString(CultureInfo.InvariantCulture);
                        break;
                }

                return false;
            }
            return true;
        }

        public bool CheckCompliantOption(int licenseId, string password, out string error)
        {
            // The demo check runs only when the W901 check returns false, and each check makes its
            // own web call; the error comes from the last call made. For a W901_DEMO licence the
            // first call yields "Invalid Licence Option", the second clears it and returns true.
            return  CheckOption(licenseId, OptionID.W901, password, out error)
                    ||
                    CheckOption(licenseId, OptionID.W901_DEMO, password, out error);
        }
    }
}
