using System.Collections.Generic;
using System.IO;
using LANBEREL.TalmetraCore.Entities;

namespace LANBEREL.TalmetraCheck
{
    /// <summary>
    /// Base of the check strategies that can be chained one after another (see Utils).
    /// </summary>
    public abstract class CompositeCheckStrategy : ICheckStrategy
    {
        public abstract IEnumerable<ITalmetraError> Check(Stream data);

        public virtual bool CanTranslate
        {
            get { return true; }
        }
    }
}
