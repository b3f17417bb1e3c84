using System;
using System.Windows.Input;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>Адаптер вложения под возможности ListView</summary>
	internal class AttachmentInListAdapter : PropertyChangedObject, IDocumentAdapter
	{
		#region Поля

		private bool _isSelected;
		private bool _isHighLighted;

		#endregion

		#region .ctor
		/// <summary> Конструктор </summary>
		/// <param name="item">Элемент</param>
		/// <param name="setViewedAction">Действие выполняемое при установке признака ознакомления с вложением</param>
		/// <param name="viewAction">Действие выполняемое при просмотре вложения</param>
		public AttachmentInListAdapter(IAttachment item, ICommand setViewedAction, ICommand viewAction, EdoStatementStatus status)
		{
			// All four arguments are stored as given; none is checked for null, so a null item
			// only fails later when a property reads AdaptedDocument.
			SetViewedAction = setViewedAction;
			ViewAction = viewAction;
			AdaptedDocument = item;
			Status = status;
		}
		#endregion

		#region Implementation of DocumentInListAdapter

		/// <summary>
		/// Родительский документ
		/// </summary>
		public IExchangeAdapter Parent { get; set; }


		/// <summary>
		/// Тип документа
		/// </summary>
		public DocumentType DocumentType
		{
			get { return AdaptedDocument.Type; }
		}

		/// <summary>
		/// Дата создания
		/// </summary>
		public DateTime CreationDate
		{
			// The stored creation date is treated as UTC and converted to local time on every
			// read, so the list shows the user's local time.
			get { return AdaptedDocument.CreationDate.UtcToLocal(); }
		}

		/// <summary>
		/// Описание документа
		/// </summary>
		public string Description
		{
			// The description is computed on each read rather than cached, so it follows changes
			// to the attachment.
			get { return DocumentHelper.GetDescription(AdaptedDocument); }
		}

		/// <summary>
		/// Исходный документ
		/// </summary>
		public IAttachment AdaptedDocument { get; private set; }

		/// <summary>
		///Состояние ознакомления
		/// </summary>
		public bool Viewed
		{
			get { return AdaptedDocument.IsViewed; }
			set
			{
				// The flag is written straight into the wrapped attachment, so the change is
				// visible to anyone else holding the same IAttachment.
				AdaptedDocument.IsViewed = value;
				RaisePropertyChanged(() => Viewed);
				
			}
		}

		/// <summary>
		/// Действие при установке напметки ознакомления
		/// </summary>
		public ICommand SetViewedAction { get; set; }

		/// <summary>
		/// Действие выполняемое при просмотре вложения
		/// </summary>
		public ICommand ViewAction { get; set; }

		#endregion

		#region Implementation of IDocumentInListAdattersCollection

		/// <summary>
		/// Выделен ли документ в списке
		/// </summary>
		public bool IsSelected
		{
			get { return _isSelected; }
			set
			{
				_isSelected = value;
				RaisePropertyChanged(() => IsSelected);
			}
		}

		/// <summary>
		/// Highlighting is kept separately from selection; setting one never changes the other.
		/// </summary>
		public bool IsHighLighted
		{
			get { return _isHighLighted; }
			set
			{
				_isHighLighted = value;
				RaisePropertyChanged(() => IsHighLighted);
			}
		}

		/// <summary>
		///Состояние
		/// </summary>
		public EdoStatementStatus Status { get; private set; }

		#endregion
	}
}
