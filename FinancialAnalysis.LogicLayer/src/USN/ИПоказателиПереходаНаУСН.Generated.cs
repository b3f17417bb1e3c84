namespace FinancialAnalysis.LogicLayer.USN {
  
  
  /// <summary>
  /// There are no comments for FinancialAnalysis.LogicLayer.USN.ИВозможностьПереходаНаУСН in the schema.
  /// </summary>
  public interface ИВозможностьПереходаНаУСН {

    /// <summary>
    /// There are no comments for Компания in the schema.
    /// </summary>
    LANBEREL.Infrastructure.DAL.Entities.ICompany Компания {
      // Company and year have no setter, so each instance stays tied to one company-year for its
      // whole lifetime.
      get;
    }
    
    /// <summary>
    /// There are no comments for Год in the schema.
    /// </summary>
    int Год {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоДоходу9Мес in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИЧислоПоказатель ПоДоходу9Мес {
      // The three size criteria are number-valued checks. All the criteria after them are
      // statement checks.
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоСреднейЧислиностиРаботников in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИЧислоПоказатель ПоСреднейЧислиностиРаботников {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоОстаточнойСтоимости in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИЧислоПоказатель ПоОстаточнойСтоимости {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоФилиаламПредствительствам in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоФилиаламПредствительствам {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоБанковскойДеятельности in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоБанковскойДеятельности {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоПенсионномуФонду in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоПенсионномуФонду {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоСтраховойКомпании in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоСтраховойКомпании {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоУчастникуРынкаЦенныхБумаг in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоУчастникуРынкаЦенныхБумаг {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоПодакцизамИлиДобычиИскопаемых in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоПодакцизамИлиДобычиИскопаемых {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоПроведениюАзартныхИгр in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоПроведениюАзартныхИгр {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоУчастникамРазделаПродукции in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоУчастникамРазделаПродукции {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоЧастнымНотариусамАдвокатам in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоЧастнымНотариусамАдвокатам {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоПрименениюЕСХН in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоПрименениюЕСХН {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоДоляУчастияДругихОрганизаций in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоДоляУчастияДругихОрганизаций {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоКазеннамБюджетнымУчреждениям in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоКазеннамБюджетнымУчреждениям {
      get;
    }
    
    /// <summary>
    /// There are no comments for ПоИностраннымОрганизациям in the schema.
    /// </summary>
    FinancialAnalysis.LogicLayer.TaxAnalysis.ИВысказываниеПоказатель ПоИностраннымОрганизациям {
      get;
    }
    
    /// <summary>
    /// There are no comments for ВозможностьПерехода in the schema.
    /// </summary>
    bool ВозможностьПерехода {
      // Non-nullable, so the overall verdict is always yes or no. Unlike many of the inputs, it
      // has no undetermined state.
      get;
    }
  }
  
  /// <summary>
  /// There are no comments for FinancialAnalysis.LogicLayer.USN.ИПоказателиПереходаНаУСН in the schema.
  /// </summary>
  public interface ИПоказателиПереходаНаУСН {

    /// <summary>
    /// There are no comments for Компания in the schema.
    /// </summary>
    LANBEREL.Infrastructure.DAL.Entities.ICompany Компания {
      // Company and year have no setter. They identify the record whose inputs the setters below
      // edit.
      get;
    }
    
    /// <summary>
    /// There are no comments for Год in the schema.
    /// </summary>
    int Год {
      get;
    }
    
    /// <summary>
    /// There are no comments for Доход9Мес in the schema.
    /// </summary>
    double? Доход9Мес {
      // Null stays distinct from zero, so an amount that was never supplied can be told apart from
      // zero income.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for СредЧислРаботников in the schema.
    /// </summary>
    int СредЧислРаботников {
      // Not nullable, so a headcount that was never set reads as 0. That cannot be told apart from
      // an explicit zero.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ОстаточнаяСтоимость in the schema.
    /// </summary>
    double? ОстаточнаяСтоимость {
      // Nullable like the income figure, so a missing value stays null instead of reading as 0.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ФилиалыПредствительства in the schema.
    /// </summary>
    bool? ФилиалыПредствительства {
      // Nullable flags can be left undecided as null. The plain bool flags below, such as
      // СтраховаяКомпания, always hold true or false and read false until set.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for БанковскаяДеятельность in the schema.
    /// </summary>
    bool? БанковскаяДеятельность {
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ПенсионныйФонд in the schema.
    /// </summary>
    bool? ПенсионныйФонд {
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for СтраховаяКомпания in the schema.
    /// </summary>
    bool СтраховаяКомпания {
      // Plain bool, unlike its nullable neighbours, so "not answered" cannot be recorded for this
      // flag.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for УчастникРынкаЦенныхБумаг in the schema.
    /// </summary>
    bool? УчастникРынкаЦенныхБумаг {
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ТоварыИлиДобычаИскопаемых in the schema.
    /// </summary>
    bool ТоварыИлиДобычаИскопаемых {
      // Plain bool, so an unanswered value reads as false.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ПроведениеАзартныхИгр in the schema.
    /// </summary>
    bool? ПроведениеАзартныхИгр {
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for УчастникРазделаПродукции in the schema.
    /// </summary>
    bool? УчастникРазделаПродукции {
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ЧастныеНотариусыАдвокаты in the schema.
    /// </summary>
    bool ЧастныеНотариусыАдвокаты {
      // Plain bool, so an unanswered value reads as false.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ПрименениеЕСХН in the schema.
    /// </summary>
    bool ПрименениеЕСХН {
      // Plain bool, so an unanswered value reads as false.
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ДоляУчастияДругихОрганизаций25 in the schema.
    /// </summary>
    bool? ДоляУчастияДругихОрганизаций25 {
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for КазенноеБюджетноеУчреждение in the schema.
    /// </summary>
    bool? КазенноеБюджетноеУчреждение {
      get;
      set;
    }
    
    /// <summary>
    /// There are no comments for ИностраннаяОрганизация in the schema.
    /// </summary>
    bool? ИностраннаяОрганизация {
      get;
      set;
    }
  }
}
