using System.Collections;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using Xunit;

namespace FinancialAnalysis.Tests
{
    public class ChartConfigurationTests
    {
        /// <summary>
        /// The page that the module's pack URI names is built into the logic layer, and holds the chart
        /// configuration and the line of each ratio that the stability and credit standing screens look
        /// up by name; WPF doesn't run here, so the page is read as XML.
        /// </summary>
        [Fact]
        public void ChartConfiguration_HoldsTheChartAndTheLineOfEachRatioTheScreensDraw()
        {
            using (var reader = new ResourceReader(typeof(TaxAnalysisBuilder).Assembly.GetManifestResourceStream("FinancialAnalysis.LogicLayer.g.resources")))
                Assert.Contains("chart/configuration/chartconfig.baml", reader.Cast<DictionaryEntry>().Select(e => (string)e.Key));

            var page = XDocument.Load(typeof(ChartConfigurationTests).Assembly.GetManifestResourceStream("ChartConfig.xaml"));
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            var entries = page.Root.Elements().Where(e => e.Name.NamespaceName == "clr-namespace:FinancialAnalysis.LogicLayer.Chart")
                .ToDictionary(e => (string)e.Attribute(x + "Key"));
            Assert.Equal("ChartConfiguration", entries["ChartConfig"].Name.LocalName);
            foreach (var ratio in new[] { "К1", "К2", "К3", "К4", "К5", "К6", "S" })
                Assert.Equal("DiagramConfig", entries[ratio].Name.LocalName);
            // Each style that an entry names stands in the page (the classes themselves need WPF to load).
            var keys = page.Root.Elements().Select(e => (string)e.Attribute(x + "Key")).ToList();
            foreach (var reference in entries.Values.SelectMany(e => e.Attributes()).Where(a => a.Value.StartsWith("{StaticResource ")))
                Assert.Contains(reference.Value.Substring(16).TrimEnd('}'), keys);
        }
    }
}
