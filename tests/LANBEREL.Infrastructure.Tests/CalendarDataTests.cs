/*
 * Loads the calendar XML compiled into the LANBEREL.Resources assembly and checks that the
 * calendar reader parses it.
 */
using System.IO;
using System.Reflection;
using System.Resources;
using LANBEREL.Infrastructure.LogicLayer.Entities;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The calendar shipped in LANBEREL.Resources loads through the calendar reader.
    /// </summary>
    public class CalendarDataTests
    {
        [Fact]
        public void ShippedCalendarLoads()
        {
            // "g" is the resource set in which a WPF build stores its resources, and its keys are
            // lower-case paths.
            var resources = new ResourceManager("LANBEREL.Resources.g", Assembly.Load("LANBEREL.Resources"));
            using (Stream stream = resources.GetStream("infrastructure/calendar/calendar.xml"))
            {
                // GetStream returns null for a missing key, so this check tells a missing resource
                // apart from a parse failure.
                Assert.NotNull(stream);
                var calendar = BookpeekersCalendar.Load(stream, new EventAggregator());
                Assert.Empty(calendar.Events);
            }
        }
    }
}
