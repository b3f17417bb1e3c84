/*
 * Supplies document check views by calling a delegate given at construction. Whether each call
 * yields a new view depends on that delegate.
 */
using LANBEREL.Utility.MVVM;
using System;
using LANBEREL.Fsgs.Module.Views;

namespace LANBEREL.Fsgs.Module.Factories
{
    internal class FsgsViewFactory : IFsgsViewFactory
    {
        private readonly Func<FsgsDocumentCheckView> _getCheckViewFunc;

        public FsgsViewFactory(Func<FsgsDocumentCheckView> getCheckViewFunc)
        {
            _getCheckViewFunc = getCheckViewFunc;
        }

        public IView<IFsgsDocumentCheckViewModel> GetCheckView()
        {
            return _getCheckViewFunc.Invoke();
        }
    }
}
