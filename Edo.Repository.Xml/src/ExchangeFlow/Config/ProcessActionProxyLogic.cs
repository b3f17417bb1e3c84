/*
 * Runs an action that the config names only by a type string, creating that action on the first
 * Execute and reusing it for later calls on the same wrapper.
 */
using System;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;

namespace Edo.Repository.Xml.ExchangeFlow.Config
{
    public class ProcessActionProxyLogic : ProcessAction
    {
        private readonly ExchangeActions.ProcessActionProxy _xmlRep;
        private ProcessAction impl;
        public ProcessActionProxyLogic(ExchangeActions.ProcessActionProxy xmlRep)
        {
            _xmlRep = xmlRep;
        }

        internal ExchangeActions.ProcessActionProxy XmlRep { get { return _xmlRep; } }

        public override void Execute(ActionContext context)
        {
            if (impl == null)
            {
                Type t = Type.GetType(_xmlRep.ActionType);
                // Passing true allows a non-public parameterless constructor; a name that cannot
                // be resolved leaves t null, and creation then throws.
                impl = (ProcessAction)Activator.CreateInstance(t, true);
            }
            impl.Execute(context);
        }
    }
}
