/*
 * Provides a last-in, first-out stack of tree nodes backed by a list, with the last list element
 * as the top. Pop and Top return the default value instead of throwing when the stack is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction.Evaluator
{
    class NodeStack<T> where T : IEvaluatedNode
    {
        private List<T> _st;

        public NodeStack()
        {
            this._st = new List<T>();
        }

        public T Pop()
        {
            // On an empty list LastOrDefault gives the default value, so nothing is removed and
            // that default is returned.
            var item = _st.LastOrDefault();
            if (item != null)
            {
                _st.Remove(item);
            }
            return item;
        }

        public void Push(T node)
        {
            _st.Add(node);
        }

        /// <summary>
        /// Peeks at the last element without removing it, giving the default value when the stack
        /// is empty.
        /// </summary>
        public T Top
        {
            get
            {
                return _st.LastOrDefault();
            }
        }

        public bool IsEmpty
        {
            get
            {
                if (_st.Count == 0)
                    return true;
                return false;
            }
        }
    }
}
