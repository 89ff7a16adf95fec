/*
 * Orders two objects by one named property, read by reflection from each object's runtime type,
 * with nulls first and the result negated for descending order. The descriptor and direction must
 * be set before Compare runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace PropertyComparison
{
    internal class PropertyComparer<T> : IComparer<T>
    {
        private PropertyDescriptor propertyDescriptor;

        private ListSortDirection sortDirection;

        public PropertyDescriptor GetPropertyDescriptor()
        {
            return this.propertyDescriptor;
        }

        public void SetPropertyDescriptor(PropertyDescriptor a)
        {
            this.propertyDescriptor = a;
        }

        public ListSortDirection GetSortDirection()
        {
            return this.sortDirection;
        }

        public void SetSortDirection(ListSortDirection a)
        {
            this.sortDirection = a;
        }

        public int Compare(T x, T y)
        {
            // Only the descriptor's name is used; the property is looked up on each object's own
            // type.
            object value = x.GetType().GetProperty(this.GetPropertyDescriptor().Name).GetValue(x, null);
            object value2 = y.GetType().GetProperty(this.GetPropertyDescriptor().Name).GetValue(y, null);
            int num;
            if (value == null && value2 == null)
            {
                num = 0;
            }
            else if (value == null)
            {
                // A null first value sorts before any non-null value when ascending.
                num = -1;
            }
            else if (value2 == null)
            {
                num = 1;
            }
            else if (value is IComparable)
            {
                num = ((IComparable)value).CompareTo(value2);
            }
            else if (value.Equals(value2))
            {
                num = 0;
            }
            else
            {
                // Values that are neither comparable nor equal fall back to comparing their string
                // forms.
                num = value.ToString().CompareTo(value2.ToString());
            }
            if (this.GetSortDirection() == ListSortDirection.Ascending)
            {
                return num;
            }
            // Comparing 3 with 5 gives a negative result ascending and a positive one descending.
            return num * -1;
        }
    }
}
