/*
 * Gets a member's name from a lambda such as () => Value, unwrapping the conversion node when the
 * body is not a direct member access.
 */
using System;
using System.Linq.Expressions;

namespace PribeDex.Eyeshot_src.Helpers
{
    public static class InfoExtractor
    {
        public static string GetName<TField>(this Expression<Func<TField>> field)
        {
            return (field.Body as MemberExpression ?? (MemberExpression)((UnaryExpression)field.Body).Operand).Member.Name;
        }
    }    
}
