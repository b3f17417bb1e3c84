/*
 * Copies a value from Source to Target, or from Target back to Source, under an optional rule that
 * chooses between two strategies. A non-null StaticValue replaces the source value and sets Source
 * aside: it is neither given a parent nor written back. SetParent must run before use so the
 * source, target, rule and both strategies know the element they resolve against.
 */
using System.Windows;

using LANBEREL.WpfFormEngine.FormControllers.FormFunction;

namespace LANBEREL.WpfFormEngine.FormControllers {
	public class FormSetter : IFormSetter , ISetParent{

		protected bool _ignoreTargetToSource;
		protected bool _ignoreStrategyIfRuleCheckFailed;
		
		protected DependencyObject _parent;
		protected ISetterStrategy _noCheckRuleTargetStrategy;
		protected ISetterStrategy _checkRuleTargetStrategy;

		public FormSetter() {
            // The property setters push the current _parent into each strategy; here it is still
            // null, so SetParent repeats the call later.
            NoCheckRuleTargetStrategy = new DefaultSetterStrategy();
            CheckRuleTargetStrategy = new DefaultSetterStrategy();
		}

        #region I F O R M S E T T E R

        public ITwoWaySetter Source {get; set;}

		public ITwoWaySetter Target{ get; set; }

		public ISettersRule Rule{ get; set; }

        public object StaticValue { get; set; }

        public ISetterStrategy NoCheckRuleTargetStrategy {
            get { return _noCheckRuleTargetStrategy;     }
            set {
                value.SetParent(_parent);
                _noCheckRuleTargetStrategy = value;
            }
        }
     
        public ISetterStrategy CheckRuleTargetStrategy {
            get {return _checkRuleTargetStrategy; }
            set {
                value.SetParent(_parent);
                _checkRuleTargetStrategy = value;
            }
        }

        public bool IgnoreTargetToSource {
            get { return _ignoreTargetToSource; }
            set { _ignoreTargetToSource = value; }
        }
        public bool IgnoreStrategyIfRuleCheckFailed {
            get { return _ignoreStrategyIfRuleCheckFailed; }
            set { _ignoreStrategyIfRuleCheckFailed = value; }
        }
        /// <summary>
        /// Проверяет Правила и выполняет соотвествующие методы
        /// </summary>
        public virtual void SourceToTarget() {
			if (Rule != null) {
				if ( Rule.Check()) {
					RuleCheckToTarget();
				} else {
					NoCheckRuleToTarget();
				}
			} else {
                // With no rule, the value goes straight to Target and bypasses both strategies.
                Target.SetValue(StaticValue ?? Source.GetValue());
			}
		}

		public virtual void NoCheckRuleToTarget() {
			if (!_ignoreStrategyIfRuleCheckFailed) {
                // When the rule fails, the strategy receives null instead of the source value,
                // unless IgnoreStrategyIfRuleCheckFailed skips it entirely.
                NoCheckRuleTargetStrategy.SetValueStrategy(Target, null);
			}
		}

		public virtual void RuleCheckToTarget() {
            CheckRuleTargetStrategy.SetValueStrategy(Target, StaticValue ?? Source.GetValue());
		}

		public virtual void TargetToSource() {
            // A static value has no source to write back to, so the reverse copy is skipped.
            if (!_ignoreTargetToSource && StaticValue == null )
                Source.SetValue(Target.GetValue());
		}

        #endregion

        #region I S E T P A R A M E N T IMPLEEMENTS

        public virtual void SetParent(DependencyObject value){
			_parent = value;
			NoCheckRuleTargetStrategy.SetParent(value);
			CheckRuleTargetStrategy.SetParent(value);

            // Source is left untouched when StaticValue is set.
            if (StaticValue == null ) Source.SetParent(value);
			Target.SetParent(value);

			if (Rule != null)
				Rule.SetParent(value);
		}

		#endregion

        public string SetterName { get; set; }
    }
}
