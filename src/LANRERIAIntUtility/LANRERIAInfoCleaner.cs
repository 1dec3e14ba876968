using System;
using System.Collections;
using System.Reflection;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What SetDefaultValuesAndCleanData does for the info classes: text fields trimmed and never
    /// null, reference members (IDName, lists, sub-sections) never null, the same for each list row.
    /// </summary>
    internal static class LANRERIAInfoCleaner
    {
        internal static void Clean(object info)
        {
            Clean(info, 0);
        }

        private static void Clean(object info, int depth)
        {
            if (info == null || depth > 8) return;
            foreach (FieldInfo field in info.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                object value = field.GetValue(info);
                if (type == typeof(string))
                {
                    field.SetValue(info, value == null ? string.Empty : ((string)value).Trim());
                }
                else if (!type.IsValueType && !type.IsArray && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null
                    && (type.Namespace == typeof(LANRERIAInfoCleaner).Namespace || type.Namespace == "FCAIntUtility" || typeof(IList).IsAssignableFrom(type)))
                {
                    if (value == null)
                    {
                        value = Activator.CreateInstance(type);
                        field.SetValue(info, value);
                    }
                    if (value is IList)
                    {
                        foreach (object row in (IList)value)
                            Clean(row, depth + 1);
                    }
                    else
                    {
                        Clean(value, depth + 1);
                    }
                }
            }
        }

        /// <summary>Copies the public fields that source and target share by name and type.</summary>
        internal static void CopyMatching(object source, object target)
        {
            if (source == null || target == null) return;
            Type targetType = target.GetType();
            foreach (FieldInfo field in source.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                FieldInfo targetField = targetType.GetField(field.Name, BindingFlags.Public | BindingFlags.Instance);
                if (targetField != null && targetField.FieldType.IsAssignableFrom(field.FieldType))
                    targetField.SetValue(target, field.GetValue(source));
            }
        }
    }

    public partial class LANRERIAWebVoucherAuthorizationInfo
    {
        public LANRERIAWebVoucherAuthorizationInfo()
        {
        }

        /// <summary>
        /// The authorization input of a document or master: its common fields (division, branch,
        /// party ...), its ID as DocID and its type as DocType, awaiting the first approval level.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo(object CommonInfo) : this()
        {
            currentLevel = 1;
            if (CommonInfo == null) return;
            LANRERIAInfoCleaner.CopyMatching(CommonInfo, this);
            Type type = CommonInfo.GetType();
            FieldInfo id = type.GetField("ID");
            if (id != null) DocID = LANRERIAConvert.ToString(id.GetValue(CommonInfo));
            FieldInfo vType = type.GetField("VType") ?? type.GetField("MasterType");
            if (vType != null && vType.FieldType == typeof(LANRERIAMenuMaster)) DocType = (LANRERIAMenuMaster)vType.GetValue(CommonInfo);
            FieldInfo vDate = type.GetField("VDate");
            if (vDate != null) VDate = LANRERIAConvert.ToString(vDate.GetValue(CommonInfo));
        }
    }

    public partial class LANRERIAWebDocumentNumberingSetupInfo
    {
        public LANRERIAWebDocumentNumberingSetupInfo()
        {
        }

        /// <summary>A numbering setup with every member set (lists and references made, text empty).</summary>
        public LANRERIAWebDocumentNumberingSetupInfo(bool SetDefaultValues) : this()
        {
            if (SetDefaultValues) LANRERIAInfoCleaner.Clean(this);
        }
    }

    public partial class LANRERIAWebMasterNumberingSetupInfo
    {
        public LANRERIAWebMasterNumberingSetupInfo()
        {
        }

        /// <summary>A numbering setup with every member set (lists and references made, text empty).</summary>
        public LANRERIAWebMasterNumberingSetupInfo(bool SetDefaultValues) : this()
        {
            if (SetDefaultValues) LANRERIAInfoCleaner.Clean(this);
        }
    }
    public partial class LANRERIADocumentProperty
    {
        public LANRERIADocumentProperty()
        {
        }

        public LANRERIADocumentProperty(LANRERIAMenuMaster MasterType) : this()
        {
            VType = MasterType;
        }
    }

    public partial class LANRERIAWebVoucherNumberInfo
    {
        public void CopyFrom(LANRERIAWebVoucherNumberInfo source)
        {
            LANRERIAInfoCleaner.CopyMatching(source ?? new LANRERIAWebVoucherNumberInfo(), this);
        }

        /// <summary>
        /// Fills the number from a document row: VNo is the combined number; the parts are read
        /// where the row has them (Prefix/VPrefix, Num/VNum, Suffix/VSuffix).
        /// </summary>
        public void Display(System.Data.DataRow row)
        {
            if (row == null) return;
            System.Data.DataColumnCollection cols = row.Table.Columns;
            if (cols.Contains("VNo")) CombineVoucherNumber = LANRERIAConvert.ToString(row["VNo"]);
            else if (cols.Contains("Code")) CombineVoucherNumber = LANRERIAConvert.ToString(row["Code"]);
            if (cols.Contains("Prefix")) Prefix = LANRERIAConvert.ToString(row["Prefix"]);
            else if (cols.Contains("VPrefix")) Prefix = LANRERIAConvert.ToString(row["VPrefix"]);
            if (cols.Contains("Num")) Num = LANRERIAConvert.ToInt32(row["Num"]);
            else if (cols.Contains("VNum")) Num = LANRERIAConvert.ToInt32(row["VNum"]);
            if (cols.Contains("Suffix")) Suffix = LANRERIAConvert.ToString(row["Suffix"]);
            else if (cols.Contains("VSuffix")) Suffix = LANRERIAConvert.ToString(row["VSuffix"]);
            if (string.IsNullOrWhiteSpace(DirectAlphaNumericNumber)) DirectAlphaNumericNumber = CombineVoucherNumber;
        }
    }
}
