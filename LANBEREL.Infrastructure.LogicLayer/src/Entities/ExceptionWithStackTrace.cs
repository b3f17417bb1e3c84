using System;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class ExceptionWithStackTrace : Exception
	{
	    /// <summary>
		///   Текст исключения усеченного в длину до shortTextLength
		/// </summary>
		public string ShortExceptionText { get; private set; }

		//размер короткого текста исключения для отображения
		private static int shortTextLength = 100;

		//формат вывода сообщения
		private static string exceptionFormat = "Во время выполнения приложения возникло исключение: {0}";

		//формат вывода информации о методе, вызвавшем исключение
		private static string methodInfo = "\n{0}. Тип объекта: {1} --> Метод: {2}";

		/// <summary>
		/// The message is built from ex and frames, but the inner exception is ex.InnerException,
		/// not ex itself.
		/// </summary>
		public ExceptionWithStackTrace(StackFrame[] frames, Exception ex) : base(GetMessage(frames, ex), ex.InnerException)
		{
			// Keeps the first 100 characters of ex.Message; shorter messages are kept whole.
			ShortExceptionText = new string(ex.Message.Take(ExceptionWithStackTrace.shortTextLength).ToArray());
		}

		static string GetMessage(StackFrame[] frames, Exception ex)
		{
			var sb = new StringBuilder();
			sb.AppendFormat(exceptionFormat, ex.Message);

			sb.Append("\n\tСтэк вызовов:");

			// One line per frame, numbered from 0; every frame needs a method with a declaring
			// type, as both are read without checks.
			for (int i = 0; i < frames.Length; i++)
			{
				var methodInf = frames[i].GetMethod();
				sb.AppendFormat(methodInfo, i, methodInf.DeclaringType.FullName, methodInf.Name);
			}

			sb.Append("\nКонец трассировки");
			return sb.ToString();
		}
	}
}
