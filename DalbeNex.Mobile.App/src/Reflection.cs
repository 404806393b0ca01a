/*
 * Answers attribute queries through reflection and caches the results per attribute type and
 * inspected type, so each type is scanned at most once per attribute type. GetAttribute returns
 * the first matching attribute on a type, inherited ones included, or null.
 * GetAttributedPropertyValues finds the public properties that carry an attribute and returns each
 * one's type, name, current value and attributes. Only the property metadata is cached; values are
 * read from the item on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DalbeNex.Mobile.App.Shared.Interfaces;

namespace DalbeNex.Mobile.App
{
    public class Reflection : I_Reflection
    {
        private class PropertyInfoWrapper
        {
            public PropertyInfoWrapper(PropertyInfo propertyInfo, IEnumerable<object> attributes)
            {
                PropertyInfo = propertyInfo;
                Attributes = attributes;
            }

            internal PropertyInfo PropertyInfo { get; private set; }

            internal IEnumerable<object> Attributes { get; private set; }
        }

        /// <summary>
        /// The outer key is the attribute type and the inner key the inspected type. A null entry
        /// records that the type has no such attribute, so misses are cached too.
        /// </summary>
        private Dictionary<Type, Dictionary<Type, object>> attributeDict = new Dictionary<Type, Dictionary<Type, object>>();
        private Dictionary<Type, Dictionary<Type, PropertyInfoWrapper[]>> propertyInfoDict =
            new Dictionary<Type, Dictionary<Type, PropertyInfoWrapper[]>>();

        public TAttribute GetAttribute<TAttribute>(Type fromType) where TAttribute : Attribute
        {
            Type attrType = typeof(TAttribute);
            Dictionary<Type, object> typeInfo;
            if (!attributeDict.TryGetValue(attrType, out typeInfo))
            {
                typeInfo = new Dictionary<Type, object>();
                attributeDict.Add(attrType, typeInfo);
            }
            
            object attribute;
            if(!typeInfo.TryGetValue(fromType, out attribute))
            {
                attribute = fromType.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault();
                typeInfo.Add(fromType, attribute);
            }
            
            return attribute as TAttribute;
        }

        public PropertyInfoSlim<TAttribute>[] GetAttributedPropertyValues<TAttribute>(object item) where TAttribute : Attribute
        {
            Type attrType = typeof(TAttribute);
            Dictionary<Type, PropertyInfoWrapper[]> attrInfo;
            if (!propertyInfoDict.TryGetValue(attrType, out attrInfo))
            {
            	attrInfo = new Dictionary<Type, PropertyInfoWrapper[]>();
            	propertyInfoDict.Add(attrType, attrInfo);
            }
            
            PropertyInfoWrapper[] propInfo;
            Type itemType = item.GetType();
            if(!attrInfo.TryGetValue(itemType, out propInfo))
            {
                // Keeps the public properties with at least one matching attribute, inherited
                // attributes included. A type with none yields an empty array, which is cached and
                // returned like any other result.
                propInfo = itemType.GetProperties().Where(
                    p => p.GetCustomAttributes(attrType, true).Length > 0).Select(
                        p => new PropertyInfoWrapper(p, p.GetCustomAttributes(attrType, true))).ToArray();
                attrInfo.Add(itemType, propInfo);
            }

            // Values are read from this item each time, so one cached array serves every instance
            // of the same type.
            return propInfo.Select(p =>
                       new PropertyInfoSlim<TAttribute>(p.PropertyInfo.PropertyType, p.PropertyInfo.Name,
                           p.PropertyInfo.GetValue(item), p.Attributes.Cast<TAttribute>())).ToArray();
        }
    }
}
