namespace LANBEREL.Edo.Module.Constants
{
    // выбранное состояние из перечисления корневых элементов
    public enum MainViewState : int
    {
        None = 0,
        Inbox, // входящие
        Outbox, // исходящие
        InWaiting, // в ожидании
        Draft, // черновики
        QueryCreation,
        OrderMessage,
        SendMessage,
        AgentView,
        Documents // показ списка отправлений в заданном разделе
    }
}
