using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Pfr.Module.Views
{
    internal partial class PfrIncludeDocumentViewModel
    {
        /// <summary>
        /// Форма просит подтвердить продолжение действия: ответ пользователя передаётся форме через
        /// e.Waiter, которого она ждёт в своём потоке.
        /// </summary>
        private void _formController_ValidationEvent(object sender, ValidationCallbackArgs e)
        {
            _dispatcherService.ExecuteInUIThread(() =>
                ContinueFromRequest.Raise(string.Empty,
                    CommandInfo.GetInfo("utility:OKCommand", () =>
                    {
                        e.IsContinue = true;
                        e.Waiter.Set();
                    }),
                    CommandInfo.GetInfo("utility:CancelCommand", () =>
                    {
                        e.IsContinue = false;
                        e.Waiter.Set();
                    })));
        }
    }
}
