using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace LANBEREL.Tax.Transport.Processing
{
	/// <summary>
	/// Прокси объект для действия из обмена, выполняемого определённым агентом.
	/// </summary>
	[XmlRoot("Action", Namespace = "urn:flow")]
	internal sealed class ActionProxy : Action
	{
		/// <summary>
		/// The implementation is created on first Execute and then reused; changing ActionType
		/// drops it so the next Execute builds the new type.
		/// </summary>
		private Action impl;
		private string actionType;

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ActionProxy()
		{ }

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="actionType">Имя типа действия.</param>
		public ActionProxy(string actionType)
		{
			this.actionType = actionType;
		}
		
		/// <summary>
		/// Имя типа действия.
		/// </summary>
		[XmlAttribute("type")]
		public string ActionType
		{
			get
			{
				return actionType;
			}
			set
			{
				if (actionType != value)
				{
					impl = null;

					actionType = value;
				}
			}
		}

		/// <summary>
		/// Выполняет операцию.
		/// </summary>
		public override void Execute(ActionContext context)
		{
			if (impl == null)
			{
				// The type name must resolve through Type.GetType; otherwise type is null and
				// CreateInstance throws. Passing true to CreateInstance allows non-public
				// parameterless constructors.
				Type type = Type.GetType(actionType);

				impl = (Action)Activator.CreateInstance(type, true);
			}

			impl.Execute(context);
		}
	}
}
