/*
 * Supplies document-check views by calling a delegate given at construction.
 */
using System;
using LANBEREL.Fsrar.Module.Views;
using LANBEREL.Utility.MVVM;
namespace LANBEREL.Fsrar.Module.Factories
{
    class FsrarViewFactory: IFsrarViewFactory
    {
        private readonly Func<FsrarDocumentCheckView> _getCheckViewFunc;

        public FsrarViewFactory (Func<FsrarDocumentCheckView> getCheckViewFunc)
        {
            _getCheckViewFunc = getCheckViewFunc;
        }

        public IView<IFsrarDocumentCheckViewModel> GetCheckView()
        {
            // Each call invokes the delegate again; whether that yields a new view depends on the
            // delegate supplied.
            return _getCheckViewFunc();
        }
    }
}
