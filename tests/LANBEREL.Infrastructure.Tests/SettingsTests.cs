/*
 * Tests ApplicationSettingsService over an ObservedFactory, whose Contexts list records each data
 * context with its Submits count, and a SettingsOnlyFacade, whose Settings.Rows list holds the
 * stored setting rows. Reads go through GetSetting. It takes a stored row of the application scope
 * before any registered default, and it throws when the requested type differs from the registered
 * one. Writes go through SaveSetting, which turns the value into text (through a converter keyed
 * by the value's type, where one is registered), updates or adds the row, and commits. xUnit
 * builds a new instance for each test, so every test starts with empty rows and no contexts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Implimentation;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.DAL.SettingsConverters;
using LANBEREL.Repository.Enums;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    public class SettingsTests
    {
        private readonly ObservedFactory _factory = new ObservedFactory();
        private readonly SettingsOnlyFacade _facade = new SettingsOnlyFacade();
        private readonly ApplicationSettingsService _service;

        public SettingsTests()
        {
            // Joined as the infrastructure module registers it: the infrastructure unit-of-work
            // service, the DAL facade and the weekday converter.
            var converters = new Dictionary<Type, object> { { typeof(IEnumerable<DayOfWeek>), new DaysOfWeekSettingsConverter() } };
            _service = new ApplicationSettingsService(new InfrastructureUoWService(_factory), _facade, converters);
        }

        /// <summary>
        /// Builds a stored row the way the service reads it. The type is kept by its full name,
        /// which the save test compares against, and each row gets its own identifier.
        /// </summary>
        private static ISetting Row(string name, SettingsScope scope, Type type, string value)
        {
            ISetting row = new SettingEntity();
            row.Identifier = Guid.NewGuid();
            row.Name = name;
            row.Scope = scope;
            row.Type = type.FullName;
            row.Value = value;
            return row;
        }

        [Fact]
        public void DaysOfWeekConverter_RoundTripsTheWeek_AndSkipsUnknownTokens()
        {
            var converter = new DaysOfWeekSettingsConverter();
            var week = new[] { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };

            // The converter writes the days as numbers joined by semicolons, with Monday as 1 and
            // Sunday as 7, although DayOfWeek.Sunday is 0.
            Assert.Equal("1;2;3;4;5;6;7", converter.ConvertBack(week));
            Assert.Equal(week.ToList(), converter.Convert(converter.ConvertBack(week)));
            // Parsing drops the empty token, the non-numeric x and the 0, which is outside 1 to 7.
            // Only Monday and Sunday remain, in input order.
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Sunday }, converter.Convert("1;;7;x;0"));
            // A null text gives an empty list, not null.
            Assert.Empty(converter.Convert(null));
        }

        [Fact]
        public void Reading_TakesTheStoredRowBeforeTheDefault_AndOnlyInTheRegisteredType()
        {
            _facade.Settings.Rows.Add(Row("inf:AutoImportInterval", SettingsScope.Application, typeof(int), "25"));
            _facade.Settings.Rows.Add(Row("inf:IsAutoImport", SettingsScope.PFR, typeof(bool), "True"));

            Assert.Equal(25, _service.GetSetting<int>("inf:AutoImportInterval"));
            // A row of another module's scope is not seen, so the default answers.
            Assert.False(_service.GetSetting("inf:IsAutoImport", true));
            Assert.Equal(3, _service.GetSetting<int>("inf:CheckUpdatesInterval"));
            // Above, for a registered name, the passed true was not used. An unregistered name
            // with no row returns the caller's default, here 7.
            Assert.Equal(7, _service.GetSetting("test:unknown", 7));
            // The name is registered as int, so asking for long throws instead of converting.
            Assert.Throws<InvalidOperationException>(() => _service.GetSetting<long>("inf:CheckUpdatesInterval"));
            // This name is registered under a type other than int, so the int request throws.
            Assert.Throws<InvalidOperationException>(() => _service.GetSetting<int>("inf:RecalcCountersMode"));
        }

        [Fact]
        public void Saving_WritesThroughTheConverterAndCommits_ThenUpdatesTheSameRow()
        {
            // Declared as the interface so that T is inferred as IEnumerable<DayOfWeek>, the key
            // the converter is registered under in the constructor. The cast at the second save
            // does the same.
            IEnumerable<DayOfWeek> days = new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Sunday };
            _service.SaveSetting("test:ExchangeDays", days);

            var row = _facade.Settings.Rows.Single();
            // The row records the declared generic interface, not the List it was built from.
            Assert.Equal(typeof(IEnumerable<DayOfWeek>).FullName, row.Type);
            Assert.Equal("1;7", row.Value);
            Assert.Equal(SettingsScope.Application, row.Scope);
            // The save ran in one unit of work, and that unit submitted exactly once.
            Assert.Equal(1, _factory.Contexts.Last().Submits);
            Assert.Equal(days, _service.GetSetting<IEnumerable<DayOfWeek>>("test:ExchangeDays"));

            _service.SaveSetting("test:ExchangeDays", (IEnumerable<DayOfWeek>)new List<DayOfWeek> { DayOfWeek.Friday });
            // The second save finds the existing application row by name and overwrites its Value
            // instead of adding a row.
            Assert.Same(row, _facade.Settings.Rows.Single());
            Assert.Equal("5", row.Value);
            Assert.Equal(new List<DayOfWeek> { DayOfWeek.Friday }, _service.GetSetting<IEnumerable<DayOfWeek>>("test:ExchangeDays"));

            // No converter is registered for int, so the value is stored as its plain text.
            _service.SaveSetting("test:Port", 8080);
            Assert.Equal("8080", _facade.Settings.Rows.Single(r => r.Name == "test:Port").Value);
            Assert.Equal(8080, _service.GetSetting<int>("test:Port"));
        }

        [Fact]
        public void Saving_ANameStoredInAnotherScope_IsRefusedWithoutCommit()
        {
            _facade.Settings.Rows.Add(Row("test:PfrOnly", SettingsScope.PFR, typeof(string), "a"));
            // Counts the contexts made so far, so the check below looks only at the ones opened by
            // the refused save.
            var before = _factory.Contexts.Count;

            // The name exists only in the PFR scope, and the save throws rather than adding an
            // application row beside it.
            Assert.Throws<InvalidOperationException>(() => _service.SaveSetting("test:PfrOnly", "b"));

            Assert.Equal("a", _facade.Settings.Rows.Single().Value);
            Assert.All(_factory.Contexts.Skip(before), c => Assert.Equal(0, c.Submits));
        }
    }
}
