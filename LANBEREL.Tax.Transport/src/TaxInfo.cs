namespace LANBEREL.Tax.Transport {
	using System;

	/// <summary>
	/// Информация о системе с точки зрения зашифрования
	/// </summary>
	internal static class TaxInfo
	{
		private static string _xTaxSystemName;
		private static Version _productVersion;

		/// <summary>
		/// Always false, so the system name is always the second branch.
		/// </summary>
		public static bool IsGEMode {
			get {
				return false;
			}
		}

		/// <summary>
		/// Строка для заголовка сообщения
		/// </summary>
		public static string XTaxSystem
		{
			// No separator is added here; the trailing space in the name separates the name from
			// the version.
			get { return XTaxSystemName + ProductVersion; }
		}
		public static string XTaxSystemName
		{
			get {
				// Cached after the first call. The check is not synchronised, but every thread
				// writes the same value.
				if (String.IsNullOrEmpty(_xTaxSystemName)) {
					if (IsGEMode)
					{
						_xTaxSystemName = "ГНИВЦ-ЭКСПРЕСС ";
					}
					else
					{
						_xTaxSystemName = "ФЕЛЬДЪЕГЕРЬ ";
					}
				}
				return _xTaxSystemName;
			}
		}

		/// <summary>
		/// Получает версию программы
		/// </summary>
		public static Version ProductVersion {
			get {
				if (_productVersion == null) {
					// This is the version of the assembly containing TaxInfo, not of the entry
					// application.
					_productVersion = typeof(TaxInfo).Assembly.GetName().Version;
				}
				return _productVersion;
			}
		}
	}
}
