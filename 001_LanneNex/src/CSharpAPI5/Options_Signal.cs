using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;

namespace CSharpAPI5
{
    public partial class Options
    {
        // Raises this object's PropertyChanged for the named property.
        void signal(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    static class PropertyNameExtensions
    {
        // The property a getter or setter belongs to: "set_TIMEZONE" gives "TIMEZONE".
        public static string GetPropertyName(this MethodBase method)
        {
            string name = method.Name;
            return name.StartsWith("set_") || name.StartsWith("get_") ? name.Substring(4) : name;
        }

        // The property an expression reads: o.GetPropertyName(p => StakePlanType) gives "StakePlanType".
        public static string GetPropertyName<T, TProperty>(this T o, Expression<Func<T, TProperty>> property)
        {
            Expression body = property.Body is UnaryExpression ? ((UnaryExpression)property.Body).Operand : property.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
