/*
 * Reflection contract: reads one attribute from a type, or the property values of an object marked
 * with a given attribute.
 */
using System;

namespace DalbeNex.Mobile.App.Shared.Interfaces
{
	public interface I_Reflection
	{
		TAttribute GetAttribute<TAttribute>(Type fromType) where TAttribute : Attribute;

		PropertyInfoSlim<TAttribute>[] GetAttributedPropertyValues<TAttribute>(object item) where TAttribute : Attribute;
	}
}
