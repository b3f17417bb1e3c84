/*
 * Holds the fields of a filter over received INN records and turns them into a query parameter
 * published through ReceivedInnFilterChanged. Each property raises a change notice so the bound
 * view stays in step, but nothing is published until a command runs. Applying trims the text
 * fields and sends blanks as null, so an empty box never filters. Clearing resets every field and
 * then applies, so listeners get an unfiltered query at once.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Services.Module.Events;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Services.Module.Views
{
    /// <summary>
    /// Фильтр полученных ИНН; применение публикует ReceivedInnFilterChanged с условиями фильтра.
    /// </summary>
    internal class ReceivedInnFilterViewModel : WithCommandsViewModel, IReceivedInnFilterViewModel
    {
        private readonly IEventAggregator _eventAggregator;
        private string _inn;
        private string _firstName;
        private string _lastName;
        private string _patronymic;
        private DateTime? _dateBirth;

        public ReceivedInnFilterViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;

            _commands["ApplyFilter"] = new DelegateCommand(ApplyFilter);
            _commands["ClearFilter"] = new DelegateCommand(ClearFilter);
        }

        public string Inn
        {
            get { return _inn; }
            set
            {
                _inn = value;
                RaisePropertyChanged(() => Inn);
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string Patronymic
        {
            get { return _patronymic; }
            set
            {
                _patronymic = value;
                RaisePropertyChanged(() => Patronymic);
            }
        }

        public DateTime? DateBirth
        {
            get { return _dateBirth; }
            set
            {
                _dateBirth = value;
                RaisePropertyChanged(() => DateBirth);
            }
        }

        /// <summary>
        /// Blank or whitespace text becomes null and other text is trimmed: "  1234 " gives "1234",
        /// and "   " gives null.
        /// </summary>
        private static string EmptyToNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? null : value.Trim();
        }

        private void ApplyFilter()
        {
            // A fresh parameter object is built on each apply, and the date of birth is passed
            // unchanged, null included.
            _eventAggregator.GetEvent<ReceivedInnFilterChanged>().Publish(new ReceivedInnQueryParam
            {
                Inn = EmptyToNull(Inn),
                FirstName = EmptyToNull(FirstName),
                LastName = EmptyToNull(LastName),
                Patronymic = EmptyToNull(Patronymic),
                DateBirth = DateBirth
            });
        }

        private void ClearFilter()
        {
            Inn = null;
            FirstName = null;
            LastName = null;
            Patronymic = null;
            DateBirth = null;
            // Each property setter has already raised its change notice, so the view is empty
            // before the unfiltered query is published.
            ApplyFilter();
        }
    }
}
