/*
 * Starts the register module in the main shell with its data facade and unit-of-work service kept
 * as mocks. It checks that the module registers the activities set and that every registration
 * resolves. It then checks the format check service the module registers against three
 * declarations built from one template. Version 4.31 with period 9 and a ten-digit inn is clean,
 * the same version with period 5 and a nine-digit inn gives two errors, and version 4.20 yields
 * exactly one fixed message.
 */
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.FormInfrastructure.Talmetra;
using LANBEREL.Fsrar.LogicLayer.Activities;
using LANBEREL.Fsrar.Module;
using LANBEREL.Tests;
using Moq;
using Xunit;

namespace LANBEREL.Fsrar.Tests
{
    public class FsrarModuleStartTests
    {
        private static ModuleStart Start()
        {
            // DefaultValue.Mock lets every member of the kept mocks return a further mock, so
            // module initialization can reach into them.
            return ModuleStart.MainShell()
                .Keep(new Mock<IFsrarDalFacade> { DefaultValue = DefaultValue.Mock }.Object)
                .Keep(new Mock<IFsrarUoWService> { DefaultValue = DefaultValue.Mock }.Object)
                .Initialize(typeof(FsrarModule));
        }

        [Fact]
        public void FsrarModule_InitializesItsRegistrations_UpToItsViews_AndEachResolves()
        {
            var start = Start();

            Assert.Contains(typeof(IFsrarActivitiesSet), start.Registered);
            start.AssertEachRegistrationResolves();
        }

        /// <summary>
        /// The check service as the module registers it, over the schema repository and error
        /// factory that the infrastructure module registers, and the shipped form configuration.
        /// </summary>
        [Fact]
        public void Declaration_IsCheckedByTheSchemaOfItsFormAndVersion()
        {
            var start = Start().WithFormChecks();
            var talmetra = (IFsrarTalmetraService)start.Container.Resolve(typeof(IFsrarTalmetraService), null);
            // Only the form version, the period code and inn vary; the check returns the
            // descriptions of the errors it finds.
            string[] Check(string version, string period, string inn)
            {
                var xml = "<Файл ВерсФорм=\"" + version + "\" ДатаДок=\"01.10.2024\"><ФормаОтч НомФорм=\"11\" ПризПериодОтч=\"" + period + "\" ГодПериодОтч=\"2024\"><Первичная/></ФормаОтч><Справочники><Контрагенты/></Справочники>"
                    + "<Документ><Организация><Реквизиты Наим=\"ООО Ромашка\"><АдрОрг/><ЮЛ ИННЮЛ=\"" + inn + "\" КППЮЛ=\"770101001\"/></Реквизиты></Организация><ОбъемОборота/></Документ></Файл>";
                return talmetra.Check(new MemoryStream(Encoding.UTF8.GetBytes(xml))).Errors.Select(e => e.Description).ToArray();
            }

            Assert.Empty(Check("4.31", "9", "7701234567"));
            Assert.Equal(2, Check("4.31", "5", "770123456").Length);
            Assert.Equal(new[] { "Схема документа не найдена!" }, Check("4.20", "9", "7701234567"));
        }
    }
}
