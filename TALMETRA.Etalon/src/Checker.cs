/*
 * Holds the result types of a check (a message with a kind, a line and a text, and a per-report
 * tax summary) and a Checker front end. Each public method calls Execute with a different mix of
 * output stream, summary list and path. Execute rewinds the source, peeks at its first byte to
 * choose the XML or the text engine, and returns that engine's Run result.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TALMETRA.Etalon
{
	public enum ReportMessageType { Error, Warning, Fix };

	public class ReportMessage
	{
		ReportMessageType type;
		int line;
		string message;

		public ReportMessage(ReportMessageType type, int line, string message)
		{
			this.type = type;
			this.line = line;
			this.message = message;
		}

		public ReportMessageType Type { get { return type; } }
		public int Line { get { return line; } }
		public string Message { get { return message; } }
	}

	public enum PeriodType { Month, Quarter, Year };

	public class TaxSummary
	{
		string knd, name, version, infoType;
		int year;
		PeriodType period;
		int periodNum, corrNum;
		string kod1, kod2;

		public TaxSummary(string knd, string name, string version, string infoType, int year, PeriodType period, int periodNum, int corrNum, string kod1, string kod2)
		{
			this.knd = knd;
			this.name = name;
			this.version = version;
			this.infoType = infoType;
			this.year = year;
			this.period = period;
			this.periodNum = periodNum;
			this.corrNum = corrNum;
			this.kod1 = kod1;
			this.kod2 = kod2;
		}

		public string Knd { get { return knd; } }
		public string Name { get { return name; } }
		public string Version { get { return version; } }
		public string InfoType { get { return infoType; } }
		public int Year { get { return year; } }
		public PeriodType Period { get { return period; } }
		public int PeriodNum { get { return periodNum; } }
		public int CorrNum { get { return corrNum; } }
		public string Kod1 { get { return kod1; } }
		public string Kod2 { get { return kod2; } }
	}

	public class Checker
	{
		/// <summary>
		/// Output, summary and path are all null, so the engine receives only the source.
		/// </summary>
		public IEnumerable<ReportMessage> Verify(Stream source)
		{
			return Execute(source, null, null, null);
		}

		public IEnumerable<ReportMessage> Verify(Stream source, string path)
		{
			return Execute(source, null, null, path);
		}

		public IEnumerable<ReportMessage> Fix(Stream source, Stream output)
		{
			return Execute(source, output, null, null);
		}

		/// <summary>
		/// The caller's list is passed through to the engine unchanged as its summary argument.
		/// </summary>
		public IEnumerable<ReportMessage> VerifyAndAnalyze(Stream source, List<TaxSummary> summary)
		{
			return Execute(source, null, summary, null);
		}

		IEnumerable<ReportMessage> Execute(Stream source, Stream output, List<TaxSummary> summary, string path)
		{
			// Setting Position requires a seekable stream; after the peek below, the stream sits
			// at position 1 and Execute does not rewind it again.
			source.Position = 0;

			char c = (char)source.ReadByte();

			CheckerEngine engine;

			// Only a first byte of '<' selects XML; a byte-order mark or leading whitespace sends
			// the input to the text engine.
			if (c == '<')
				engine = new XmlCheckerEngine(source, output, summary, path);
			else
				engine = new TextCheckerEngine(source, output, summary, path);

			return engine.Run();
		}
	}
}
