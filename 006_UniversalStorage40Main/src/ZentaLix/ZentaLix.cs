/*
 * Presents a changeable list of named values to TypeDescriptor consumers, such as a property grid,
 * as if they were properties of one object. CustomClass keeps CustomPropertyBase items in its
 * CollectionBase list and implements ICustomTypeDescriptor. Every member except the
 * attribute-taking GetProperties goes to TypeDescriptor's default handling of this object. That
 * overload instead builds one CustomPropertyDescriptor per item, in list order. Each item has a
 * category, a name and read-only and visibility flags that are fixed at construction, plus a value
 * that can be changed.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using UniversalDataV4.Values;
using System.Drawing.Design;

namespace ZentaLix
{
    /// <summary>
    /// Classe representing a collection of 
    /// CustomPropertyBase objects
    /// </summary>
    public class CustomClass : CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// There is no check for duplicate names, so two items with the same name each get a
        /// descriptor.
        /// </summary>
        public void Add(CustomPropertyBase Value)
        {
            List.Add(Value);
        }

        /// <summary>
        /// Removes only the first item whose name matches exactly (case-sensitive). An unknown name
        /// does nothing. Returning right after the removal keeps the loop from enumerating the list
        /// after it has been modified.
        /// </summary>
        public void Remove(string Name)
        {
            foreach (CustomPropertyBase oItem in List)
            {
                if (oItem.Name == Name)
                {
                    List.Remove(oItem);
                    return;
                }
            }
        }

        /// <summary>
        /// CollectionBase throws ArgumentOutOfRangeException for an index outside 0..Count-1.
        /// </summary>
        public CustomPropertyBase this[int index]
        {
            get
            {
                return (CustomPropertyBase)List[index];
            }
            set
            {
                List[index] = value;
            }
        }

        public string GetClassName()
        {
            // Passing true tells TypeDescriptor to ignore this object's own ICustomTypeDescriptor.
            // Without it, each call would come back into these methods and recurse endlessly.
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        /// <summary>
        /// The array is sized to Count, so an empty collection yields an empty
        /// PropertyDescriptorCollection. The attributes are handed unchanged to every descriptor
        /// instead of being used to filter items here.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptor[] props =
                new PropertyDescriptor[this.Count];

            for (int i = 0; i < this.Count; i++)
            {
                // The item is copied into a local first because a ref argument cannot refer to an
                // indexer result.
                CustomPropertyBase prop = this[i];
                props[i] = new CustomPropertyDescriptor(ref prop, attributes);
            }

            return new PropertyDescriptorCollection(props);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // Through the true flag this returns the reflected properties of CustomClass itself,
            // not descriptors for the stored items.
            return TypeDescriptor.GetProperties(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // This collection is reported as the owner of every property descriptor.
            return this;
        }
    }


    /// <summary>
    /// Class representing a single property of 
    /// CustomClass
    /// </summary>
    public class CustomPropertyBase
    {
        // category of the property
        protected string sCategory = string.Empty;

        // name of the property
        protected string sName = string.Empty;

        // whether readonly or not
        protected bool bReadOnly = false;

        // whether visibility or not
        protected bool bVisible = true;


        // value of the property
        protected object objValue = null;


        /// <summary>
        /// Neither constructor sets this field, so it stays null unless a caller assigns it.
        /// </summary>
        public UniversalDataV4.Values.DataValueExtBase dataValueExtBase = null;


        /// <summary>
        /// Leaves an item with an empty category and name, writable and visible, and with a null
        /// value.
        /// </summary>
        public CustomPropertyBase()
        {
        }

        /// <summary>
        /// Arguments are stored as given, with no null checks on the category or name.
        /// </summary>
        public CustomPropertyBase(
                  string sCategory,
                  string sName,
                  object value,
                  bool bReadOnly,
                  bool bVisible)
        {
            this.sCategory = sCategory;
            this.sName = sName;
            this.objValue = value;
            this.bReadOnly = bReadOnly;
            this.bVisible = bVisible;
        }

        /// <summary>
        /// Category, ReadOnly, Name and Visible have getters only, so they cannot change after
        /// construction.
        /// </summary>
        public string Category
        {
            get
            {
                return sCategory;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return bReadOnly;
            }
        }

        public string Name
        {
            get
            {
                return sName;
            }
        }

        public bool Visible
        {
            get
            {
                return bVisible;
            }
        }

        /// <summary>
        /// Value is the only member that can change after construction, and any object is accepted.
        /// </summary>
        public object Value
        {
            get
            {
                return objValue;
            }
            set
            {
                objValue = value;
            }
        }
    }

    /// <summary>
    /// Adds nothing to the base class; it only forwards all five constructor arguments.
    /// </summary>
    public class CustomProperty : CustomPropertyBase
    {
        public CustomProperty(
                    string sCategory,
                    string sName,
                    object value,
                    bool bReadOnly,
                    bool bVisible)
                    : base(sCategory,
                           sName,
                           value,
                           bReadOnly,
                           bVisible) { }

    }
}
