using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.TalmetraCheck.Utils
{
    /// <summary>
    /// Chains of check strategies. Each step reads the document from the position the caller
    /// gave, which is restored after every step.
    /// </summary>
    public static class CheckStrategyExtensions
    {
        /// <summary>
        /// Runs <paramref name="next"/> only when <paramref name="first"/> finds no errors.
        /// </summary>
        public static ICheckStrategy ExecuteIfSuccess(this ICheckStrategy first, ICheckStrategy next)
        {
            return new ChainedCheckStrategy(first, next, true);
        }

        /// <summary>
        /// Runs both and gives the errors of the first followed by those of the second.
        /// </summary>
        public static ICheckStrategy ThenExecute(this ICheckStrategy first, ICheckStrategy next)
        {
            return new ChainedCheckStrategy(first, next, false);
        }

        private sealed class ChainedCheckStrategy : CompositeCheckStrategy
        {
            private readonly ICheckStrategy _first;
            private readonly ICheckStrategy _next;
            private readonly bool _onlyIfSuccess;

            public ChainedCheckStrategy(ICheckStrategy first, ICheckStrategy next, bool onlyIfSuccess)
            {
                _first = first;
                _next = next;
                _onlyIfSuccess = onlyIfSuccess;
            }

            /// <summary>
            /// The errors may come from either step, so the chain translates only when both do.
            /// </summary>
            public override bool CanTranslate
            {
                get { return _first.CanTranslate && _next.CanTranslate; }
            }

            public override IEnumerable<ITalmetraError> Check(Stream data)
            {
                var position = data.Position;
                var errors = _first.Check(data).ToList();
                data.Position = position;
                if (_onlyIfSuccess && errors.Count > 0)
                {
                    return errors;
                }
                errors.AddRange(_next.Check(data));
                data.Position = position;
                return errors;
            }
        }
    }
}
