/*
 * Wraps an ИПоказателиПримененияЕНВД object so a view can bind to its values. Each property reads
 * straight from the wrapped item and, on set, writes through to it and then raises a change
 * notification for that same property. The adapter holds only the reference given to its
 * constructor, so changes made to the item by other code are not announced here.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using FinancialAnalysis.LogicLayer.ENVD;
using LANBEREL.Utility.MVVM;

namespace FinancialAnalysis.Module.Views.TaxAnalysis.TransitionToUSNPart
{
    public class ПоказателиПримененияЕНВДАдаптер : BaseViewModel
    {
        private ИПоказателиПримененияЕНВД _item;

        /// <summary>
        /// Every property reads this item on each access, so it is expected to be non-null.
        /// </summary>
        public ПоказателиПримененияЕНВДАдаптер(ИПоказателиПримененияЕНВД item)
        {
            _item = item;
        }

        /// <summary>
        /// Marked not bindable so that views see only the individual values, while code can still
        /// reach the same instance that was passed to the constructor.
        /// </summary>
        [Bindable(false)]
        public ИПоказателиПримененияЕНВД Item
        {
            get { return _item; }
        }

        public byte ВидДеятельностиКод
        {
            get { return _item.ВидДеятельностиКод; }
            set
            {
                _item.ВидДеятельностиКод = value;
                // The notification comes after the write so that listeners which re-read the
                // property get the new value.
                this.RaisePropertyChanged(() => this.ВидДеятельностиКод);
            }
        }

        public int СредЧислРаботников
        {
            get { return _item.СредЧислРаботников; }
            set
            {
                _item.СредЧислРаботников = value;
                this.RaisePropertyChanged(() => this.СредЧислРаботников);
            }
        }

        public bool? КрупнейшийНалогоплательщик
        {
            get { return _item.КрупнейшийНалогоплательщик; }
            set
            {
                _item.КрупнейшийНалогоплательщик = value;
                this.RaisePropertyChanged(() => this.КрупнейшийНалогоплательщик);
            }
        }

        public bool? ДоляУчастияДругихОрганизаций25
        {
            get { return _item.ДоляУчастияДругихОрганизаций25; }
            set
            {
                _item.ДоляУчастияДругихОрганизаций25 = value;
                this.RaisePropertyChanged(() => this.ДоляУчастияДругихОрганизаций25);
            }
        }

        public bool ПредоставляетАрендуАЗС
        {
            get { return _item.ПредоставляетАрендуАЗС; }
            set
            {
                _item.ПредоставляетАрендуАЗС = value;
                this.RaisePropertyChanged(() => this.ПредоставляетАрендуАЗС);
            }
        }

        public bool СовместнаяДеятельность
        {
            get { return _item.СовместнаяДеятельность; }
            set
            {
                _item.СовместнаяДеятельность = value;
                this.RaisePropertyChanged(() => this.СовместнаяДеятельность);
            }
        }
    }
}
