/*
 * Writes template XML into a fresh temporary directory, loads it with
 * TemplateManager.LoadTemplates, and reads records back through FindTemplateFromCache. In these
 * tests ServerList.xml yields ServerListTemplate records and Forge.xml yields ForgeTemplate
 * records. Each Row element becomes one record, with attributes filling properties. The second
 * test loads under a German culture to show that decimals are parsed with a dot whatever the
 * current culture.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using Dalnolio.Daldedor.ClientLibrary.Core.Managers;
using Dalnolio.Daldedor.ClientLibrary.Templates;
using Dalnolio.Daldedor.ServerClientShared.Templates;
using Xunit;

namespace Dalnolio.Daldedor.Tests.Client
{
    [Collection("OperatorBase")]
    public class TemplateManagerTests
    {
        [Fact]
        public void ReadsTheRecordsOfATemplateFile()
        {
            GameDriver.Start();
            // A new temporary directory per test keeps one test's files out of the other's load.
            var directory = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(directory, "ServerList.xml"),
                "<ServerList>" +
                "<Row id=\"s1\" servername=\"One\" serveruri=\"tcp://127.0.0.1:1\" chatserveruri=\"\" serveropentime=\"2015-01-01 00:00:00\" serverzoneid=\"1\" servertype=\"Hot\" serverid=\"11\" />" +
                "<Row id=\"s2\" servername=\"Two\" serveruri=\"tcp://127.0.0.1:2\" chatserveruri=\"\" serveropentime=\"2015-02-01 00:00:00\" serverzoneid=\"2\" servertype=\"New\" serverid=\"12\" />" +
                "</ServerList>");

            TemplateManager.Instance.LoadTemplates(directory);

            // Records come back in file order, s1 then s2, and serverid "12" is read as the
            // integer 12.
            var servers = TemplateManager.Instance.FindTemplateFromCache<ServerListTemplate>().ToList();
            Assert.Equal(new[] { "s1", "s2" }, servers.Select(x => x.Id));
            var second = TemplateManager.Instance.FindTemplateFromCache<ServerListTemplate>("s2");
            Assert.Equal("Two", second.ServerName);
            Assert.Equal(12, second.ServerId);
            // An unknown id gives null, and a type with no loaded file gives an empty sequence
            // rather than throwing.
            Assert.Null(TemplateManager.Instance.FindTemplateFromCache<ServerListTemplate>("s3"));
            Assert.Empty(TemplateManager.Instance.FindTemplateFromCache<StageTemplate>());
        }

        [Fact]
        public void ReadsDecimalsWithADotUnderACultureWithADecimalComma()
        {
            GameDriver.Start();
            var directory = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(directory, "Forge.xml"),
                "<Forge><Row id=\"f1\" level=\"1\" doubleattributesrate=\"0.25\" /></Forge>");
            var culture = CultureInfo.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so culture-dependent parsing would
            // misread "0.25"; the finally restores the culture for the other tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                TemplateManager.Instance.LoadTemplates(directory);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            Assert.Equal(0.25f, TemplateManager.Instance.FindTemplateFromCache<ForgeTemplate>("f1").DoubleAttributesRate);
        }
    }
}
