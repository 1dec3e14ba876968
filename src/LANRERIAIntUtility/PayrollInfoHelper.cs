using System;
using System.Collections;
using System.Reflection;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Shared clean-up for the payroll info classes that the client posts: a field the JSON left
    /// out arrives as null, and the save code reads strings and lists without null checks.
    /// </summary>
    public static class PayrollInfoHelper
    {
        /// <summary>
        /// Sets each null string field to empty and each null list field to a new empty list,
        /// then does the same inside the items of each list.
        /// </summary>
        public static void CleanData(object info)
        {
            if (info == null)
            {
                return;
            }

            foreach (FieldInfo field in info.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(string))
                {
                    if (field.GetValue(info) == null)
                    {
                        field.SetValue(info, string.Empty);
                    }
                }
                else if (typeof(IList).IsAssignableFrom(field.FieldType) && field.FieldType.IsGenericType)
                {
                    IList list = field.GetValue(info) as IList;
                    if (list == null)
                    {
                        field.SetValue(info, Activator.CreateInstance(field.FieldType));
                        continue;
                    }

                    foreach (object item in list)
                    {
                        if (item != null && !(item is string) && !item.GetType().IsValueType)
                        {
                            CleanData(item);
                        }
                    }
                }
            }
        }
    }
}
