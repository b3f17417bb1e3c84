/*
 * Backs a dialog that shows a caption, a text and a set of named actions. The constructor turns
 * each dictionary entry into a ChooseViewAdapter that pairs a caption with its callback, and then
 * registers a DoAction command. That command runs the chosen adapter's callback and afterwards
 * sets CanCloseDialog to true, raising a change notification for bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
	public class ChooseViewAdapter
	{
		public ChooseViewAdapter(string caption, Action action)
		{
			Caption = caption;
			Action = action;
		}

		public string Caption { get; protected set; }

		public Action Action { get; protected set; }
	}

	public class ChooseViewModel : WithCommandsViewModel, IChooseViewModel, INotifyCanCloseChanged
	{
		protected bool _canClose;

		public ChooseViewModel(string caption, string text, IDictionary<string, Action> actions)
		{
			// The adapters are put into a list once, so their order follows the dictionary's
			// enumeration order at construction time. A null dictionary makes Select throw here.
			Actions = actions.Select(a => new ChooseViewAdapter(a.Key, a.Value)).ToList();
			Caption = caption;
			Text = text;
			ConfigureCommands();
		}

		public bool CanCloseDialog
		{
			get { return _canClose; }
			private set
			{
				_canClose = value;
				RaisePropertyChanged(() => CanCloseDialog);
			}
		}

		public IEnumerable<ChooseViewAdapter> Actions { get; protected set; }

		public string Caption { get; protected set; }

		public string Text { get; protected set; }

		protected void ConfigureCommands()
		{
			_commands["DoAction"] = new DelegateCommand<ChooseViewAdapter>(adapter =>
			{
				adapter.Action();
				// The flag is set only after the callback returns, so if the callback throws,
				// CanCloseDialog stays false.
				CanCloseDialog = true;
			});
		}
	}
}
