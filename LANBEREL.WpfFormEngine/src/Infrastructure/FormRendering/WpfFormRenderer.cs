using System;
using System.Threading.Tasks;
using System.Windows;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.WpfFormEngine.ExecutionForms;

namespace LANBEREL.WpfFormEngine.Infrastructure.FormRendering
{
    /// <summary>
    /// Рендерер одной формы XAML: форма, ее имя и содержимое берутся у асинхронного контроллера
    /// формы, изменения данных формы отслеживаются по событию FormDataChanged ее элементов.
    /// </summary>
    internal sealed class WpfFormRenderer : IFormRenderer
    {
        private readonly IAsyncFormController _controller;
        private readonly byte[] _openedXmlContent;
        private readonly UIElement _form;
        private volatile bool _hasChanges;

        /// <summary>
        /// Waits for the form being built: the controller builds it on its own tasks and loads the
        /// XAML on the UI thread, so the renderer must be created off the UI thread (the modules'
        /// renderer factories create it on a pool task). A form that failed to build throws here.
        /// </summary>
        public WpfFormRenderer(IAsyncFormController controller, Task<IFormAsyncResult> formCreation, byte[] openedXmlContent)
        {
            _controller = controller;
            _openedXmlContent = openedXmlContent;

            var result = formCreation.Result;
            if (result == null)
            {
                throw new OperationCanceledException("Загрузка формы отменена");
            }
            if (!result.IsSuccess)
            {
                throw result.Error;
            }

            _form = result.Result;
            _form.Dispatcher.Invoke(() =>
                _form.AddHandler(ExControl.FormDataChangedEvent, new RoutedEventHandler((sender, e) => _hasChanges = true)));
        }

        public bool FormHasChanged
        {
            get { return _hasChanges; }
        }

        /// <summary>
        /// The form is built by the time the renderer exists.
        /// </summary>
        public bool IsLoadComplete
        {
            get { return _form != null; }
        }

        /// <summary>
        /// True when the form was opened with document content.
        /// </summary>
        public bool IsNotEmpty
        {
            get { return _openedXmlContent != null && _openedXmlContent.Length > 0; }
        }

        public void SetToChangedState()
        {
            _hasChanges = true;
        }

        public void SetToNotChangedState()
        {
            _hasChanges = false;
        }

        public UIElement GetVisualForm()
        {
            return _form;
        }

        /// <summary>
        /// Null when no name creator was given.
        /// </summary>
        public string GetDocumentName()
        {
            return _controller.GetDocumentId();
        }

        /// <summary>
        /// With needUpdateDocumentName the controller first writes the fresh document id into the
        /// parameters and the form.
        /// </summary>
        public Task<byte[]> GetDocumentContent(bool needUpdateDocumentName = true)
        {
            return _controller.GetDocumentContent(_form, needUpdateDocumentName);
        }
    }
}
