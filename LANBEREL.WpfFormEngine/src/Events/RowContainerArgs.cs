using System;
using LANBEREL.WpfFormEngine.ExecutionForms;
using System.Windows;

namespace LANBEREL.WpfFormEngine.Events {
	/// <summary>
	/// Аргументы для события изменения кол-ва элементов в группе
	/// </summary>
	public class RowContainerArgs : EventArgs {
		/// <summary>
		/// Команда поступившая от элемента
		/// </summary>
		public RowContainerCommands RaisedCommand {
			// Says which row container command was raised.
			get;
			set;
		}
	}
}
