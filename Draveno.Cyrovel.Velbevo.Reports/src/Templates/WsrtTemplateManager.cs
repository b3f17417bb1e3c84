using System.Collections.Generic;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    /// <summary>
    /// Параметры события инициализации менеджера шаблонов.
    /// </summary>
    public class WsrtTemplateManagerInitializationEventArg
    {
        public WsrtTemplateManagerInitializationEventArg()
        {
        }
    }
    /// <summary>
    /// Описывает менеджер шаблонов.
    /// </summary>
    public abstract class WsrtTemplateManager
    {
        /// <summary>
        /// Описывает делегат, используемый для оповещения об операциях с шаблонами.
        /// </summary>
        /// <param name="action">Тип выполняемого действия.</param>
        /// <param name="templateId">Идентификатор шаблона.</param>
        public delegate void TemplateEventHandler(TemplateAction action, WsrtTemplateId templateId);

        /// <summary>
        /// Содержит ссылку на управляемый менеджером шаблонов.
        /// </summary>
        private static WsrtTemplateManager _instance;

        /// <summary>
        /// Представляет объект для синхронизации доступа к свойству Instance.
        /// </summary>
        private static object _instanceSync = new object();

        /// <summary>
        /// Событие, возникающее при создании нового экземпляра менеджера.
        /// </summary>
        public static event WsrtTemplateManagerInitializationEventHandler Initialization;

        /// <summary>
        /// Устанавливает для свойства Instance ссылку на указанный менеджер.
        /// </summary>
        /// <param name="templateManager">Менеджер, с которым инициируется работа с шаблнами.</param>
        public static void Initialize(WsrtTemplateManager templateManager)
        {
            // Only the first non-null manager is kept; later calls with a manager already set
            // return without raising Initialization.
            if (_instance != null)
            {
                return;
            }
            // Double-checked lock: two racing callers both pass the outer check, and the inner
            // check keeps the first one's manager.
            lock (_instanceSync)
            {
                if (_instance == null)
                {
                    _instance = templateManager;
                }
                // Raised inside the lock on every call that gets past the outer check, including
                // one whose manager lost the race.
                OnInitialization();
            }
        }

        /// <summary>
        /// Возникает при создании нового экземпляра менеджера.
        /// </summary>
        private static void OnInitialization()
        {
            if (Initialization == null)
            {
                return;
            }
            // The handler is read twice, so a subscriber removed between the null check and the
            // call can cause a NullReferenceException.
            Initialization(new WsrtTemplateManagerInitializationEventArg());
        }

        /// <summary>
        /// Содержит ссылку на управляемый менеджером шаблонов.
        /// </summary>
        public static WsrtTemplateManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Описывает событие, возникающее при операции с шаблонами.
        /// </summary>
        public event TemplateEventHandler TemplateEvent;

        /// <summary>
        /// Коллекция экземпляров шаблонов.
        /// </summary>
        /// <remarks>
        /// Экземпляры отсортированы по номеру формы и дате начала действия.
        /// </remarks>
        protected readonly SortedList<WsrtTemplateId, WsrtTemplate> Templates = new SortedList<WsrtTemplateId, WsrtTemplate>();

        /// <summary>
        /// Проверяет наличие шаблона, соответствующего указанному идентификатору.
        /// </summary>
        /// <param name="templateId">Идентификатор шаблона.</param>
        /// <returns>Возвращает значение <see langword="true" />, если шаблон существует.</returns>
        public bool HasTemplate(WsrtTemplateId templateId)
        {
            lock (Templates)
            {
                return Templates.ContainsKey(templateId);
            }
        }

        /// <summary>
        /// Возвращает шаблон, описывающий указанный отчет.
        /// </summary>
        /// <param name="report">Отчет, для которого необходимо получить шаблон.</param>
        /// <returns>Возвращает шаблон отчета, описанный объектом <see cref="WsrtTemplate" />.</returns>
        public WsrtTemplate GetTemplate(WsrReport report)
        {
            return GetTemplate(new WsrtTemplateId(report));
        }

        /// <summary>
        /// Возвращает шаблон, соответствующий указанному идентификатору.
        /// </summary>
        /// <param name="templateId">Идентификатор шаблона.</param>
        /// <returns>Возвращает шаблон, описанный объектом <see cref="WsrtTemplate" />.</returns>
        public WsrtTemplate GetTemplate(WsrtTemplateId templateId)
        {
            // The lock covers only the cache lookup; loading runs outside it so a slow load does
            // not block other readers.
            lock (Templates)
            {
                var idx = Templates.IndexOfKey(templateId);
                if (idx >= 0)
                {
                    if (TemplateEvent != null)
                    {
                        TemplateEvent(TemplateAction.Found, templateId);
                    }
                    return Templates.Values[idx];
                }
            }
            if (TemplateEvent != null)
            {
                // Loaded is raised before loading starts, so it fires even when LoadTemplate then
                // returns null.
                TemplateEvent(TemplateAction.Loaded, templateId);
            }
            var template = LoadTemplate(templateId);
            if (template == null)
            {
                // A failed load is not cached, so each later request for that id tries to load it
                // again.
                return null;
            }
            lock (Templates)
            {
                // Another thread may have loaded and cached the same id while this one was
                // loading; its instance wins and this one is dropped.
                var idx = Templates.IndexOfKey(templateId);
                if (idx >= 0)
                {
                    if (TemplateEvent != null)
                    {
                        TemplateEvent(TemplateAction.AlreadyExists, templateId);
                    }
                    return Templates.Values[idx];
                }
                Templates.Add(templateId, template);
            }
            return template;
        }

        /// <summary>
        /// Загружает шаблон, соответствующий указанному идентификатору.
        /// </summary>
        /// <param name="templateId">Идентификатор шаблона.</param>
        /// <returns>Загруженный шаблон, описанный объектом <see cref="WsrtTemplate" />.</returns>
        /// <remarks>
        /// Метод не выполняет сохранения загруженного шаблона в кэше менеджера, т.е. всякий раз результатом его
        /// вызова должен являтся новый экземпляр объекта.
        /// </remarks>
        protected abstract WsrtTemplate LoadTemplate(WsrtTemplateId templateId);

        /// <summary>
        /// Добавляет указанный шаблон в коллекцию шаблонов менеджера.
        /// </summary>
        /// <param name="template">Шаблон.</param>        
        public void AddTemplate(WsrtTemplate template)
        {
            // The key comes from the template itself, so a template with the same id replaces the
            // cached one.
            var templateId = new WsrtTemplateId(template);            
            lock (Templates)
            {
                if (Templates.ContainsKey(templateId))
                {
                    Templates[templateId] = template;
                    if (TemplateEvent != null)
                    {
                        TemplateEvent(TemplateAction.Replaced, templateId);
                    }
                }
                else
                {
                    Templates.Add(templateId, template);
                    if (TemplateEvent != null)
                    {
                        // A newly added template raises AlreadyExists rather than a separate
                        // "added" action, so subscribers see the same action as a lost load race.
                        TemplateEvent(TemplateAction.AlreadyExists, templateId);
                    }
                }
            }
            // Saving runs after the lock is released and after the event, so the cache already
            // holds the template even if SaveTemplate throws.
            SaveTemplate(template);
        }

        /// <summary>
        /// Удаляет шаблон указанного формата и даты начала действия из хранилища.
        /// </summary>
        /// <param name="templateId">Идентификатор шаблона.</param>
        /// <remarks>Выполняет сначала удаление из коллекции менеджера с генерацией события, затем удаление из хранилища через метод DeleteTemplate.</remarks>
        public void RemoveTemplate(WsrtTemplateId templateId)
        {
            lock (Templates)
            {
                if (Templates.ContainsKey(templateId))
                {
                    Templates.Remove(templateId);
                    if (TemplateEvent != null)
                    {
                        TemplateEvent(TemplateAction.Removed, templateId);
                    }
                }
            }
            // Deletion from storage runs even when the id was not cached; the Removed event fires
            // only for a cached id.
            DeleteTemplate(templateId);
        }

        /// <summary>
        /// Сохраняет указанный шаблон.
        /// </summary>
        /// <param name="template">Загруженный шаблон, описанный объектом <see cref="WsrtTemplate" />.</param>
        /// <remarks>
        /// Метод вызывается при обновлении или добавлении шаблона с помощью метода AddTemplate.
        /// </remarks>
        protected internal abstract void SaveTemplate(WsrtTemplate template);

        /// <summary>
        /// Удаляет шаблон, соответствующий указанному идентификатору из хранилища.
        /// </summary>
        /// <param name="templateId">Идентификатор шаблона.</param>
        /// <remarks>
        /// Метод вызывается при удалении шаблона с помощью метода RemoveTemplate.
        /// </remarks>
        protected internal virtual void DeleteTemplate(WsrtTemplateId templateId)
        {
        }
    }
}
