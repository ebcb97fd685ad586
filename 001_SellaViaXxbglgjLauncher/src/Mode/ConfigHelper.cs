/*
 * Builds three file paths: the .xls and .xml templates in the Template folder under the
 * application base directory, and a print workbook in the user's temp folder.
 */
using System;
using System.IO;

namespace SellaVia.XxbglgjLauncher.Mode
{
    public static class ConfigHelper
    {
        public static string TemplatePath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "InfoTable.xls");

        public static string TemplateXmlPath => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Template", "InfoTable.xml");

        public static string PrintData1245Path => Path.Combine(Path.GetTempPath(), "PrintData1245.xls");
    }
}
