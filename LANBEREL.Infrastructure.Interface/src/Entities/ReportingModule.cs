/*
 * Pairs a module kind with a callback that takes one object argument. ToString returns the text
 * that StringValueAttribute.GetStringValueFrom yields for the module, so controls that display
 * these objects show that text.
 */
using System;
using System.Linq.Expressions;

using Microsoft.Practices.Prism.Logging;

using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Reflection;
using LANBEREL.Infrastructure.Interface.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
	public class ReportingModule : IReportingModule
	{
		protected ModuleType _module;

		protected Action<object> _command;

		public ReportingModule(ModuleType module, Action<object> command)
		{
			this._module = module;
			this._command = command;
		}

		public ModuleType Module { get { return _module; } }

		public Action<object> Command { get { return _command; } }

		public override string ToString()
		{
			return StringValueAttribute.GetStringValueFrom(Module);
		}
	}
}
