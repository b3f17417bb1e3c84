/*
 * Publishes to a background subscriber that always throws, and requires Publish to return within
 * ten seconds.
 */
using System;
using System.Threading.Tasks;
using LANBEREL.Utility.Prism;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace LANBEREL.Utility.Tests
{
    /// <summary>
    /// Publishing an event waits for its background subscribers.
    /// </summary>
    public class EventPublishTests
    {
        [Fact]
        public void FailingBackgroundSubscriber_DoesNotHoldThePublisher()
        {
            var evt = new CompositeEventWithWaitSubscribers<string>();
            evt.Subscribe(s => { throw new InvalidOperationException(s); }, ThreadOption.BackgroundThread, true);

            // Publish runs on a pool thread; Wait returns false if Publish is still blocked after
            // ten seconds.
            Assert.True(Task.Run(() => evt.Publish("boom")).Wait(TimeSpan.FromSeconds(10)));
        }
    }
}
