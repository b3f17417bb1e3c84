using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Module.Views;

namespace LANBEREL.Edo.Module.Events
{
    /// <summary>
    /// Событие, уведомляющее, что нужно изменить подключение; тип события служит и своими данными.
    /// </summary>
    public class ConnectionIsNeedChangedEvent : CompositePresentationEvent<ConnectionIsNeedChangedEvent>
    {
        /// <summary>
        /// Нужно ли показать представление подключения
        /// </summary>
        public bool IsShowView { get; set; }

        /// <summary>
        /// Редактируемое подключение
        /// </summary>
        public IConnection Connection { get; set; }
    }

    /// <summary>
    /// Событие показа регламента присоединения; тип события служит и своими данными.
    /// </summary>
    public class DisplayEdoReglamentEvent : CompositePresentationEvent<DisplayEdoReglamentEvent>
    {
        /// <summary>
        /// Текст регламента
        /// </summary>
        public string ReglamentText { get; set; }

        /// <summary>
        /// Принимает ответ пользователя: присоединился ли он к регламенту
        /// </summary>
        public Action<bool> JoinResultHandler { get; set; }
    }

    /// <summary>
    /// Событие, разрешающее или запрещающее обмен почтой
    /// </summary>
    public class SetCanSendExchangeEvent : CompositePresentationEvent<bool>
    {
    }

    /// <summary>
    /// Событие выбора подключения отправителя
    /// </summary>
    public class SenderConnectionSelectedEvent : CompositePresentationEvent<IConnection>
    {
    }

    /// <summary>
    /// Событие выбора контрагента получателя сообщения
    /// </summary>
    public class SelectedContractingPartyMessageEvent : CompositePresentationEvent<IContractingParty>
    {
    }

    /// <summary>
    /// Событие изменения групп контрагентов
    /// </summary>
    public class GroupsChangedEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>
    /// Событие получения страницы списка документов
    /// </summary>
    public class DocumentsListReceivedEvent : CompositePresentationEvent<List<IDocumentAdapter>>
    {
    }
}
