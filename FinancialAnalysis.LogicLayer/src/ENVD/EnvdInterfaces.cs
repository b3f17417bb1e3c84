using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using FinancialAnalysis.LogicLayer.TaxAnalysis;

namespace FinancialAnalysis.LogicLayer.ENVD
{
    /// <summary>
    /// Показатели при расчете применимости ЕНВД для компании
    /// </summary>
    public interface IEnvdApplicabilityForCompany
    {
        /// <summary>
        /// Компания
        /// </summary>
        ICompany Company { get; }

        /// <summary>
        /// Показатели применения ЕНВД
        /// </summary>
        ИПоказателиПримененияЕНВД Table { get; }

        /// <summary>
        /// Имеются ли ошибки
        /// </summary>
        bool HasErrors { get; }

        /// <summary>
        /// Ошибки при расчете
        /// </summary>
        IEnumerable<string> Errors { get; }
    }

    /// <summary>
    /// Сервис расчета применимости ЕНВД
    /// </summary>
    public interface IEnvdApplicabilityService
    {
        /// <summary>
        /// Возвращает информацию для расчета применимости ЕНВД
        /// </summary>
        /// <param name="company">Компания</param>
        /// <param name="year">Год</param>
        /// <returns>Информация для расчета применимости ЕНВД</returns>
        IEnvdApplicabilityForCompany GetEnvdApplacabilityForCompany(ICompany company, int year);

        /// <summary>
        /// Возможность применения ЕНВД
        /// </summary>
        /// <param name="показатель">Показатели применения ЕНВД</param>
        /// <returns>Возможность применения ЕНВД</returns>
        ИВозможностьПримененияЕНВД ВозможностьПрмененияПоПоказателю(ИПоказателиПримененияЕНВД показатель);

        /// <summary>
        /// Расчет ЕНВД
        /// </summary>
        /// <param name="возможность">Возможность применения ЕНВД</param>
        /// <returns>Расчет ЕНВД</returns>
        ИРасчетЕНВД РасчитатьЕНВД(ИВозможностьПримененияЕНВД возможность);
    }

    /// <summary>
    /// Параметр вида деятельности ЕНВД
    /// </summary>
    public interface ИПараметрВидаДеятельности
    {
        /// <summary>
        /// Код вида деятельности
        /// </summary>
        byte ВПД { get; }

        /// <summary>
        /// К2 базовая доходность
        /// </summary>
        int БД { get; }

        /// <summary>
        /// К2 возможные К2 через ;
        /// </summary>
        string ФП { get; }
    }

    /// <summary>
    /// Показатели при расчете применимости ЕНВД
    /// </summary>
    public interface ИПоказателиПримененияЕНВД
    {
        /// <summary>
        /// Компания
        /// </summary>
        ICompany Компания { get; }

        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// Код вида деятельности
        /// </summary>
        byte ВидДеятельностиКод { get; set; }

        /// <summary>
        /// Средняя численность работников
        /// </summary>
        int СредЧислРаботников { get; set; }

        /// <summary>
        /// Крупный налогоплательщик ?
        /// </summary>
        bool? КрупнейшийНалогоплательщик { get; set; }

        /// <summary>
        /// Доля участия других организаций превышает 25%?
        /// </summary>
        bool? ДоляУчастияДругихОрганизаций25 { get; set; }

        /// <summary>
        /// Предоставляет аренду на АЗС ?
        /// </summary>
        bool ПредоставляетАрендуАЗС { get; set; }

        /// <summary>
        /// Деятельность ведется совместно с другими организациями в участии объект не превышает 100 кв. метров для каждого участника?
        /// </summary>
        bool СовместнаяДеятельность { get; set; }
    }

    /// <summary>
    /// Интерфейс расчета ЕНВД
    /// </summary>
    public interface ИРасчетЕНВД
    {
        /// <summary>
        /// Компания
        /// </summary>
        ICompany Компания { get; }

        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// ВПД
        /// </summary>
        byte ВПД { get; }

        /// <summary>
        /// БД
        /// </summary>
        int БД { get; }

        /// <summary>
        /// ФП
        /// </summary>
        string ФП { get; }


        /// <summary>
        /// Выбранный показатель К2
        /// </summary>
        double? ВФП { get; set; }


        /// <summary>
        /// Возможное значение К1
        /// </summary>
        double К1 { get; }

        /// <summary>
        /// Возможное значение К2
        /// </summary>
        double? К2 { get; set; }

        /// <summary>
        /// Сумма налога
        /// </summary>
        double? СумНал { get; }
    }

    /// <summary>
    /// Возможность применения ЕНВД
    /// </summary>
    public interface ИВозможностьПримененияЕНВД 
    {
        /// <summary>
        /// Компания
        /// </summary>
        ICompany Компания { get; }

        /// <summary>
        /// Год
        /// </summary>
        int Год { get; }

        /// <summary>
        /// Код вида деятельности
        /// </summary>
        byte ВидДеятельности { get; }

        /// <summary>
        /// По средней численности работников
        /// </summary>
        ИЧислоПоказатель ПоСреднейЧислиностиРаботников { get; }

        /// <summary>
        /// По крупным налогоплательщикам
        /// </summary>
        ИВысказываниеПоказатель ПоКрупнейшимНалогоплательщикам { get; }

        /// <summary>
        /// По участию других организаций
        /// </summary>
        ИВысказываниеПоказатель ПоДолеУчастияДругихОрганизаций { get; }

        /// <summary>
        /// По предоставлению аренды АЗС
        /// </summary>
        ИВысказываниеПоказатель ПоПредоставлениюАрендыАЗС { get; }

        /// <summary>
        /// По совместной деятельности
        /// </summary>
        ИВысказываниеПоказатель ПоСовместнойДеятельности { get; }

        /// <summary>
        /// Возможность применения
        /// </summary>
        bool ВозможностьПрименения { get; }
    }
}
