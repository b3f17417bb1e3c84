/*
 * Holds the keyed parameters and the shared halt flag for one auto-creation run; the builder fills
 * it before the transform chain starts, and each transform reads from it and may set the flag.
 */
using System.Collections.Generic;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    public class AutoCreationEnvironment:IAutoCreationEnvironment
    {
        #region Поля


        private Dictionary<AutoCreationEnvironmentParams, object> _params;
        private bool _autoCreationHalted;

        #endregion

        public AutoCreationEnvironment()
        {
            _params = new Dictionary<AutoCreationEnvironmentParams, object>();
            _autoCreationHalted = false;
        }

        #region IAutoCreationEnvironment Members

        /// <summary>
        /// Replaces any earlier value, so adding the same key twice keeps only the last value
        /// instead of throwing as Dictionary.Add would.
        /// </summary>
        public void AddParam(AutoCreationEnvironmentParams name, object value)
        {
            if (_params.ContainsKey(name))
            _params.Remove(name);
            _params.Add(name, value);
        }

        public bool Contains(AutoCreationEnvironmentParams name)
        {
            return _params.ContainsKey(name);
        }

        /// <summary>
        /// Returns null both for a missing key and for a stored null; Contains tells the two apart.
        /// </summary>
        public object GetParam(AutoCreationEnvironmentParams name)
        {
            object retVal = null;
            _params.TryGetValue(name, out retVal);
            return retVal;
        }

        public bool AutoCreationIsHalted
        {
            get { return _autoCreationHalted;}
            set { _autoCreationHalted = value;}
        }

        #endregion
    }
}
