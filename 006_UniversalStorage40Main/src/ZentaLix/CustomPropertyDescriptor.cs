/*
 * Describes one CustomPropertyBase to a PropertyGrid. Name, category and the read-only flag come
 * from it, and reading or writing the value goes straight to its Value, whatever component the
 * grid passes. Reset is never offered.
 */
using System;
using System.ComponentModel;

namespace ZentaLix
{
    /// <summary>
    /// Custom PropertyDescriptor of one CustomPropertyBase 
    /// (what the PropertyGrid shows and edits)
    /// </summary>
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        CustomPropertyBase m_Property;

        public CustomPropertyDescriptor(ref CustomPropertyBase myProperty, Attribute[] attrs)
            : base(myProperty.Name, attrs)
        {
            m_Property = myProperty;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(CustomClass);
            }
        }

        public override object GetValue(object component)
        {
            return m_Property.Value;
        }

        public override void SetValue(object component, object value)
        {
            m_Property.Value = value;
        }

        public override bool IsReadOnly
        {
            get
            {
                return m_Property.ReadOnly;
            }
        }

        public override string Category
        {
            get
            {
                return m_Property.Category;
            }
        }

        public override Type PropertyType
        {
            get
            {
                // The type follows the current value, for example Int32 for a boxed int; with no
                // value the grid edits it as a string.
                return m_Property.Value == null ? typeof(string) : m_Property.Value.GetType();
            }
        }

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Returning false keeps the grid from showing any value as changed from a default.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }
}
