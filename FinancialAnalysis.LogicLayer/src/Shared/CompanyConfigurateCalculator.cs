/*
 * Builds, once per instance, two lookup tables keyed by the same eleven result interface types,
 * and hands both to every CompanyCalculator it creates. The constructor stores the container, DAL
 * facade and unit-of-work service, then fills the activator map and the validator map. In the
 * activator map, each function turns a sequence of NO_BUHOTCH_1_105_00_05_05_01 reports into rows
 * of its key type. In the validator map, each key has one NO_BUHOTCH_Validator. Configurate joins
 * these shared maps with a company and its documents into a new calculator.
 */
#region using

using System;
using System.Collections.Generic;
using FinancialAnalysis.LogicLayer.BusinessActivity;
using FinancialAnalysis.LogicLayer.BusinessActivity.Calculations;
using FinancialAnalysis.LogicLayer.CreditStanding;
using FinancialAnalysis.LogicLayer.CreditStanding.Calculation;
using FinancialAnalysis.LogicLayer.CreditStanding.Calculation.FinanceStability1;
using FinancialAnalysis.LogicLayer.DynamicFactors;
using FinancialAnalysis.LogicLayer.DynamicFactors.Calculation;
using FinancialAnalysis.LogicLayer.FinancialResults;
using FinancialAnalysis.LogicLayer.FinancialResults.Calculation;
using FinancialAnalysis.LogicLayer.FinancialSoundness;
using FinancialAnalysis.LogicLayer.FinancialSoundness.Calculation;
using FinancialAnalysis.LogicLayer.FinancialStability;
using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency;
using FinancialAnalysis.LogicLayer.LiquidityBalanceAndSolvency.Calculation;
using FinancialAnalysis.LogicLayer.MarketStability;
using FinancialAnalysis.LogicLayer.MarketStability.Calculation;
using FinancialAnalysis.LogicLayer.RentabilityAnalysis;
using FinancialAnalysis.LogicLayer.RentabilityAnalysis.Calculation;
using FinancialAnalysis.LogicLayer.ValuationAssets;
using FinancialAnalysis.LogicLayer.ValuationAssets.Calculation;
using Microsoft.Practices.Unity;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Services;
using ResolverOverride = Microsoft.Practices.Unity.ResolverOverride;

#endregion

namespace FinancialAnalysis.LogicLayer.Shared
{
 public class CompanyConfigurateCalculator : ICompanyConfigurateCalculator
 {
  /// <summary>
  /// Values are stored as the untyped Delegate, so a caller must cast each one back to
  /// Func&lt;IEnumerable&lt;NO_BUHOTCH_1_105_00_05_05_01&gt;, IEnumerable&lt;TKey&gt;&gt; for the
  /// same key type; a direct cast to a different Func shape throws InvalidCastException.
  /// </summary>
  private Dictionary<Type, Delegate> _activators;
  /// <summary>
  /// Assigned only in CreateValidators; like _activators it is not readonly, but nothing else in
  /// this class replaces it.
  /// </summary>
  private Dictionary<Type, NO_BUHOTCH_Validator> _validators;
  /// <summary>
  /// The activator lambdas resolve their calculators from it each time they run, not during
  /// construction, so any resolution failure appears when an activator is invoked rather than here.
  /// </summary>
  private readonly IUnityContainer _container;
  private readonly ITaxDalFacade _dalFacade;
  private readonly ITaxUoWService _uowService;

  public CompanyConfigurateCalculator(IUnityContainer container, ITaxDalFacade dalFacade, ITaxUoWService uowService)
  {
   _container = container;
   _dalFacade = dalFacade;
   _uowService = uowService;

   // Configurate relies on both maps existing, and this constructor is the only place that builds
   // them.
   CreateActivators();
   CreateValidators();
  }

  public ICompanyCalculator Configurate(ICompany company, IEnumerable<IDocument> documents)
  {
   // Each calculator receives the same dictionary instances rather than copies, so all calculators
   // made by one configurator share them.
   return new CompanyCalculator(company, documents, _activators, _validators, _dalFacade, _uowService);
  }

  private void CreateValidators()
  {
   // Indexer assignment is used, so a repeated key would silently replace the earlier validator
   // instead of throwing as Add would.
   _validators = new Dictionary<Type, NO_BUHOTCH_Validator>();

   _validators[typeof(ИТаблицаПоказателейФС)] = new FinancialStabilityValidator();
   _validators[typeof(ИТаблицаПоказателейСКС)] = new CreditStandingValidator();
   _validators[typeof(ИДеловаяАктовность)] = new BusinnessActivityValidator();
   _validators[typeof(ИДинамикаФакторов)] = new DynamicFactorValidator();
   _validators[typeof(ИФинансовыеРезультаты)] = new FinancialResultsValidator();
   _validators[typeof(ИФинансоваяУстойчивость)] = new FinancialSoundnessValidator();
   _validators[typeof(ИПлатежеспособность)] = new SolvencyValidator();
   _validators[typeof(ИЛиквидностьБаланса)] = new LiquidityBalanceValidator();
   _validators[typeof(ИРыночнаяУстойчивость)] = new MarketStabilityValidator();
   _validators[typeof(ИАнализРентабельности)] = new RentabilityAnalysisValidator();
   _validators[typeof(ИСтоимостьАктивов)] = new ValuationAssetsValidator();
  }

  private void CreateActivators()
  {
   _activators = new Dictionary<Type, Delegate>();

   // Each lambda is cast to its exact Func type, because a lambda has no type of its own and
   // cannot be assigned to Delegate without it; in every entry the Func's result element type
   // equals the key type.
   _activators[typeof(ИТаблицаПоказателейФС)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИТаблицаПоказателейФС>>)((d) =>
   {
    // Resolve runs on every invocation, so calling the same activator twice asks the container
    // twice; whether both calls get one shared calculator depends on its registration.
    return _container.Resolve<РасчетТаблицПоказателейФС>().Расчитать(d);
   });

   _activators[typeof(ИТаблицаПоказателейСКС)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИТаблицаПоказателейСКС>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейСКС>().Расчитать(d);
   });

   _activators[typeof(ИДеловаяАктовность)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИДеловаяАктовность>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейДА>().Расчитать(d);
   });

   _activators[typeof(ИДинамикаФакторов)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИДинамикаФакторов>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейДФ>().Расчитать(d);
   });

   _activators[typeof(ИФинансовыеРезультаты)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИФинансовыеРезультаты>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейФР>().Расчитать(d);
   });

   _activators[typeof(ИФинансоваяУстойчивость)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИФинансоваяУстойчивость>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейФУ>().Расчитать(d);
   });

   _activators[typeof(ИЛиквидностьБаланса)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИЛиквидностьБаланса>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейЛБ>().Расчитать(d);
   });

   _activators[typeof(ИПлатежеспособность)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИПлатежеспособность>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейПС>().Расчитать(d);
   });

   _activators[typeof(ИРыночнаяУстойчивость)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИРыночнаяУстойчивость>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейРУ>().Расчитать(d);
   });

   _activators[typeof(ИАнализРентабельности)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИАнализРентабельности>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейАР>().Расчитать(d);
   });

   _activators[typeof(ИСтоимостьАктивов)] = (Func<IEnumerable<NO_BUHOTCH_1_105_00_05_05_01>, IEnumerable<ИСтоимостьАктивов>>)((d) =>
   {
    return _container.Resolve<РасчетТаблицПоказателейСЧА>().Расчитать(d);
   });
  }
 }

}
