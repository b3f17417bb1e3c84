using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.FormInfrastructure.TALMETRA;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.TalmetraCore.Entities;
using System.IO;

namespace LANBEREL.Edo.Module.Views
{
	/// <summary>
	/// Представление для проверки и визуализации результата ФЛК.
	/// (ФЛК - Формально-логический контроль)
	/// </summary>
	public class DocumentCheckViewModel : WithCommandsViewModel, IDocumentCheckViewModel
	{
		private const string talmetraFileName = "ФЛК.txt";

		#region Internal vars

		private bool _isTalmetraBussy = false;

		private IEventAggregator _eventAggregator;
		private IEdoTalmetraService _talmetraService;
		private IErrorsHandlerService _errorsHandlerService;

		#endregion

		#region Constructors

		public DocumentCheckViewModel(IEventAggregator eventAggregator,
			IEdoTalmetraService talmetraService,
			IErrorsHandlerService errorsHandlerService)
		{
			_eventAggregator = eventAggregator;
			_talmetraService = talmetraService;
			_errorsHandlerService = errorsHandlerService;
		}

		#endregion

		#region IRegionMemberLifetime

		/// <summary>
		/// Признак, указывающий, следует ли сохранить впредь данный элемент
		/// текущей области (True - следует сохранить экземпляр компонента.
		/// False - следует пересоздавать его по необходимости)
		/// </summary>
		public bool KeepAlive
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region INavigationAware

		/// <summary>Определение цели навигации</summary>
		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		/// <summary>
		/// Действие выполняемое при уходе из текущего Activate-отображения.
		/// (Срабатывает согласно правилам навигации PRISMа при отображении чужого Activate-документа)
		/// </summary>
		/// <remarks>
		/// Используется для очистки контекста, либо для переноса его в хранилище.
		/// Соответственно, если производится очистка - то рекомендуется
		/// в IsNavigationTarget() выставлять True
		/// </remarks>
		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
		}

		/// <summary>
		/// Действие выполняемое при уходе на текущее Activate-отображение.
		/// (Срабатывает согласно правилам навигации PRISMа при отображении текущего Activate-документа)
		/// </summary>
		public void OnNavigatedTo(NavigationContext navigationContext)
		{
		}

		#endregion

		#region IDocumentCheckViewModel

		/// <summary>Признак занятости компонента ФЛК</summary>
		public bool IsTalmetraBussy
		{
			get
			{
				return this._isTalmetraBussy;
			}
			set
			{
				this._isTalmetraBussy = value;
				RaisePropertyChanged(() => IsTalmetraBussy);
			}
		}

		/// <summary>Старт ф.л.к проверки документа</summary>
		/// <param name="documentToCheck">Сам iDocument, к которому привязывается результат проверки</param>
		/// <param name="actualDocumentData">
		/// Поток, данные которого проверяются на соответствие форме.
		/// Информация из данного потока записываетуся в документ перед непосредственной проверкой.
		/// </param>
		/// <returns>Результат проверки ф.л.к или Null, если проверка была отменена.</returns>
		public Task<ITalmetraResult> StartTalmetraDocumentChecks(IDocument documentToCheck, Stream actualDocumentData, Action<Exception> OnError)
		{
			// A second check while one is running gets a null task rather than a queued one, so
			// callers must handle null before awaiting.
			if(this.IsTalmetraBussy == true)
			{
				return null;
			}

			// Set on the calling thread before the task starts, so a quick repeat call already
			// sees the busy flag.
			this.IsTalmetraBussy = true;

			return Task<ITalmetraResult>.Factory.StartNew((e) =>
			{
				try
				{
					this.UpdateDocumentContent(documentToCheck, actualDocumentData);

					return this._talmetraService.Check(documentToCheck.Content);
				}
				catch(Exception ex)
				{
					// Errors go to the callback and the task yields null; callers cannot tell a
					// failure from a cancelled check by the result alone.
					OnError(ex);
					IsTalmetraBussy = false;
				}
				finally
				{
					// Rewinds the document stream whether the check succeeded or failed, so later
					// readers start at the beginning.
					documentToCheck.Content.Position = 0;
				}

				return null;
			}, TaskCreationOptions.LongRunning).ContinueWith(t =>
			{
				// Clears the busy flag on every outcome; the continuation runs only after the
				// first task has finished, so t.Result does not block.
				IsTalmetraBussy = false;

				return t.Result;
			});
		}

		private void UpdateDocumentContent(IDocument documentToCheck, Stream actualDocumentData)
		{
			// When both arguments are the same stream, copying into it after SetLength(0) would
			// erase the data, so the copy is skipped.
			if(actualDocumentData != documentToCheck.Content)
			{
				actualDocumentData.Position = 0;
				// Truncates first so a shorter new payload leaves no old bytes at the end, e.g. 80
				// bytes copied over 100 previously held leave exactly 80.
				documentToCheck.Content.SetLength(0);
				actualDocumentData.StreamCopyTo(documentToCheck.Content);
				documentToCheck.Content.Position = 0;
			}
		}
		#endregion
	}
}
