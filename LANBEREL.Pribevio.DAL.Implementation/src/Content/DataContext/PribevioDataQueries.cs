/*
 * Builds, once in the static constructor, a compiled LINQ to SQL query returning the first
 * Connection whose Identifier equals a given string, so callers reuse one translated query.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace LANBEREL.Pribevio.DAL.Implementation.Content.DataContext
{
    internal static class PribevioDataQueries
    {
        /// <summary>
        /// The query ends in Queryable.First, so an identifier that matches no row throws rather
        /// than returning null.
        /// </summary>
        internal static Func<PribevioDataContext, string, Connection> ConnectionByID;

        static PribevioDataQueries() {
            var con = Expression.Parameter(typeof(PribevioDataContext), "c");
            var id = Expression.Parameter(typeof(string), "x");
            // Finds by reflection the generic Queryable.First overload taking a source and a
            // predicate expression, then closes it over Connection; Single throws if zero or
            // several overloads match.
            var _first = (from m in typeof(Queryable).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly) where m.Name == "First" && m.IsGenericMethodDefinition && m.IsStatic == true && m.GetGenericArguments().Length == 1 && m.GetParameters().Length == 2 && m.ReturnType == m.GetGenericArguments()[0] && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(IQueryable<>).MakeGenericType(m.GetGenericArguments()[0]), typeof(Expression<>).MakeGenericType(typeof(Func<,>).MakeGenericType(m.GetGenericArguments()[0], typeof(bool))) }) select m).Single().MakeGenericMethod(typeof(Connection));
            var connection = Expression.Parameter(typeof(Connection), "con");
            // The predicate is quoted so First receives an expression tree; Connections is read
            // through its non-public getter, so renaming it makes the type initializer fail.
            ConnectionByID = CompiledQuery.Compile<PribevioDataContext, string, Connection>(Expression.Lambda<Func<PribevioDataContext, string, Connection>>(Expression.Call(null, _first, new Expression[] { Expression.Property(con, typeof(PribevioDataContext).GetProperty("Connections", BindingFlags.NonPublic | BindingFlags.Instance).GetGetMethod(true)), Expression.Quote(Expression.Lambda<Func<Connection, bool>>(Expression.Equal(Expression.Property(connection, typeof(Connection).GetProperty("Identifier").GetGetMethod()), id), connection)) }), con, id));
        }
    }
}
