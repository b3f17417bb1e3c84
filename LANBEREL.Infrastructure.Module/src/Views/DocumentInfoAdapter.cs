/*
 * Wraps one IReportingInformation record for display in a document list. Its fields are exposed as
 * read-only properties with small formatting rules, and its optional delegates as commands. The
 * constructor stores the record, the open callback and the region-name function, then turns each
 * of the record's additional actions into a context-menu entry. Commands are built fresh on every
 * property read, and each one forwards to the matching delegate on the record, passing the open
 * callback where that delegate takes one. Viewed and IsSelected hold local state that the view can
 * change and observe through property-change notifications.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Constants;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.WPF.Common;
using Microsoft.Practices.Prism.Commands;
using LANBEREL.Infrastructure.DAL.Enums;
using System.Collections.ObjectModel;
using LANBEREL.Repository.Delegates;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Module.Views
{
    public sealed class DocumentInfoAdapter : PropertyChangedObject, IDocumentInfoAdapter
    {
        #region Поля

        /// <summary>
        /// The wrapped record. Every data property and command reads from it on each access, so no
        /// record values are cached here except Viewed.
        /// </summary>
        private IReportingInformation _reportingInfo;

        /// <summary>
        /// Null until Viewed is first read or set. After that it overrides the record's value,
        /// which the setter never writes back.
        /// </summary>
        private bool? _isViewed;

        /// <summary>
        /// Callback handed to the record's open-view, open-edit and copy delegates when their
        /// commands run.
        /// </summary>
        private Action<string> _openAction;
        private List<IAdditionalActionAdapter> _additionalContextMenuActions;

        private readonly Func<string, string> _getRegionNameFunc;

        private bool _isSelected;

        #endregion

        public DocumentInfoAdapter(IReportingInformation reportingInfo, Action<string> openAction, Func<string, string> getRegionNameFunc)
        {
            _reportingInfo = reportingInfo;
            _openAction = openAction;
            _additionalContextMenuActions = new List<IAdditionalActionAdapter>();
            _getRegionNameFunc = getRegionNameFunc;
            // Runs once at construction, so the context-menu entries reflect AdditionalActions as
            // they are at this moment.
            ConfigureAdditionalCommands();
        }

        private void ConfigureAdditionalCommands()
        {
            // Each action becomes one adapter carrying the same description and icon key, kept in
            // the record's order.
            foreach (var action in _reportingInfo.AdditionalActions)
            {
                var commandObj =
                   CreateCommand(action);

                _additionalContextMenuActions.Add(
                    new AdditionalActionAdapter
                    {
                        Description = action.Description,
                        Command = commandObj,
                        GeometryResourceKey = action.GeometryResourceKey
                    });
            }

            RaisePropertyChanged(() => AdditionalContextMenuActions);
        }

        private ICommand CreateCommand(IAdditionalAction action)
        {
            // The command reads action.Action when it executes, not when it is built, so it uses
            // whatever delegate the action holds at click time.
            return new DelegateCommand(() =>
            {
                action.Action.IfNotNullExecute(a => a());
            });
        }

        public string Description
        {
            get
            {
                // A theme is appended after a colon. Description "Report" with Theme "Q1" gives
                // "Report: Q1"; a theme that IsNullEmpty judges blank leaves just "Report".
                return _reportingInfo.Theme.IsNullEmpty() ? _reportingInfo.Description : _reportingInfo.Description + ": " + _reportingInfo.Theme;
            }
        }

        public DateTime Created
        {
            get
            {
                return _reportingInfo.CreationDate;
            }
        }

        public StatementStatus Status
        {
            get
            {
                return _reportingInfo.Status;
            }
        }

        public ModuleType ModuleType
        {
            get { return _reportingInfo.ModuleType; }
        }

        public string CompanyName
        {
            get
            {
                return _reportingInfo.CompanyName;
            }
        }

        public bool Viewed
        {
            get
            {
                // The first read copies the record's flag into _isViewed. Later reads return that
                // copy, so any change on the record after that point is not seen here.
                if (!_isViewed.HasValue)
                {
                    _isViewed = _reportingInfo.Viewed;
                }

                return _isViewed.Value;
            }

            set
            {
                // Only the local copy changes; the record keeps its own Viewed value.
                _isViewed = value;
                RaisePropertyChanged(() => Viewed);
            }
        }

        public ICommand OpenViewCommand
        {
            get
            {
                // A new DelegateCommand is created on every read, so each binding that reads the
                // property gets its own instance; the record's OpenViewAction receives
                // _openAction.
                return new DelegateCommand(() => 
                {
                    _reportingInfo.OpenViewAction.IfNotNullExecute(a => a(_openAction));
                });
            }
        }

        public ICommand OpenEditCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    _reportingInfo.OpenEditAction.IfNotNullExecute(a => a(_openAction));
                });
            }
        }

        public ICommand ShowDetailsCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    // The details delegate gets two fixed region names: one for exchange details
                    // and one for the list of checks.
                    _reportingInfo.ShowDetailsAction.IfNotNullExecute(a => a("inf:ExchangeDetailsRegion", "inf:ListChecksRegion"));
                });
            }
        }

        public ICommand SetViewedCommand
        {
            get
            {
                return new DelegateCommand(() =>
                {
                    _reportingInfo.SetViewedAction.IfNotNullExecute(a => a());
                });
            }
        }

        public ICommand CopyCommand
        {
            get 
            {
                return new DelegateCommand(() => 
                {
                    _reportingInfo.CopyAction.IfNotNullExecute(a => a(_openAction));
                });
            }
        }

        public ObservableCollection<IAdditionalActionAdapter> AdditionalContextMenuActions
        {
            // Produced from the private list on every read through ToObservableCollection, rather
            // than held as a stored collection.
            get { return _additionalContextMenuActions.ToObservableCollection(); }
        }

        public string Identifier
        {
            get { return _reportingInfo.Identifier.ToString(); }
        }

        public string RegionName
        {
            get 
            {
                // A null or empty region name shows a fixed all-regions label instead.
                return string.IsNullOrEmpty(_reportingInfo.RegionName) ? "Все регионы" : _reportingInfo.RegionName;
            }
        }

        public string DepartmentCode
        {
            get
            {
                return _reportingInfo.DepartmentCode;
            }
        }

        public int? ReportingYear
        {
            get
            {
                // A year of 0 is treated as unset and comes out as null, so the list shows no year
                // rather than 0.
                return _reportingInfo.ReportingYear == 0 ? null : _reportingInfo.ReportingYear;
            }
        }

        public string ReportingPeriodName
        {
            get
            {
                // Null when the record has no reporting period, which avoids reading Description
                // from a null period.
                return _reportingInfo.ReportingPeriod == null ? null : _reportingInfo.ReportingPeriod.Description;
            }
        }

        public string RouteRegNumber
        {
            get
            {
                return _reportingInfo.RouteRegNumber;
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public string UserLogin
        {
            get
            {
                return _reportingInfo.UserLogin;
            }
        }

        public bool IsDocumentHasTheForm
        {
            get { return _reportingInfo.IsDocumentHasTheForm; }
        }

        public int? CorrectionNumber
        {
            get
            {
                return _reportingInfo.CorrectionNumber;
            }
        }

        public string FileName
        {
            get { return _reportingInfo.FileName; }
        }

        public bool IsIncoming
        {
            get
            {
                return _reportingInfo.IsIncoming;
            }
        }
    }
}
