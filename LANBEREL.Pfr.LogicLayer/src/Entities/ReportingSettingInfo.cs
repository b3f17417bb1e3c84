namespace LANBEREL.Pfr.LogicLayer.Entities
{
	/// <summary>
	/// CheckXml и ФЛК подразумевает не все источники
	/// для каждого источника создаётся строка сводной информации
	/// </summary>
	public class ReportingSettingInfo : IReportingSettingInfo
	{
		/// <summary>
		/// Protected so derived classes can change the type, name and flag without going through
		/// the properties.
		/// </summary>
		protected string _type;
		protected string _name;
		protected bool _isActive;

		public ReportingSettingInfo(string type, string name)
		{
			_type = type;
			_name = name;
		}

		#region Реализация IReportingSettingInfo

		public string ReportType { get { return _type; } }

		public string Name { get { return _name; } }

		/// <summary>
		/// Starts as false; nothing in this class turns it on.
		/// </summary>
		public bool IsActive { get { return _isActive; } set { _isActive = value; } }

		#endregion
	}
}
