/*
 * Exercises the utility view-model bases through small private subclasses, and each test builds
 * fresh objects. The settings view model compares watched properties with their loaded values and
 * enables saving only while one of them differs. The command view model asks its commands to
 * re-check after any property change. The pick-list adapter enables clearing while an item is
 * selected, and it fills its results filter by filter. The busy view model raises its flag only
 * for work that outlasts a delay. The observer and the error container track changes and messages
 * for each property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LANBEREL.Utility.MVVM;
using Microsoft.Practices.Prism.Commands;
using Xunit;

namespace LANBEREL.Utility.Tests
{
    /// <summary>
    /// View models and pick lists enable and disable their commands as their state changes.
    /// </summary>
    public class ViewModelCommandTests
    {
        /// <summary>
        /// Reads host and port from the dictionary and registers a watch on each. Each watch's
        /// setter writes a saved value back into that same dictionary, and the host watch counts a
        /// change only when the new text differs and is not blank.
        /// </summary>
        private class ProxySettings : BaseSettingsViewModel
        {
            private string _host;
            private int _port;

            public ProxySettings(IDictionary<string, object> store)
            {
                // The fields are assigned directly, so no SetProperty runs before the watches are
                // registered. The casts need a boxed string and a boxed int, so a missing key or a
                // different boxed type throws.
                _host = (string)store["host"];
                _port = (int)store["port"];
                WatchForChanges(() => Host, value => store["host"] = value)
                    .OverrideWatchChange((original, current) => original != current && !string.IsNullOrWhiteSpace(current));
                WatchForChanges(() => Port, value => store["port"] = value);
            }

            public string Host
            {
                get { return _host; }
                set { SetProperty(ref _host, value); }
            }

            public int Port
            {
                get { return _port; }
                set { SetProperty(ref _port, value); }
            }

            /// <summary>
            /// Exposes the protected DiscardChanges so that a test can call it.
            /// </summary>
            public void Discard()
            {
                DiscardChanges();
            }
        }

        /// <summary>
        /// A new dictionary on every call keeps one test's saved values out of another test.
        /// </summary>
        private static Dictionary<string, object> Store()
        {
            return new Dictionary<string, object> { { "host", "proxy" }, { "port", 8080 } };
        }

        [Fact]
        public void SaveIsEnabledOnlyWhileAWatchedSettingDiffersFromTheLoadedOne()
        {
            var settings = new ProxySettings(Store());
            var notices = 0;
            settings.SaveChangedSettings.CanExecuteChanged += (s, e) => notices++;
            Assert.False(settings.SaveChangedSettings.CanExecute(null));

            settings.Port = 3128;
            Assert.True(settings.SaveChangedSettings.CanExecute(null));

            settings.Port = 8080;
            Assert.False(settings.SaveChangedSettings.CanExecute(null));
            // Each flip of the state (enabled, then disabled again) should raise at least one
            // notice, so two or more are expected and extra notices are allowed.
            Assert.True(notices >= 2);
        }

        [Fact]
        public void SaveStoresTheChangedSettingsAndIsDisabledAfterwards()
        {
            var store = Store();
            var settings = new ProxySettings(store);
            settings.Port = 3128;

            // Saving pushes 3128 through the port watch's setter into the dictionary that was
            // passed to the constructor.
            settings.SaveChangedSettings.Execute(null);

            Assert.Equal(3128, store["port"]);
            Assert.Equal("proxy", store["host"]);
            Assert.False(settings.SaveChangedSettings.CanExecute(null));
        }

        [Fact]
        public void DiscardPutsTheLoadedValuesBack()
        {
            var settings = new ProxySettings(Store());
            settings.Port = 3128;

            settings.Discard();

            Assert.Equal(8080, settings.Port);
            Assert.False(settings.SaveChangedSettings.CanExecute(null));
        }

        [Fact]
        public void AnOverriddenTestDecidesWhatCountsAsAChange()
        {
            var settings = new ProxySettings(Store());

            // Blank text differs from proxy, but the override rejects it, so it counts as no
            // change. The value other passes both checks.
            settings.Host = "  ";
            Assert.False(settings.SaveChangedSettings.CanExecute(null));

            settings.Host = "other";
            Assert.True(settings.SaveChangedSettings.CanExecute(null));
        }

        private class Login : WithCommandsViewModel
        {
            private string _name;

            public Login()
            {
                // Enter is enabled only while Name is non-empty, and nothing but the base's
                // reaction to Name changing makes it re-check.
                _commands["Enter"] = new DelegateCommand(() => { }, () => !string.IsNullOrEmpty(Name));
            }

            public string Name
            {
                get { return _name; }
                set { SetProperty(ref _name, value); }
            }
        }

        [Fact]
        public void APropertyChangeMakesTheViewModelsCommandsAskAgain()
        {
            var login = new Login();
            var command = login.Commands["Enter"];
            var notices = 0;
            command.CanExecuteChanged += (s, e) => notices++;
            Assert.False(command.CanExecute(null));

            login.Name = "user";

            // One property change should give exactly one notice.
            Assert.Equal(1, notices);
            Assert.True(command.CanExecute(null));
        }

        /// <summary>
        /// An empty subclass that only supplies the wrapper type for string items.
        /// </summary>
        private class Item : BindableBaseAdapter<string>
        {
        }

        [Fact]
        public void ClearingIsEnabledWhileSomethingIsSelected()
        {
            // The second argument is the same parameter that acts as the cap in the next test.
            // Here it is 0, and both items are still listed, in source order, so Last() picks
            // Самара.
            var list = new CollectionTextFilterAdapter<string, Item>(new[] { "Москва", "Самара" }, 0);
            Assert.False(list.ClearResultCommand.CanExecute(null));

            list.SelectCommand.Execute(list.Results.Last());
            Assert.Equal("Самара", list.SelectedResult.AdaptedItem);
            Assert.True(list.ClearResultCommand.CanExecute(null));

            list.ClearResultCommand.Execute(null);
            Assert.False(list.ClearResultCommand.CanExecute(null));
            Assert.Null(list.SelectedResult);
        }

        [Fact]
        public void AQueryListsTheMatchesOfEachFilterInTurnUpToTheCap()
        {
            var list = new CollectionTextFilterAdapter<string, Item>(new[] { "Самара", "Саратов", "Москва", "Сочи" }, 3);
            list.RegisterFilter("Найдено:", (text, name) => name.StartsWith(text, StringComparison.OrdinalIgnoreCase));
            list.RegisterFilter("Возможно вы искали:", (text, name) => name.Contains("о"));
            // With no query all four items are listed, although the cap is 3.
            Assert.Equal(4, list.Results.Count());

            // Only Саратов starts with сар, because Самара begins with сам. The second filter
            // matches Саратов, Москва and Сочи, and the expected list holds Саратов only once, so
            // an item already listed is not repeated. The three results fit within the cap of 3.
            list.QueryText = "сар";

            Assert.Equal(new[] { "Саратов", "Москва", "Сочи" }, list.Results.Select(x => x.AdaptedItem));
        }

        private class Loader : DelayBusyViewModel
        {
            public void Load(Action work)
            {
                RunBusy(work);
            }
        }

        [Fact]
        public void LongWorkShowsTheBusyFlagUntilItEnds()
        {
            var loader = new Loader { EnterMillisecondsTimeout = 20, LeaveMillisecondsTimeout = 0 };
            var release = new ManualResetEventSlim();
            // The work blocks until release is set, so the test reaches the next line only because
            // RunBusy returns before the work ends.
            loader.Load(() => release.Wait());

            // IsBusy should turn on once the work outlasts the 20 ms enter delay. SpinUntil
            // returns false if 5 s pass first.
            Assert.True(SpinWait.SpinUntil(() => loader.IsBusy, 5000));
            release.Set();
            // With a leave delay of 0, the flag should drop soon after the work returns.
            Assert.True(SpinWait.SpinUntil(() => !loader.IsBusy, 5000));
        }

        [Fact]
        public void ShortWorkDoesNotFlashTheBusyFlag()
        {
            var loader = new Loader { EnterMillisecondsTimeout = 300 };
            var raised = false;
            var done = new ManualResetEventSlim();
            loader.PropertyChanged += (s, e) => raised |= e.PropertyName == "IsBusy";

            loader.Load(done.Set);

            Assert.True(done.Wait(5000));
            // Waits twice the 300 ms enter delay, so a late IsBusy change would already have been
            // seen.
            Thread.Sleep(600);
            Assert.False(raised);
        }

        private class Person : BaseViewModel
        {
            private string _name;

            public string Name
            {
                get { return _name; }
                set { SetProperty(ref _name, value); }
            }
        }

        [Fact]
        public void TheObserverSeesChangesUntilReset()
        {
            var person = new Person { Name = "Иван" };
            var notices = 0;
            // The callback should run once per detected change, and Create names the property to
            // watch.
            var observer = new PropertyChangeObserver(() => notices++);
            observer.Create(() => person.Name);
            Assert.False(observer.HasChanges);

            person.Name = "Пётр";
            Assert.True(observer.HasChanges);
            Assert.Equal(1, notices);

            observer.Reset();
            Assert.False(observer.HasChanges);
        }

        [Fact]
        public void ErrorsAreKeptPerPropertyAndJoinedIntoTheError()
        {
            var person = new Person();
            var errors = new ViewModelErrorsInfo();
            errors[() => person.Name] = "Не заполнено имя";
            // The empty message is kept but left out of Error. Error joins the non-empty messages
            // with NewLine in insertion order.
            errors["Age"] = "";
            errors["Inn"] = "Неверный ИНН";

            Assert.Equal("Не заполнено имя" + Environment.NewLine + "Неверный ИНН", errors.Error);

            // The expression form addresses the same key as the string Name, so clearing it makes
            // the string indexer return null.
            errors.ClearDataFor(() => person.Name);
            Assert.Null(errors["Name"]);
            Assert.Equal("Неверный ИНН", errors.Error);
        }
    }
}
