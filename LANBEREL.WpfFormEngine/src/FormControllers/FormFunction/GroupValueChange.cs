/*
 * Merges the change sources of several elements under one path into a single source. One source is
 * taken per element from the function service. A change in any of them raises OnValueChanged with
 * the path and the merged value. Free detaches listeners and frees each source.
 */
using LANBEREL.WpfFormEngine.ExecutionForms;
using LANBEREL.WpfFormEngine.Services.Fuction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Отслеживает изменения группы элементов
    /// </summary>
    public class GroupValueChange : IValueChange, IDisposable
    {
        string _path;
        List<IValueChange> _vcList;
        IFunctionServices _funcServise;
        public GroupValueChange(string path, IEnumerable<FrameworkElement> elements)
        {
            _path = path;
            _vcList = new List<IValueChange>();
            _funcServise = new FunctionServises();
            foreach (var element in elements)
            {
                IValueChange vc = _funcServise.GetValueChange(path, element);
                _vcList.Add(vc);
                vc.OnValueChanged += IValueChange_OnValueChanged;
            }

        }

        void IValueChange_OnValueChanged(object sender, ValueEventArgs e)
        {
            RaiseChange();
        }
        void RaiseChange()
        { 
            if(OnValueChanged != null)
                OnValueChanged(this, new ValueEventArgs(_path, Value));
        }
        #region IValueChange Members

        public event EventHandler<ValueEventArgs> OnValueChanged;

        public object Value
        {
            // Computed from the sources' current values on each read, not cached.
            get { return UnionValue(); }
        }

        #endregion
        #region IDisposable Members
        /// <summary>
        /// The source list is kept, so GetChildren still returns the freed sources.
        /// </summary>
        public void Free()
        {
            OnValueChanged = null;
            foreach (var item in _vcList)
            {
                item.Free();
            }
        }
        #endregion       
        #region IDependencyHolder Members

        public IList<IValueChange> GetChildren()
        {
            return _vcList;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Free();
        }

        #endregion
        /// <summary>
        /// List&lt;object&gt; values are flattened one level, and other values are appended as they
        /// are. A single resulting item is returned on its own, otherwise the list. Example: values
        /// 5 and [1, 2] give [5, 1, 2], one element whose value is [7] gives 7, and no elements
        /// give an empty list.
        /// </summary>
        object UnionValue()
        {
            var valueList = new List<object>();
            foreach(var val in _vcList.Select(e => e.Value))
            {
                if (val is List<object>)
                    valueList.AddRange(val as List<object>);
                else
                    valueList.Add(val);
            }
            if (valueList.Count == 1)
                return valueList[0];
            return valueList;
        }
    }
}
