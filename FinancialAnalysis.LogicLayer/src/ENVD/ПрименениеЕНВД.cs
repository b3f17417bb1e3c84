/*
 * Judges whether ЕНВД can be applied from a company's indicators. Every criterion goes through the
 * base helpers, keyed by the indicator name and the taxpayer-type flag. Organizations get two
 * extra criteria, which must already be filled or the check throws first.
 */
using System;
using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    // описание бизнес логики для расчета применения ЕНВД ЮЛ
    public class ПрименениеЕНВД : ВычислениеПараметров
    {
        public ПрименениеЕНВД(ПараметрыЕНВД параметры)
            : base(параметры)
        {
        }

        
        // описание параметров ЕНВД
        // возможность применения ЕНВД по средней численности рабочих
        public ИВозможностьПримененияЕНВД ВозможностьПереходаПоПоказателю(ИПоказателиПримененияЕНВД показатель)
        {
            // True for every taxpayer type other than Organization, including None.
            bool IP = ПроверитьТипНП(показатель);
            ВозможностьПримененияЕНВД result = new ВозможностьПримененияЕНВД();
            result.Компания = показатель.Компания;
            result.Год = показатель.Год;
            result.ВидДеятельности = показатель.ВидДеятельностиКод;

            result.ПоСреднейЧислиностиРаботников = ЗаполнитьЧисловойПараметр("СредЧислРаботников", IP, показатель.СредЧислРаботников);
            result.ПоПредоставлениюАрендыАЗС = ЗаполнитьПараметрВысказывания("ПредоставляетАрендуАЗС", IP, показатель.ПредоставляетАрендуАЗС);
            result.ПоСовместнойДеятельности = ЗаполнитьПараметрВысказывания("СовместнаяДеятельность", IP, показатель.СовместнаяДеятельность);

            if(!IP)
            {
                // Calling .Value here cannot fail, because ПроверитьТипНП has already thrown for
                // an organization with either value empty.
                result.ПоКрупнейшимНалогоплательщикам = ЗаполнитьПараметрВысказывания("КрупнейшийНалогоплательщик", IP, показатель.КрупнейшийНалогоплательщик.Value);
                result.ПоДолеУчастияДругихОрганизаций = ЗаполнитьПараметрВысказывания("ДоляУчастияДругихОрганизаций25", IP, показатель.ДоляУчастияДругихОрганизаций25.Value);
            }

                return result;
        }

        // Проверка типа налогоплательщика
        private bool ПроверитьТипНП(ИПоказателиПримененияЕНВД показатель)
        {
            bool result = (показатель.Компания.TaxpayerType != LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization);
            if (!result)
            {
                // Both nullable values must be present; one missing is enough to reject the
                // organization.
                if (!(показатель.КрупнейшийНалогоплательщик.HasValue && показатель.ДоляУчастияДругихОрганизаций25.HasValue))
                    throw new ArgumentException("Для организации не заполнены параметры");
                else 
                    return result;
            }
            return result;     
        }
        
    }
}
