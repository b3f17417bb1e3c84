/*
 * Wraps a received message for display, pairing its title, date, document type, module and company
 * with optional actions. Callers register one handler per action kind with SetAction and supply
 * the underlying message with SetOriginalMessage. Each Do method calls the matching handler with
 * that message and does nothing when no handler is registered. The Can properties report which
 * handlers exist, and IsChecked raises a change notification for selection binding.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Infrastructure.Interface.Entities
{
	public class MessageInfo : PropertyChangedObject, IMessageInfo
	{
		private readonly ICompany _company;
		private bool _isChecked;
		private object _originalMessage;
		/// <summary>
		/// Holds at most one handler per action kind. Registering a kind that is already present
		/// throws, because Dictionary.Add rejects duplicate keys.
		/// </summary>
		private readonly IDictionary<ErrorMessageAction, Action<object>> _actions;

		public MessageInfo(string title, DateTime? date, string documentType, ModuleType moduleType, ICompany company)
		{
			Title = title;
			Date = date;
			DocumentType = documentType;
			ModuleType = moduleType;
			_company = company;
			_actions = new Dictionary<ErrorMessageAction, Action<object>>();
		}

		public string Title { get; private set; }

		public DateTime? Date { get; private set; }

		public bool IsChecked
		{
			get { return _isChecked; }
			set
			{
				_isChecked = value;
				RaisePropertyChanged(() => IsChecked);
			}
		}

		/// <summary>
		/// The company's TitleWithComment is read on every access, so the name reflects the company
		/// object's current state.
		/// </summary>
		public string CompanyName { get { return _company.TitleWithComment; } }

		public IActivity ReprocessActivity { get; set; }

		/// <summary>
		/// The Can properties raise no change notification, so a binding sees handlers added later
		/// only when it reads the property again.
		/// </summary>
		public bool CanHide { get { return _actions.ContainsKey(ErrorMessageAction.Hide); } }

		public bool CanOpenMime { get { return _actions.ContainsKey(ErrorMessageAction.OpenMime); } }

		public bool CanSaveMime { get { return _actions.ContainsKey(ErrorMessageAction.SaveMime); } }

		public bool CanOpenZip { get { return _actions.ContainsKey(ErrorMessageAction.OpenZip); } }

		public bool CanSaveZip { get { return _actions.ContainsKey(ErrorMessageAction.SaveZip); } }

		public string DocumentType { get; private set; }
	
		public ModuleType ModuleType { get; private set; }

		public void SetOriginalMessage(object message)
		{
			// Until this is called, the field is null and any invoked handler receives null.
			_originalMessage = message;
		}

		public void SetAction(ErrorMessageAction type, Action<object> action)
		{
			_actions.Add(type, action);
		}

		public void DoHide()
		{
			if(_actions.ContainsKey(ErrorMessageAction.Hide))
				_actions[ErrorMessageAction.Hide](_originalMessage);
		}

		public void DoOpenMime()
		{
			if (_actions.ContainsKey(ErrorMessageAction.OpenMime))
				_actions[ErrorMessageAction.OpenMime](_originalMessage);
		}

		public void DoOpenZip()
		{
			if (_actions.ContainsKey(ErrorMessageAction.OpenZip))
				_actions[ErrorMessageAction.OpenZip](_originalMessage);
		}

		public void DoSaveZip()
		{
			if (_actions.ContainsKey(ErrorMessageAction.SaveZip))
				_actions[ErrorMessageAction.SaveZip](_originalMessage);
		}

		public void DoSaveMime()
		{
			if (_actions.ContainsKey(ErrorMessageAction.SaveMime))
				_actions[ErrorMessageAction.SaveMime](_originalMessage);
		}
	}
}
