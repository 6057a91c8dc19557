/*
 * Reads or writes a property named by a lambda: getters compile and run the lambda, setters find
 * the property in a member-access body and assign it by reflection.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace Common.Expressions
{
    public static class ExpressionHelpers
    {
        #region Getting the properties

        public static T GetPropertyValue<T>(this Expression<Func<T>> lambda)
        {
            // The expression is compiled anew on every call.
            return lambda.Compile().Invoke();
        }


        public static T GetPropertyValue<TIn, T>(this Expression<Func<TIn, T>> lambda, TIn input)
        {
            return lambda.Compile().Invoke(input);
        }

        #endregion


        #region Setting the properties

        public static void SetPropertyValue<T>(this Expression<Func<T>> lambda, T value)
        {
            var member = lambda.Body as MemberExpression;
            var propertyInfo = (PropertyInfo)member.Member;
            // For () => obj.Name this compiles and runs the part left of the dot to get obj, the
            // object whose property is assigned.
            var target = Expression.Lambda(member.Expression).Compile().DynamicInvoke();

            propertyInfo.SetValue(target, value);
        }


        public static void SetPropertyValue<TIn, T>(this Expression<Func<TIn, T>> lambda, T value, TIn input)
        {
            var member = lambda.Body as MemberExpression;
            var propertyInfo = (PropertyInfo)member.Member;

            // The property is set directly on input; the lambda only identifies which property to
            // assign.
            propertyInfo.SetValue(input, value);
        }

        #endregion
    }
}
