/*
 * Builds a SolvencyTableAdapter over randomly generated ИПлатежеспособность rows, which gives the
 * solvency table data to show without a real report. Init picks a random start year and row count.
 * Each nested АнализРентабельности fills its Л values from one shared Random.
 */
using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
	public class DesignSolvencyViewModel : BaseViewModel
	{
		#region ctor

		public DesignSolvencyViewModel()
		{
			Init();
		}

		#endregion

		#region Properties

		public SolvencyTableAdapter Adapter { get; private set; }

		#endregion

		private void Init()
		{
			var r = new Random();
			// Next(1, 30) returns 1 to 29, so the start year falls between 2001 and 2029.
			var rndForYear = 2015 + r.Next(1, 30) - (15);
			// Gives 1 to 14 rows, with years counting down from the start year, e.g. 2010, 2009
			// and 2008 for three rows.
			var rndForCount = r.Next(1, 15);

			var list = new List<ИПлатежеспособность>();

			for (var i = 0; i < rndForCount; i++)
				list.Add(new АнализРентабельности(rndForYear - i));

			Adapter = new SolvencyTableAdapter(list);
		}

		public class АнализРентабельности : ИПлатежеспособность
		{
			/// <summary>
			/// One Random is shared by all instances, and every draw goes through _syncLock because
			/// Random isn't thread-safe.
			/// </summary>
			private static readonly Random _random = new Random();
			private static readonly object _syncLock = new object();

			public АнализРентабельности(int год)
			{
				Год = год;

				// Only the Л values are generated, so the А and П properties stay 0.
				Л1 = GenerataValue();
				Л2 = GenerataValue();
				Л3 = GenerataValue();
				Л4 = GenerataValue();
				Л5 = GenerataValue();
				Л6 = GenerataValue();
				Л7 = GenerataValue();
				Л8 = GenerataNullableValue();
				Л9 = GenerataNullableValue();
			}

			#region Private methods

			private double GenerataValue()
			{
				// GetRandom(1, 100) yields 1 to 99, so values run from 0.01 to 0.99.
				return GetRandom(1, 100) * 0.01;
			}

			private double? GenerataNullableValue()
			{
				// Yields 0 or 1, and 0 gives null, so about half of these values are empty.
				var rnd = GetRandom(0, 2);

				if (rnd != 1)
					return null;

				return GetRandom(1, 100) * 0.01;
			}

			private int GetRandom(int min, int max)
			{
				lock (_syncLock)
				{
					return _random.Next(min, max);
				}
			}

			#endregion

			public int Год { get; private set; }

			public double А1 { get; private set; }

			public double А2 { get; private set; }

			public double А3 { get; private set; }

			public double А4 { get; private set; }

			public double П1 { get; private set; }

			public double П2 { get; private set; }

			public double П3 { get; private set; }

			public double П4 { get; private set; }

			public double Л1 { get; private set; }

			public double Л2 { get; private set; }

			public double Л3 { get; private set; }

			public double Л4 { get; private set; }

			public double Л5 { get; private set; }

			public double Л6 { get; private set; }

			public double Л7 { get; private set; }

			public double? Л8 { get; private set; }

			public double? Л9 { get; private set; }

			public void ДобавитьОтчетЗаПредыдущийГод(ИПлатежеспособность заПредыдущийГод)
			{
			}
		}
	}
}
