/*
 * Fixed snapshot of one property: its type, name, value and its attributes of the TAttribute type.
 * Every value is set in the constructor, and the attributes enumerable is stored as passed.
 */
using System;
using System.Collections.Generic;

namespace DalbeNex.Mobile.App.Shared.Interfaces 
{
    public class PropertyInfoSlim <TAttribute> where TAttribute : Attribute
    {
        public Type Type  { get; private set; }
        public string Name  { get; private set; }
        public object Value { get; private set; }
        public IEnumerable<TAttribute> Attributes  { get; private set; }

        public PropertyInfoSlim(Type type, string name, object value, IEnumerable<TAttribute> attributes) 
        {
            Type = type;
            Name = name;
            Value = value;
            Attributes = attributes;
        }
    }
}
