/*
 * Lets a property grid list an object's properties in the order given by PropertyOrderAttribute
 * rather than in default order. The converter gathers each property's name and order number, sorts
 * those pairs, and returns the descriptor collection sorted by the resulting name sequence.
 */
using System;
using System.Linq;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace LanneNex
{
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        private int _order;
        public PropertyOrderAttribute(int order)
        {
            this._order = order;
        }
        public int Order
        {
            get
            {
                return _order;
            }
        }
    }

    public class PropertySorter : ExpandableObjectConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        /// <summary>
        /// Properties without the attribute get order 0. Where they land among ordered ones depends
        /// on how PropertyOrderPair compares, since ArrayList.Sort uses that type's IComparable
        /// implementation.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
        {
            var pdc = TypeDescriptor.GetProperties(value, attributes);
            ArrayList orderedProperties = new ArrayList();
            foreach (PropertyDescriptor pd in pdc)
            {
                var attribute = pd.Attributes[typeof(PropertyOrderAttribute)];
                if (attribute != null)
                {
                    var poa = (PropertyOrderAttribute)attribute;
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, poa.Order));
                }
                else
                {
                    orderedProperties.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }
            orderedProperties.Sort();
            ArrayList propertyNames = new ArrayList();
            foreach (PropertyOrderPair pop in orderedProperties)
            {
                propertyNames.Add(pop.Name);
            }
            // Sort by name array returns a new collection with the named descriptors in that
            // order.
            return pdc.Sort((string[])propertyNames.ToArray(typeof(string)));
        }
    }
}
