/*
 * Queues tray balloon notifications and runs registered background works. Start creates a
 * repeating timer that launches idle works on a dedicated task factory. In reduced mode it also
 * creates an activity timer. It then starts a polling loop that drains the message queue. Stop
 * cancels the shared token and stops both timers. Messages arrive through NotifyMessageBuilder,
 * and each one is shown and followed by a fixed pause. The volatile _isBusy flag makes the polling
 * loop and the work launcher back off; it is set while a balloon is shown and is also updated by
 * the activity timer.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Utility.TPL;
using LANBEREL.Utility.Temp;
using LANBEREL.Utility.WPF;
using LANBEREL.Utility.WPF.NotifyIcon;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;

namespace LANBEREL.Infrastructure.LogicLayer.Services
{
    public class NotifyService : INotifyIconService, INotifyIconBuilderFactory
    {        
        /// <summary>
        /// Period of the activity timer that watches for the full application in reduced mode.
        /// </summary>
        public const int ActivityCheckPeriod_MiliSeconds = 3000;
        private IApplicationSurroundingsInfo _appSurroundingsInfo;
        private IApplicationSettingsService _settings;
        private IVariableResources _varRes;
        private IShowTip _showTip;
        private ConcurrentQueue<NotifyMessage> messages;
        /// <summary>
        /// Guarded by a lock in RegisterWork and StartWorks; StartWorks holds that lock for its
        /// whole pass, sleeps included.
        /// </summary>
        private List<INotificationWork> _registredWorks;
        private Timer _timer;
        private Timer _activityTimer;
        private CancellationTokenSource _tokenSource;
        private TaskFactory _taskFactory;
        /// <summary>
        /// Seconds of pause after each balloon; Notify waits half of this (10 / 2 = 5 s with the
        /// default) while busy.
        /// </summary>
        private int _messageDelay =10;
        /// <summary>
        /// Read and written from timer threads and task threads, hence volatile.
        /// </summary>
        private volatile bool _isBusy = false;

        public NotifyService(
            IVariableResources varRes,
            IShowTip showTip,
            IApplicationSettingsService settings,
            IApplicationSurroundingsInfo appSurroundingsInfo)
        {
            _appSurroundingsInfo = appSurroundingsInfo;
            _varRes = varRes;
            _settings = settings;
            _showTip = showTip;
            messages = new ConcurrentQueue<NotifyMessage>();
            _registredWorks = new List<INotificationWork>();
            _tokenSource = new CancellationTokenSource();
            // Works are started on this factory and are tied to the same token that Stop cancels.
            _taskFactory = new TaskFactory(_tokenSource.Token, TaskCreationOptions.LongRunning, TaskContinuationOptions.None, new CustomTaskScheduler(1, 1));
        }
            
        public void Start(bool isFullModeApplication)
        {
            if (_timer.IsNull())
            {
                // The inf:AutoCheckMailInterval setting is in seconds, so 60 gives a 60000 ms
                // period. The timer is created only once, so later Start calls do not pick up a
                // changed setting.
                _timer = new Timer(_settings.GetSetting<int>("inf:AutoCheckMailInterval") * 1000);
                _timer.AutoReset = true;
                _timer.Elapsed += StartWorks;
            }
            _timer.Start();

            // In reduced mode the activity timer exits the process as soon as the full application
            // reports that it has started.
            if (isFullModeApplication == false)
            {
                if (_activityTimer.IsNull())
                {
                    _activityTimer = new Timer(ActivityCheckPeriod_MiliSeconds);
                    _activityTimer.AutoReset = true;
                    _activityTimer.Elapsed += (s, e) =>
                        {
                            bool isStarted = _appSurroundingsInfo.IsStartedFullApplication;
                            if (isStarted)
                            {
                                // закрываемся.
                                Environment.Exit(0);
                            }
                            // After the exit check isStarted is always false here, so this sets
                            // _isBusy to false and shows the toolbar icon again if _isBusy was
                            // true.
                            bool condition = _isBusy != isStarted;
                            _isBusy = isStarted;
                            if (condition)
                            {
                                _showTip.SetVisibilityInToolbarTo(!isStarted);
                            }
                        };
                }
                _activityTimer.Start();
            }

            // Polls the queue every 100 ms on its own long-running task until the token is
            // cancelled. The token is never reset after Stop, so a later Start does not bring the
            // loop back.
            Task.Factory.StartNew(() =>
            {
                while (!_tokenSource.IsCancellationRequested)
                {
                    Notify();
                    Thread.Sleep(100);
                }
            }, _tokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);            
        }

        public void Stop()
        {
            // Cancelling ends the polling loop and keeps StartWorks from launching more works;
            // works that are already running are not touched here.
            _tokenSource.Cancel();
            if (_timer.IsNotNull())
            {
                _timer.Stop();
            }

            if (_activityTimer.IsNotNull())
            {
                _activityTimer.Stop();
            }
        }

        public void RegisterWork(INotificationWork work)
        {
            lock (_registredWorks)
            {
                _registredWorks.Add(work);
            }
        }
         


        #region INotifyIconBuilderFactory

        /// <summary>
        /// Each call returns a new builder bound to this service, and its messages reach the queue
        /// through AddQueue.
        /// </summary>
        INotifyMessageBuilder INotifyIconBuilderFactory.CreateNotifyBuilder()
        {
            return new NotifyMessageBuilder(this, _settings);
        }

        #endregion// INotifyIconBuilderFactory

        #region Private Method

        private void Notify()
        {
            // While busy, Notify waits and returns without dequeuing, and the loop in Start calls
            // it again.
            if (_isBusy)
            {
                Thread.Sleep(TimeSpan.FromSeconds(_messageDelay / 2));
                return;
            }
            // The queue is a concurrent one, because builders enqueue from other threads.
            while (!messages.IsEmpty)
            {
                if(_isBusy)
                    return;
                // Throwing here ends the polling task when Stop is called in the middle of
                // draining the queue.
                _tokenSource.Token.ThrowIfCancellationRequested(); 
                NotifyMessage next;
                if (!messages.TryDequeue(out next))
                    return;
                ShowNotifyMessage(next);
            }
        }

        private void ShowNotifyMessage(NotifyMessage notifyMessage)
        {            
            // The enter and leave actions set _isBusy for the whole display and the pause after
            // it, so during that time no works are launched and no other message is taken.
            using (var lck = new EnterLeaveSection(() => _isBusy = true, () => _isBusy = false))
            {
                StringBuilder text = new StringBuilder();
                // One company gets a single header line, several get a heading followed by one
                // tab-indented line each, and none adds no header. Each company uses
                // TitleWithComment when it is not null and CompanyFullName otherwise.
                if (notifyMessage.Companies.Count == 1)
                {
                    ICompany company = notifyMessage.Companies[0];
                    text.AppendFormat("Для компании {0} ИНН {1}:\n   ",  company.TitleWithComment ?? company.CompanyFullName, company.InnString);
                }
                else if (notifyMessage.Companies.Count > 1)
                {
                    text.AppendLine("Для компаний:");
                    foreach (var item in notifyMessage.Companies)
                    {
                        text.AppendFormat("\t {0} ИНН {1}\n", item.TitleWithComment ?? item.CompanyFullName, item.InnString);
                    }
                }

                if (notifyMessage.module.HasValue)
                {
                    text.AppendFormat("Ведомство: {0}\n", StringValueAttribute.GetStringValueFrom(notifyMessage.module.Value));
                }

                text.AppendLine(notifyMessage.Message);
                BalloonIcon balon = GetIconByStatus(notifyMessage.Status);
                // When the builder set no title, the product name is used instead.
                _showTip.ShowBalloonTip(notifyMessage.Title ?? _varRes.ProductName, text.ToString(), balon);

                // Blocks this polling thread for _messageDelay seconds, so the next message waits
                // at least that long.
                Thread.Sleep(TimeSpan.FromSeconds(_messageDelay));
            }
        }

        /// <summary>
        /// Error maps to the error icon, the listed informational statuses map to the info icon,
        /// and Main and every other status map to no icon.
        /// </summary>
        private BalloonIcon GetIconByStatus(NotifyIconStatus notifyIconStatus)
        {
            switch (notifyIconStatus)
            {                
                case NotifyIconStatus.Exchanging:
                case NotifyIconStatus.Recieved:
                case NotifyIconStatus.HaveNewMessages:
                case NotifyIconStatus.Update:
                case NotifyIconStatus.News:
                case NotifyIconStatus.EventCalendar:
                case NotifyIconStatus.UserResponsibility:
                    return BalloonIcon.Info;
                case NotifyIconStatus.Error:
                    return BalloonIcon.Error;
                case NotifyIconStatus.Main:
                default:
                    return BalloonIcon.None;
            }
        }

        /// <summary>
        /// Runs on a timer thread at every interval. It skips the whole pass when busy or stopped;
        /// otherwise it launches each work whose IsRun is false, one at a time.
        /// </summary>
        private void StartWorks(object sender, ElapsedEventArgs e)
        {
            if (_isBusy || _tokenSource.IsCancellationRequested)
            {
                return;
            }
            lock (_registredWorks)
            {
                foreach (var item in _registredWorks.Where(w => w.IsRun == false))
                {
                    if(_isBusy)
                        return;
                    if(_tokenSource.IsCancellationRequested)
                        return;

                    // Each work is started through the dedicated factory and receives this
                    // service.
                    _taskFactory.StartNew(() => item.Execute(this), _tokenSource.Token);
                    
                    // Sleeps a full interval between launches. Because AutoReset is on, the timer
                    // keeps firing during the sleep, and those extra calls wait on the lock.
                    Thread.Sleep(_settings.GetSetting<int>("inf:AutoCheckMailInterval") * 1000);
                }
            }                        
        }

        private void AddQueue(NotifyMessage message)
        {
            messages.Enqueue(message);
        }

        #endregion// PrivateMethod

        #region TrayIconService

        /// <summary>
        /// Fluent builder in which each setter stores one value and returns the builder; Notify
        /// turns the stored values into a NotifyMessage. Company and CompanyGroup both replace the
        /// company list, so the last call wins.
        /// </summary>
        private class NotifyMessageBuilder : INotifyMessageBuilder
        {
            NotifyService service;
            NotifyIconStatus _status;
            List<ICompany> _compnies;
            ModuleType? _module;
            string _message;
            string _title;
            IApplicationSettingsService _settings;

            public NotifyMessageBuilder(NotifyService serv, IApplicationSettingsService settings)
            {
                service = serv;
                _settings = settings;
            }
            public INotifyMessageBuilder Status(NotifyIconStatus status)
            {
                _status = status;
                return this;
            }

            public INotifyMessageBuilder Company(ICompany company)
            {
                _compnies = new List<ICompany> { company };
                return this;
            }

            public INotifyMessageBuilder Title(string title)
            {
                _title = title;
                return this;
            }

            public INotifyMessageBuilder Message(string message)
            {
                _message = message;
                return this;
            }

            public INotifyMessageBuilder CompanyGroup(IEnumerable<ICompany> group)
            {
                _compnies = new List<ICompany>(group);
                return this;
            }
            
            public INotifyMessageBuilder Module(ModuleType module)
            {
                _module = module;
                return this;
            }

            public void Notify()
            {
                // The inf:IsShowNotifications setting is read at send time, and when it is false
                // the message is dropped instead of queued.
                if(_settings.GetSetting<bool>("inf:IsShowNotifications"))
                {
                    NotifyMessage _notif = new NotifyMessage
                    {
                        Status = _status,
                        module = _module,
                        Message = _message,
                        Title = _title,
                    };
                    // Without any company call, the message keeps the empty list from the
                    // NotifyMessage constructor, so no company header is printed.
                    if (_compnies.IsNotNull())
                        _notif.Companies = _compnies;

                    service.AddQueue(_notif);
                }                
            }
        }

        /// <summary>
        /// One queued notification. Companies starts as an empty list and is replaced only by a
        /// non-null list, which lets ShowNotifyMessage read Count without a null check.
        /// </summary>
        private class NotifyMessage
        {
            public ModuleType? module;
            public List<ICompany> Companies;
            public NotifyIconStatus Status;
            public String Title;
            public String Message;

            public NotifyMessage()
            {
                Companies = new List<ICompany>();
            }
        }
        #endregion
    }

}
