/*
 * Design-time view model that supplies a table adapter filled with random rows. Each
 * ДинамикаФакторов row gives every line a value from 0.01 to 0.99, because Next(1, 100) returns 1
 * to 99, which is scaled by 0.01. The rows share one static Random behind a lock, so concurrent
 * construction does not share it unguarded.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Utility;
using LANBEREL.Utility.MVVM;
using FinancialAnalysis.LogicLayer.DynamicFactors;

namespace FinancialAnalysis.Module.Views
{
    public class DesignDynamicFactorsViewModel : BaseViewModel
	{
		#region ViewModel

		public class ДинамикаФакторов : ИДинамикаФакторов
		{
			private static readonly Random _random = new Random();
			/// <summary>
			/// Guards the shared static Random, which is not thread-safe.
			/// </summary>
			private static readonly object _syncLock = new object();

			#region .ctor
			
			public ДинамикаФакторов(int год)
	        {
				Год = год;

				Строка2110 = GenerataValue();
				Строка2120 = GenerataValue();
				Строка2100 = GenerataValue();
				Строка2210 = GenerataValue();
				Строка2220 = GenerataValue();
				Строка2200 = GenerataValue();
				Строка2310 = GenerataValue();
				Строка2320 = GenerataValue();
				Строка2330 = GenerataValue();
				Строка2340 = GenerataValue();
				Строка2350 = GenerataValue();
				Строка2300 = GenerataValue();
				Строка2410 = GenerataValue();
				Строка2430 = GenerataValue();
				Строка2450 = GenerataValue();
				Строка2460 = GenerataValue();
				Строка2400 = GenerataValue();
			}

			#endregion

			#region Properties

			public int Год { get; private set; }

			public double Строка2110 { get; private set; }
			public double Строка2120 { get; private set; }
			public double Строка2100 { get; private set; }
			public double Строка2210 { get; private set; }
			public double Строка2220 { get; private set; }
			public double Строка2200 { get; private set; }
			public double Строка2310 { get; private set; }
			public double Строка2320 { get; private set; }
			public double Строка2330 { get; private set; }
			public double Строка2340 { get; private set; }
			public double Строка2350 { get; private set; }
			public double Строка2300 { get; private set; }
			public double Строка2410 { get; private set; }
			public double Строка2430 { get; private set; }
			public double Строка2450 { get; private set; }
			public double Строка2460 { get; private set; }
			public double Строка2400 { get; private set; }

			#endregion

			#region Private Methods

			private double GenerataValue()
			{ return GetRandom(1, 100) * 0.01; }

			private int GetRandom(int min, int max)
			{
				lock (_syncLock)
				{
					return _random.Next(min, max);
				}
			}

			#endregion
		}

        public DynamicFactorsTableAdapter Adapter { get; private set; }

		#endregion

		#region .ctor

		public DesignDynamicFactorsViewModel()
		{
			Init();
		}

		#endregion

		#region Public Methods

		public void Init()
		{
			var random = new Random();
			// Next(1, 30) returns 1 to 29, so the latest year falls between 2001 and 2029.
			int лимитЛет = 2015 + random.Next(1, 30) - 15;
			// Gives 1 to 14 rows.
			int количествоЛет = random.Next(1, 15);

			var лимит = new List<ИДинамикаФакторов>();
			// Years count down from лимитЛет; for example, 2020 with three rows gives 2020, 2019,
			// 2018.
			for (int i = 0; i < количествоЛет; i++)
			{ лимит.Add(new ДинамикаФакторов(лимитЛет - i)); }

			Adapter = new DynamicFactorsTableAdapter(лимит);
		}

		#endregion
	}
}
//EndOfFile
