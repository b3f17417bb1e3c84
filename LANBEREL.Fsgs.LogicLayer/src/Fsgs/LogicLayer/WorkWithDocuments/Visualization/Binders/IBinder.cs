/*
 * Binds a WPF element to a string property of a source object, chosen by an expression, using the
 * given binding mode.
 */
using LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities;
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Data;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Visualization.Binders
{
    public interface IBinder<T, P> where T : FrameworkElement
    {
        void Bind(T element, P source, Expression<Func<P, string>> propAccess, BindingMode bindingMode);
    }
}
