using System;

namespace TalriTiaAppUtilities.Common
{
	/// <summary>
	/// Get names of class properties in type-safe way.
	/// </summary>
	public static class PropertyNameRetriever<T>
	{
		/// <summary>
		/// Get property name.
		/// </summary>
		/// <param name="expression">
		/// Property expression which will fail at compile-time if property 
		/// name is not found.
		/// </param>
		/// <returns>
		/// Property name.
		/// </returns>
		public static string GetPropertyName<PropertyT>(System.Linq.Expressions.Expression<Func<T, PropertyT>> expression)
		{
			// Works only for a direct member access like x => x.Prop; a converted or computed body
			// throws InvalidCastException.
			var memberExpression = (System.Linq.Expressions.MemberExpression)expression.Body;
			return memberExpression.Member.Name;
		}
	}
}
