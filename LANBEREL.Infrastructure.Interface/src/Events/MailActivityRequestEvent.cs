using System;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Repository.Activities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Запрос на добавление активности по почте
    /// </summary>
    public class MailActivityRequestEvent : CompositePresentationEvent<MailActivityRequestEvent>
    {
        /// <summary>
        /// Запрос на добавление активности по почте
        /// </summary>
        public MailActivityRequestEvent()
        {
            // No-op defaults let subscribers call all three actions without null checks; Company
            // stays null on this path.
            AddActivity = (x) => { };
            AddActivities = (x) => { };
            AddPrepareMailActivity = (s, x) => { };
        }

        /// <summary>
        /// Запрос на добавление активности по почте
        /// </summary>
        public MailActivityRequestEvent(Action<IForCompanyActivity> addAction, Action<System.Collections.Generic.IEnumerable<IForCompanyActivity>> addActionTwo, Action<string, IActivity> addPrepareAction, DAL.Entities.ICompany company)
        {
            AddActivity = addAction;
            AddActivities = addActionTwo;
            AddPrepareMailActivity = addPrepareAction;
            Company = company;
        }

        /// <summary>
        /// Метод добавления нового элемента в список активностей
        /// </summary>
        public Action<IForCompanyActivity> AddActivity { get; private set; }


        /// <summary>
        /// Метод добавления нового элемента в список активностей
        /// </summary>
        public Action<System.Collections.Generic.IEnumerable<IForCompanyActivity>> AddActivities { get; private set; }

        /// <summary>
        /// Событие подготовки требующих подтвержения действий к выполнению
        /// </summary>
        public Action<string, IActivity> AddPrepareMailActivity { get; private set; }

        /// <summary>
        /// Getter-only, so the company can be set only in the constructor.
        /// </summary>
        public DAL.Entities.ICompany Company{get;}

    }
}
