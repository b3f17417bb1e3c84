/*
 * Wraps an ИРезультатАнализаНалоговыхРисков in a view model that implements the same interface.
 * Компания and Год are passed straight through, while each ИРискПроверки property is wrapped in a
 * new РискПроверкиАдапер. Every getter reads the inner object at call time, so changes to it show
 * on the next read. The risk getters create a fresh wrapper on each access, so two reads of one
 * property return different objects. Item exposes the unwrapped result for code that needs the
 * original.
 */
using System.ComponentModel;
using FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis;
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views
{
    public class TaxRiskAnalysisReportAdapter : BaseViewModel, ИРезультатАнализаНалоговыхРисков
    {
        /// <summary>
        /// Set once in the constructor and never replaced. It is not null-checked, so a null item
        /// makes every property read throw NullReferenceException.
        /// </summary>
        private readonly ИРезультатАнализаНалоговыхРисков _item;
        public TaxRiskAnalysisReportAdapter(ИРезультатАнализаНалоговыхРисков item)
        {
            _item = item;
        }        
        /// <summary>
        /// Marks Item as not meant for data binding, so bindings should use the adapted members
        /// instead.
        /// </summary>
        [Bindable(false)]
        public ИРезультатАнализаНалоговыхРисков Item { get { return _item; } }        
        #region ИРезультатАнализаНалоговыхРисков implementation        
        public ICompany Компания
        {            
            get { return _item.Компания; }
        }        
        public int Год
        {         
            get { return _item.Год; }
        }
        public ИРискПроверки ПоНалоговойНагрузке
        {
            // A missing risk stays null instead of becoming a wrapper around null; every risk
            // property below follows the same pattern.
            get { return _item.ПоНалоговойНагрузке == null ? null : new РискПроверкиАдапер(_item.ПоНалоговойНагрузке); }
        }
        public ИРискПроверки ПоУбыточнойДеятельности
        {
            get { return _item.ПоУбыточнойДеятельности == null ? null : new РискПроверкиАдапер(_item.ПоУбыточнойДеятельности); }            
        }
        public ИРискПроверки ПоДолеВычетовНДС
        {
            get { return _item.ПоДолеВычетовНДС == null ? null : new РискПроверкиАдапер(_item.ПоДолеВычетовНДС); }            
        }
        public ИРискПроверки ПоРасходамДоходамОтРеализации
        {
            get { return _item.ПоРасходамДоходамОтРеализации == null ? null : new РискПроверкиАдапер(_item.ПоРасходамДоходамОтРеализации); }
        }
        public ИРискПроверки ПоСреднемесячнойЗП
        {
            get { return _item.ПоСреднемесячнойЗП == null ? null : new РискПроверкиАдапер(_item.ПоСреднемесячнойЗП); }
        }
        public ИРискПроверки ПоПравуНаСпецрежимы
        {
            get { return _item.ПоПравуНаСпецрежимы == null ? null : new РискПроверкиАдапер(_item.ПоПравуНаСпецрежимы); }
        }
        public ИРискПроверки ПоРасходамДоходамИП
        {
            get { return _item.ПоРасходамДоходамИП == null ? null : new РискПроверкиАдапер(_item.ПоРасходамДоходамИП); }
        }
        public ИРискПроверки ПоУровнюРентабильности
        {
            get { return _item.ПоУровнюРентабильности == null ? null : new РискПроверкиАдапер(_item.ПоУровнюРентабильности); }
        }        
        #endregion        
    }
}
