using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One column of a document grid: name, caption (with its band), width, alignment, kind, number
    /// format and whether it is editable or frozen.
    /// </summary>
    [DataContract]
    public class LANRERIAWebDataGridViewConfigurationInfo
    {
        [DataMember] public string ID = string.Empty;
        [DataMember] public string Name = string.Empty;
        [DataMember] public string BandName = string.Empty;
        [DataMember] public string Caption = string.Empty;
        [DataMember] public int Width;
        [DataMember] public bool IsPercentage;
        [DataMember] public LANRERIAColumnAlignment Alignment;
        [DataMember] public bool Editable;
        [DataMember] public LANRERIAWebGridColumnType ColumnType;
        [DataMember] public LANRERIAWebGridSubColumnType SubColumnType;
        [DataMember] public bool IsFreezed;
        [DataMember] public int DecimalDigit;
        [DataMember] public int Sequence;

        /// <summary>
        /// Text is trimmed and never null; a column without a caption is captioned by its name.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            Name = (Name ?? string.Empty).Trim();
            BandName = (BandName ?? string.Empty).Trim();
            Caption = (Caption ?? string.Empty).Trim();
            if (Caption.Length == 0)
            {
                Caption = Name;
            }
            if (Width < 0)
            {
                Width = 0;
            }
        }
    }
}
