// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR7_1_127_00_05_02_01
{
    /// <summary>
    /// Models the ЧистОперРез part of a financial-result report as nested classes, going down
    /// through ОперФинАктОб and ОперФинАкт to six groups of rows. Each leaf row holds the same four
    /// decimal columns, ЦелевСред, ОказУслуг, СрВремРасп and Итого, so rows can be compared column
    /// by column. The intermediate classes only hold references to the next level and are null when
    /// their element is missing, so code walking the path must test each step. No class here
    /// computes or checks any figure.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРез
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОб ОперФинАктОб { get; set; }
    }

    /// <summary>
    /// The total row ОперФинАктОбВс sits beside the ОперФинАкт breakdown and is not derived from
    /// it.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОб
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктОбВс ОперФинАктОбВс { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАкт ОперФинАкт { get; set; }
    }

    /// <summary>
    /// ОперФинАктВс is this level's own total row. The six properties that follow are groups, each
    /// with a total row and two movement rows.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАкт
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктОперФинАктВс ОперФинАктВс { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчр ЧистПостСрУчр { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБ ЧистПостЦБ { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкц ЧистПостАкц { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗайм ЧистПредЗайм { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФА ЧистПостИнФА { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗад ЧистУвДебЗад { get; set; }
    }

    /// <summary>
    /// Because these are decimals, a leaf that was never filled reads as 0 in every column, so an
    /// absent value cannot be told apart from a zero.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктОбВс
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        /// <summary>
        /// Итого is stored as given. For example, ЦелевСред 10, ОказУслуг 5, СрВремРасп 0 and Итого
        /// 20 are all kept without adjustment.
        /// </summary>
        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктОперФинАктВс
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// The three rows are parallel: ЧистПоступ is the group's total row, and УвелСтоим and
    /// УменСтоим are the movements. The same pattern is repeated for ЧистПостЦБ and ЧистПостИнФА.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкц
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкцЧистПоступ ЧистПоступ { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкцУвелСтоим УвелСтоим { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкцУменСтоим УменСтоим { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкцУвелСтоим
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкцУменСтоим
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// The total row of the group has the same four columns as the movement rows, but nothing links
    /// the values, so a ЧистПоступ is not checked against УвелСтоим minus УменСтоим.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостАкцЧистПоступ
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// This class has the same layout as ЧистПостАкц, but its row classes are distinct types, so
    /// values cannot be passed between the two groups without copying them field by field.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФА
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФАЧистПоступ ЧистПоступ { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФАУвелСтоим УвелСтоим { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФАУменСтоим УменСтоим { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФАУвелСтоим
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФАУменСтоим
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостИнФАЧистПоступ
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// In this group the total row is ЧистПостСрУчрВс, and the movement rows are named ПостСред and
    /// ВыбытСред rather than Увел and Умен.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчр
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчрЧистПостСрУчрВс ЧистПостСрУчрВс { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчрПостСред ПостСред { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчрВыбытСред ВыбытСред { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчрВыбытСред
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчрПостСред
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// Same four columns as every other leaf. A missing column stays 0, as described for
    /// ОперФинАктОбВс.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостСрУчрЧистПостСрУчрВс
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБ
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБЧистПоступ ЧистПоступ { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБУвелСтоим УвелСтоим { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБУменСтоим УменСтоим { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБУвелСтоим
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБУменСтоим
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПостЦБЧистПоступ
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// The total row here is ЧистПредЗаймВс, and the movement rows follow the
    /// УвелЗадолжЗайм/УменЗадолжЗайм naming.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗайм
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗаймЧистПредЗаймВс ЧистПредЗаймВс { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗаймУвелЗадолжЗайм УвелЗадолжЗайм { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗаймУменЗадолжЗайм УменЗадолжЗайм { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗаймУвелЗадолжЗайм
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗаймУменЗадолжЗайм
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистПредЗаймЧистПредЗаймВс
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// The last group names its total row ЧистУвелЗадВс, and its movement rows are УвелЗадолж and
    /// УменЗадолж.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗад
    {
        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗадЧистУвелЗадВс ЧистУвелЗадВс { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗадУвелЗадолж УвелЗадолж { get; set; }

        public ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗадУменЗадолж УменЗадолж { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗадУвелЗадолж
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗадУменЗадолж
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }

    /// <summary>
    /// This is the final leaf of the tree. Its values go through unchanged, and every rule that
    /// relates them to other rows lives in the code that reads this class.
    /// </summary>
    public class ФайлДокументОтчетФинРезЧистОперРезОперФинАктОбОперФинАктЧистУвДебЗадЧистУвелЗадВс
    {
        public decimal ЦелевСред { get; set; }

        public decimal ОказУслуг { get; set; }

        public decimal СрВремРасп { get; set; }

        public decimal Итого { get; set; }
    }
}
