using System.Linq;
using LANBEREL.DictionaryRepository;
using LANBEREL.Infrastructure.DAL.Facade;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Infrastructure.LogicLayer.Activities;
using LANBEREL.Infrastructure.LogicLayer.Services;
using LANBEREL.Infrastructure.Module.EventHandlers;
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.Prism;
using Microsoft.Practices.Prism.Events;
using Moq;
using Xunit;

namespace LANBEREL.Infrastructure.Tests
{
    /// <summary>
    /// The update centre's requests go by name through the update request service to the modules'
    /// handlers, subscribed as the infrastructure module subscribes its own.
    /// </summary>
    public class UpdateRequestTests
    {
        [Fact]
        public void UpdateCentreDictionariesCheck_ReachesTheDictionariesUpdate_UnderTheNameItRequested()
        {
            var events = new EventAggregator();
            var activities = new InfrastructureActivitiesSet(null, new Mock<IWcfFactory>().Object,
                new Mock<IInfrastructureDalFacade> { DefaultValue = DefaultValue.Mock }.Object, new Mock<IInfrastructureUoWService>().Object,
                null, null, null, null, null, new Mock<ISerializableDictionaryService>().Object, new Mock<IDictionaryRepository>().Object,
                null, null, events, null, null);
            events.GetEvent<UpdateActivityReqeustEvent>().Subscribe(new UpdateActivityReqeustEventHandler(activities));

            // The request of the update centre's dictionaries group (GetUpdateActivities).
            var found = new UpdateRequestService(events).RequestSet(UpdateMode.CheckOnly)
                .Request(UpdateRequestNames.ТemplateZENDATRADictionaries).Done().ToList();

            var update = Assert.Single(found);
            Assert.Equal("UpdateDictionariesActivity", update.GetType().Name);
            Assert.Equal(UpdateActivityGroupName.Dictionaries, update.Group);
            Assert.Equal(UpdateMode.CheckOnly, update.UpdateMode);
            // The centre files the found updates and asks for the update itself under this name.
            Assert.Equal(UpdateRequestNames.ТemplateZENDATRADictionaries, update.ByRequestName);
        }
    }
}
