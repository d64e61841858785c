using System;
using System.Linq.Expressions;

namespace ValdeZa.SpeechExec.Core.Extensions
{
    public static class ObjectExtension
    {
        /// <summary>
        /// Checks whether the given object is null or DbNull
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsNullORDbNull(this object o)
        {
            return (o == null) || (o == DBNull.Value);
        }

        /// <summary>
        /// Checks whether the given object is not null and not a DBNull 
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsNotNullAndNotDbNull(this object o)
        {
            return !IsNullORDbNull(o);
        }

        /// <summary>
        /// Gets property name of any object
        /// </summary>
        /// <typeparam name="T">Type of any object</typeparam>
        /// <typeparam name="TProperty">Type of the property returned</typeparam>
        /// <param name="anyObject">Any object</param>
        /// <param name="expression">Expression specifying the property name</param>
        /// <returns>Property of the object</returns>
        public static string GetPropertyName<T, TProperty>(this T anyObject, Expression<Func<T, TProperty>> expression)
        {
            Trace.LogEnter("ObjectExtension", "GetPropertyName>");
            return GetPropertyName(expression);
        }

        /// <summary>
        /// Gets property name of any object
        /// </summary>
        /// <typeparam name="T">Type of any object</typeparam>
        /// <typeparam name="TProperty">Type of the property returned</typeparam>        
        /// <param name="expression">Expression specifying the property name</param>
        /// <returns>Property of the object</returns>
        public static string GetPropertyName<T, TProperty>(Expression<Func<T, TProperty>> expression)
        {
            Trace.LogEnter("ObjectExtension", "GetPropertyName>");

            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            var lambda = expression as LambdaExpression;

            // Value-type members are wrapped in a Convert node, so the UnaryExpression is
            // unwrapped first; for example, n => n.Count with an object result.
            var memberExpression = lambda.Body is UnaryExpression
                                       ? (lambda.Body as UnaryExpression).Operand as MemberExpression
                                       : lambda.Body as MemberExpression;

            if (memberExpression == null)
            {
                throw new ArgumentException("Please provide a lambda expression like 'n => n.PropertyName'");
            }

            var member = memberExpression.Member;

            if (String.IsNullOrEmpty(member.Name))
            {
                throw new ArgumentException("'expression' did not provide a property name.");
            }

            return member.Name;
        }

        /// <summary>
        /// Gets method name of any object
        /// </summary>
        /// <typeparam name="T">Type of any object</typeparam>
        /// <typeparam name="TProperty">Type of the method</typeparam>
        /// <param name="anyObject">Any object</param>
        /// <param name="expression">Expression specifying the method name</param>
        /// <returns>Method of the object</returns>
        public static string GetMethodName<T, TProperty>(this T anyObject, Expression<Func<T, TProperty>> expression)
        {
            Trace.LogEnter("ObjectExtension", "GetMethodName>");
            return GetMethodName(expression);
        }


        /// <summary>
        /// Gets method name of any object along with parameter
        /// </summary>
        /// <typeparam name="T">Type of any object</typeparam>
        /// <typeparam name="TProperty">Type of the property returned</typeparam>        
        /// <param name="expression">Expression specifying the method name</param>
        /// <returns>Method of the object</returns>
        public static string GetMethodName<T, TProperty>(Expression<Func<T, TProperty>> expression)
        {
            Trace.LogEnter("ObjectExtension", "GetPropertyName>");

            if (expression == null)
            {
                throw new ArgumentNullException("expression");
            }

            var lambda = expression as LambdaExpression;

            // A method call such as n => n.Foo() returns "Foo"; otherwise the body is handled as a
            // property or field access.
            if (lambda.Body is MethodCallExpression)
            {
                return ((MethodCallExpression)(lambda.Body)).Method.Name;
            }

            var memberExpression = lambda.Body is UnaryExpression
                                       ? (lambda.Body as UnaryExpression).Operand as MemberExpression
                                       : lambda.Body as MemberExpression;

            if (memberExpression == null)
            {
                throw new ArgumentException("Please provide a lambda expression like 'n => n.PropertyName'");
            }

            var member = memberExpression.Member;

            if (String.IsNullOrEmpty(member.Name))
            {
                throw new ArgumentException("'expression' did not provide a property name.");
            }

            return member.Name;
        }
    }
}
