using System.Linq;
using Telerik.Reporting;

namespace ZALVERO.ReportInterface
{
    /// <summary>
    /// Helper class containing static methods for dealing 
    /// with fonts in reports
    /// </summary>
    public static class FontHelper
    {
        public const string ChineseFont = "Microsoft JhengHei UI";
        public const string JapaneseFont = "Yu Gothic UI";
        public const string DefaultFont = "Segoe UI";

        /// <summary>
        /// Recusively applies font to all report items in a report
        /// </summary>
        /// <param name="items">Report items list.</param>
        /// <param name="font">Font name.</param>
        public static void ApplyFont(ReportItemBase.ItemCollection items, string font)
        {
            // All is used only to walk every item; the lambda always returns true, so no item is
            // skipped.
            items.All(i =>
            {
                if (i.Style?.Font != null)
                {
                    i.Style.Font.Name = font;
                }

                // Recurses into child items so that fonts inside nested containers change as well.
                if (i.Items.Any())
                {
                    ApplyFont(i.Items, font);
                }

                return true;
            });
        }

        /// <summary>
        /// Gets the default font name to be used in a report.
        /// </summary>
        /// <param name="language">Report language</param>
        /// <returns>Default font for the specified language.</returns>
        public static string GetSupportedFont(ReportLanguage language)
        {
            // Languages without an entry here fall back to Segoe UI.
            switch (language)
            {
                case ReportLanguage.jaJP:
                    return JapaneseFont;
                case ReportLanguage.zhHant:
                    return ChineseFont;
                default:
                    return DefaultFont;
            }
        }
    }
}
