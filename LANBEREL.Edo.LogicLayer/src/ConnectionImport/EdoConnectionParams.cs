namespace LANBEREL.Edo.LogicLayer.ConnectionImport
{
	using System.Collections.Generic;
	using System.Security.Cryptography.X509Certificates;

	/// <summary>
	/// Описывает параметры, которые возвращает ЭДО для данных пришедших по ПФР
	/// </summary>
	public class EdoConnectionParams
	{
		private List<string> _errors;
		public EdoConnectionParams()
		{
			// Errors starts empty, so HasError is false until AddError is called.
			this._errors = new List<string>();
		}

		/// <summary>
		/// почта
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// идентификатор компании
		/// </summary>
		public string AbonentIdentifier { get; set; }

		/// <summary>
		/// Ошибки
		/// </summary>
		public List<string> Errors 
		{
			get
			{
				return this._errors;
			}
		}

		/// <summary>
		/// true - есть ошибки
		/// </summary>
		public bool HasError 
		{
			get
			{
				// True as soon as one error was added; errors are never removed here.
				return this._errors.Count > 0;
			}
		}

		public X509Certificate2 Certificate { get; set; }

		/// <summary>
		/// Добавляет ошибку
		/// </summary>
		/// <param name="error">ошибка</param>
		public void AddError(string error)
		{
			this._errors.Add(error);
		}
	}
}
