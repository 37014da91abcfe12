/*
 * Gives system configuration reports one shared translation resource by overriding the translation
 * setup of the report base class.
 */
using ZALVERO.ReportInterface;

namespace ZALVERO.SystemConfigurationPDFReport
{
    public abstract class SystemConfBase : CTelerikReport
    {
        protected string TranslationResourceName
        {
            get
            {
                return "ZALVERO.SystemConfigurationPDFReport.SystemConfigurationStrings";
            }
        }

        protected override void SetTranslationResources(CTranslateHelper translationHelper)
        {
            // Registers under typeof(SystemConfBase) rather than GetType(), so every derived
            // report resolves the same resource.
            translationHelper.SetTranslationResource(typeof(SystemConfBase), new string[] { TranslationResourceName });
        }

    }
}
