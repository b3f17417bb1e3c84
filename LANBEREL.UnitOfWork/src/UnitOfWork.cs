using System;
using System.Collections.Generic;

namespace LANBEREL.UnitOfWork
{
    /// <summary>
    /// Base of the units of work, and the register of the units that the open scopes of the
    /// current thread work on. The innermost open scope's unit is <see cref="Current"/>.
    /// </summary>
    public abstract class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// A unit of work on the thread together with the kind of factory that made it; scopes of
        /// one store join units of their own factory kind only.
        /// </summary>
        private struct AmbientEntry
        {
            public IUnitOfWork Unit;
            public Type Origin;
            public UnitOfWorkScope Owner;
        }

        [ThreadStatic]
        private static List<AmbientEntry> _ambient;

        /// <summary>
        /// The unit of work of the innermost open scope of this thread, or null outside scopes.
        /// </summary>
        public static IUnitOfWork Current
        {
            get
            {
                var ambient = _ambient;
                return ambient == null || ambient.Count == 0 ? null : ambient[ambient.Count - 1].Unit;
            }
        }

        public abstract void Commit();

        public abstract void Dispose();

        /// <summary>
        /// Makes the unit current for a scope that is being opened.
        /// </summary>
        internal static void Enter(IUnitOfWork unit, Type origin, UnitOfWorkScope owner)
        {
            if (_ambient == null)
            {
                _ambient = new List<AmbientEntry>();
            }

            _ambient.Add(new AmbientEntry { Unit = unit, Origin = origin, Owner = owner });
        }

        /// <summary>
        /// Removes the latest entry of the unit, made by the scope being closed; the unit that was
        /// current before it is current again.
        /// </summary>
        internal static void Leave(IUnitOfWork unit)
        {
            var ambient = _ambient;
            if (ambient == null)
            {
                return;
            }

            for (int i = ambient.Count - 1; i >= 0; i--)
            {
                if (ReferenceEquals(ambient[i].Unit, unit))
                {
                    ambient.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// The scope owning the innermost unit on the thread made by a factory of the given kind,
        /// or null.
        /// </summary>
        internal static UnitOfWorkScope FindOwner(Type origin)
        {
            var ambient = _ambient;
            if (ambient == null)
            {
                return null;
            }

            for (int i = ambient.Count - 1; i >= 0; i--)
            {
                if (ambient[i].Origin == origin)
                {
                    return ambient[i].Owner;
                }
            }

            return null;
        }

        /// <summary>
        /// The innermost unit on the thread of the given type, or null; repositories take their
        /// store context from it.
        /// </summary>
        internal static TUnit Find<TUnit>() where TUnit : class, IUnitOfWork
        {
            var ambient = _ambient;
            if (ambient == null)
            {
                return null;
            }

            for (int i = ambient.Count - 1; i >= 0; i--)
            {
                var unit = ambient[i].Unit as TUnit;
                if (unit != null)
                {
                    return unit;
                }
            }

            return null;
        }
    }
}
