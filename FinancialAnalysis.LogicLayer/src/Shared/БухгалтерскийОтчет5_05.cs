/*
 * Base for calculations over one NO_BUHOTCH_1_105_00_05_05_01 file: the constructor stores the
 * file, then runs the check, calculation and post-calculation hooks in that fixed order. A derived
 * class supplies Расчет and the Значение overloads that turn a row object into a number. The
 * строка properties only route a specific balance or Form 2 row to Значение. Nothing is cached, so
 * every property read walks the file again.
 */
using System;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.Utility.Extensions;

namespace FinancialAnalysis.LogicLayer.Shared
{
 internal abstract class БухгалтерскийОтчет5_05
 {
  /// <summary>
  /// Set before the hooks run, so overrides of Проверить and Расчет can already read rows.
  /// </summary>
  private readonly NO_BUHOTCH_1_105_00_05_05_01 Файл;

  public БухгалтерскийОтчет5_05(NO_BUHOTCH_1_105_00_05_05_01 файл)
  {
   Файл = файл;


   // These virtual calls run before the derived constructor body, so fields that a derived
   // constructor assigns still hold their defaults inside the hooks; field initializers have
   // already run.
   Проверить();
   Расчет();
   ПроверитьПослеРасчета();
  }

  /// <summary>
  /// Both overloads throw unless overridden. The declared type of the row passed in picks the
  /// overload, so a derived class must override whichever overload matches the rows its calculation
  /// reads.
  /// </summary>
  protected virtual double Значение(ОтчетСтрока строка)
  {
   throw new Exception("Не определено получение значения");
  }
  
  protected virtual double Значение(ОтчетДополнительнаяСтрока строка)
  {
   throw new Exception("Не определено получение значения");
  }

  protected abstract void Расчет();


  /// <summary>
  /// Virtual, so a derived class can report a year other than the file's ОтчетныйГод.
  /// </summary>
  public virtual int Год
  {
   get { return Файл.ОтчетныйГод; }
  }

  public string ОКВЭД
  {
   get { return Файл.ОКВЭД; }
  }

  protected Баланс Баланс
  {
   get
   {
    // Read through the With extension with an identity selector on every access; the result is not
    // stored.
    return Файл.Баланс.With(e => e);
   }
  }

  protected Актив Актив
  {
   get
   {
    return Баланс.Актив;
   }
  }

  /// <summary>
  /// Each строка property follows this pattern: it finds one row under Актив, Пассив or ОтчетФорма2
  /// and passes it to Значение, so its number depends entirely on the derived class's Значение.
  /// </summary>
  protected double строка1100
  {
   get
   {
    return Значение(Актив.ВнеоборотныеАктивы.Строка1100);
   }
  }

  protected double строка1110
  {
   get
   {
    return Значение(Актив.ВнеоборотныеАктивы.Строка1110);
   }
  }

  protected double строка1120
  {
   get
   {
    return Значение(Актив.ВнеоборотныеАктивы.Строка1120);
   }
  }

  protected double строка1150
  {
   get
   {
    return Значение(Актив.ВнеоборотныеАктивы.Строка1150);
   }
  }

  protected double строка1210
  {
   get
   {
    return Значение(Актив.ОборотныеАктивы.Строка1210);
   }
  }

  protected double строка1220
  {
   get
   {
    return Значение(Актив.ОборотныеАктивы.Строка1220);
   }
  }

  protected double строка1230
  {
   get
   {
    return Значение(Актив.ОборотныеАктивы.Строка1230);
   }
  }

  protected double строка1240
  {
   get
   {
    return Значение(Актив.ОборотныеАктивы.Строка1240);
   }
  }

  protected double строка1250
  {
   get
   {
    return Значение(Актив.ОборотныеАктивы.Строка1250);
   }
  }

  protected double строка1260
  {
   get
   {
    return Значение(Актив.ОборотныеАктивы.Строка1260);
   }
  }

  protected double строка1200
  {
   get
   {
    return Значение(Актив.ОборотныеАктивы.Строка1200);
   }
  }

  protected double строка1600
  {
   get
   {
    return Значение(Актив.Строка1600);
   }
  }

  protected Пассив Пассив
  {
   get
   {
    return Баланс.Пассив;
   }
  }

  /// <summary>
  /// Rows 1300, 1310 and 1700 sit directly under Пассив, while 1400 and the 15xx rows come from
  /// ДолгосрочныеОбязательства and КраткосрочныеОбязательства.
  /// </summary>
  protected double строка1300
  {
   get
   {
    return Значение(Пассив.Строка1300);
   }
  }

  protected double строка1310
  {
   get
   {
    return Значение(Пассив.Строка1310);
   }
  }

  protected double строка1400
  {
   get
   {
    return Значение(Пассив.ДолгосрочныеОбязательства.Строка1400);
   }
  }

  protected double строка1510
  {
   get
   {
    return Значение(Пассив.КраткосрочныеОбязательства.Строка1510);
   }
  }

  protected double строка1520
  {
   get
   {
    return Значение(Пассив.КраткосрочныеОбязательства.Строка1520);
   }
  }

  protected double строка1530
  {
   get
   {
    return Значение(Пассив.КраткосрочныеОбязательства.Строка1530);
   }
  }

  protected double строка1540
  {
   get
   {
    return Значение(Пассив.КраткосрочныеОбязательства.Строка1540);
   }
  }

  protected double строка1550
  {
   get
   {
    return Значение(Пассив.КраткосрочныеОбязательства.Строка1550);
   }
  }

  protected double строка1500
  {
   get
   {
    return Значение(Пассив.КраткосрочныеОбязательства.Строка1500);
   }
  }

  protected double строка1700
  {
   get
   {
    return Значение(Пассив.Строка1700);
   }
  }


  protected ОтчетФорма2 ОтчетФорма2
  {
   get
   {
    return Файл.ОтчетФорма2.With(e => e);
   }
  }

  protected double строка2100
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2100);
   }
  }

  protected double строка2110
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2110);
   }
  }

  protected double строка2120
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2120);
   }
  }

  protected double строка2200
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2200);
   }
  }

  protected double строка2210
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2210);
   }
  }

  protected double строка2220
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2220);
   }
  }

  protected double строка2300
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2300);
   }
  }

  protected double строка2310
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2310);
   }
  }

  protected double строка2320
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2320);
   }
  }

  protected double строка2330
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2330);
   }
  }

  protected double строка2340
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2340);
   }
  }

  protected double строка2350
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2350);
   }
  }

  protected double строка2400
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2400);
   }
  }

  protected double строка2410
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2410);
   }
  }

  protected double строка2430
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2430);
   }
  }

  protected double строка2450
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2450);
   }
  }

  protected double строка2460
  {
   get
   {
    return Значение(ОтчетФорма2.Cтрока2460);
   }
  }

  /// <summary>
  /// Empty by default; override it to check the file before Расчет runs, and use
  /// ПроверитьПослеРасчета for checks after it.
  /// </summary>
  protected virtual void Проверить()
  {
  }

  protected virtual void ПроверитьПослеРасчета()
  {
  }
 }
}
