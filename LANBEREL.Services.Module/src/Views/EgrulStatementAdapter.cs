using LANBEREL.Services.DAL.EGRUL.Entities;
using LANBEREL.Services.Module.Enums;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Services.Module.Views
{
	/// <summary>
	/// Информационная сводка по выписке ЕГРЮЛ
	/// </summary>
	public class EgrulStatementAdapter : PropertyChangedObject
	{
		/// <summary>
		/// Может ли проставлять статус вручную
		/// </summary>
		private bool _canManualCheckStatus;

		private bool _isBusy;

		private ReportStatus _status;
		private System.DateTime _creationDate;
		private IOrderedStatement _statement;

		/// <summary>
		/// Used for rows without a saved statement; GetAdapteditem then returns null.
		/// </summary>
		public EgrulStatementAdapter(ReportStatus status, System.DateTime creationDate, bool canManualCheckStatus)
		{
			EgrulDate = creationDate;
			Status = status;
			_canManualCheckStatus = canManualCheckStatus;
		}

		/// <summary>
		/// A saved statement is always treated as completed and cannot have its status set
		/// manually.
		/// </summary>
		public EgrulStatementAdapter(IOrderedStatement statement)
		{
			_statement = statement;
			EgrulDate = _statement.CreationDate;
			Status = ReportStatus.Completed;
			_canManualCheckStatus = false;
		}


		/// <summary>
		/// Дата отчтетности
		/// </summary>
		public System.DateTime EgrulDate
		{
			get
			{
				return _creationDate;
			}
			set
			{
				_creationDate = value;
				RaisePropertyChanged(() => EgrulDate);
			}
		}

		/// <summary>
		/// Статус выписки
		/// </summary>
		public ReportStatus Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
				RaisePropertyChanged(() => Status);
			}
		}

		/// <summary>
		/// Может ли статус проверяться вручную
		/// </summary>
		public bool CanManualCheckStatus
		{
			get { return _canManualCheckStatus; }
		}

		/// <summary>
		/// Есть ли активные запросы на выполнение
		/// </summary>
		public bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				_isBusy = value;
				RaisePropertyChanged(() => IsBusy);
			}
		}

		/// <summary>
		/// Идентификатор запроса по реестру
		/// </summary>
		public string QueryIdentifier { get; set; }

		public IOrderedStatement GetAdapteditem()
		{
			return _statement;
		}
	}
}
