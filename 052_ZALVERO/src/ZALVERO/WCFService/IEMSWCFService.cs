/*
 * Declares the WCF contract for sending test and regular mail and SMS, running custom reports,
 * listing printers and report files, creating the archive user, reading the license and encrypting
 * text. Most operations report their outcome through WcfCallStatus.
 */
using System.Collections.Generic;
using System.ServiceModel;
using TELLERA.FeatureService;

namespace ZALVERO.WCFService
{
    /// <summary>
    /// Both the interface and each method carry WCF attributes; a method without OperationContract
    /// would not be exposed to clients.
    /// </summary>
    [ServiceContract]
    public interface IEMSWCFService
    {
        [OperationContract]
        WcfCallStatus SendTestEmail(string emailaddress);

        [OperationContract]
        WcfCallStatus SendEmail(List<string> addresses, string subject, string body);

        [OperationContract]
        WcfCallStatus RunReportNow(int customReportID, int customReportType);

        [OperationContract]
        WcfCallStatus RunDatabaseReportNow(string database, int customReportID, int customReportType);

        [OperationContract]
        List<string> Printers();

        [OperationContract]
        WcfCallStatus DeviceGroupPrintTest(int idGroup);

        [OperationContract]
        List<ReportFile> GetReportFiles(string start, string end);

        [OperationContract]
        WcfCallStatus CreateArchiveUser(string database, int idUser);       

        [OperationContract]
        WcfCallStatus SendTestSMS(string contact);

        [OperationContract]
        LicenseResponse GetLicense();

        [OperationContract]
        WcfCallStatus Encrypt(string plaintext);
    }
}
