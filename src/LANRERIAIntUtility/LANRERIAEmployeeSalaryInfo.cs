/*
 * Holds one employee's salary figures as public fields and lets calculation code read or write
 * them by component instead of by field name. GetValue and SetValue turn a gcPayProcess into a
 * field name through ComponentField, falling back to the process's own text, and touch only double
 * fields; SetMiscValue builds the name from "MiscValue" plus a serial number. Perquisite amounts
 * live in a dictionary keyed by index instead of in fields. Unknown components read as 0 and
 * writes to them are dropped, so a name that matches nothing raises no error.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LANRERIAIntUtility;

namespace LANRERIAIntUtility
{
    public class LANRERIAEmployeeSalaryInfo
    {
        public double Arrear;
        public double CTCValue;
        /// <summary>
        /// The Cal strings, like every string field here, are out of reach of GetValue and
        /// SetValue, which accept only double fields.
        /// </summary>
        public string ESICal = string.Empty;
        public double ESIOn;
        public double ESIValue;
        public string EffectiveFrom = string.Empty;
        public double EmployerESI;
        public double EmployerNPS;
        public double EmployerPF;
        public double EmployerPFAC22;
        public double EmployerPFAc1;
        public double EmployerPFAc10;
        public double EmployerPFAc2;
        public double EmployerPFAc21;
        public double FinanaceDeduction;
        public double Gross;
        public double GrossSalaryValue;
        public double Incentive;
        public double LWFAmount;
        public double LWFEmployerAmount;
        public double LeaveBenefit1;
        public double LeaveBenefit2;
        public double LeaveCL;
        public double LeaveEL;
        public double LeaveIndemnity;
        public double LeaveSL;
        public double LoanDeduction;
        /// <summary>
        /// SetMiscValue never writes these text fields; it targets only MiscValue1 to MiscValue20.
        /// </summary>
        public string Misc1 = string.Empty;
        public string Misc10 = string.Empty;
        public string Misc11 = string.Empty;
        public string Misc12 = string.Empty;
        public string Misc13 = string.Empty;
        public string Misc14 = string.Empty;
        public string Misc15 = string.Empty;
        public string Misc16 = string.Empty;
        public string Misc17 = string.Empty;
        public string Misc18 = string.Empty;
        public string Misc19 = string.Empty;
        public string Misc2 = string.Empty;
        public string Misc20 = string.Empty;
        public string Misc3 = string.Empty;
        public string Misc4 = string.Empty;
        public string Misc5 = string.Empty;
        public string Misc6 = string.Empty;
        public string Misc7 = string.Empty;
        public string Misc8 = string.Empty;
        public string Misc9 = string.Empty;
        public double MiscValue1;
        public double MiscValue10;
        public double MiscValue11;
        public double MiscValue12;
        public double MiscValue13;
        public double MiscValue14;
        public double MiscValue15;
        public double MiscValue16;
        public double MiscValue17;
        public double MiscValue18;
        public double MiscValue19;
        public double MiscValue2;
        public double MiscValue20;
        public double MiscValue3;
        public double MiscValue4;
        public double MiscValue5;
        public double MiscValue6;
        public double MiscValue7;
        public double MiscValue8;
        public double MiscValue9;
        public string NPSCal = string.Empty;
        public double NPSOn;
        public double NPSValue;
        public double NetPayable;
        public double NetSalary;
        public double OTAmount;
        public string OTCal = string.Empty;
        public string PFCal = string.Empty;
        public double PFEmployeeOn;
        public double PFEmployerOn;
        public double PFValue;
        public string ProfTaxCal = string.Empty;
        public double ProfTaxValue;
        public double TDSDeduction;
        public double TotalDeduction;
        public double TotalEarning;
        /// <summary>
        /// Misc components are numbered 1..20: slot n is MiscValue n.
        /// </summary>
        public void SetMiscValue(int SerialNo, double Value)
        {
            // The name must match a public field exactly: SerialNo 7 gives MiscValue7, while 0, 21
            // or a negative number names no field.
            FieldInfo field = GetType().GetField("MiscValue" + SerialNo);
            // A missing field is skipped without error, so an out-of-range serial number changes
            // nothing.
            if (field != null)
            {
                field.SetValue(this, Value);
            }
        }
        /// <summary>
        /// Perquisite amounts are held by index (1..n), as the perquisite limits are numbered.
        /// </summary>
        public Dictionary<int, double> PerquisiteValues = new Dictionary<int, double>();

        public double GetPerquisiteValue(int Index)
        {
            double value;
            // An index with no entry reads as 0, and the dictionary is left unchanged.
            return PerquisiteValues.TryGetValue(Index, out value) ? value : 0;
        }
        /// <summary>
        /// The salary field that holds a calculated component, found by the component's name.
        /// </summary>
        private static readonly Dictionary<string, string> ComponentField = new Dictionary<string, string>
        {
            { "ESI", "ESIValue" }, { "PF", "PFValue" }, { "NPS", "NPSValue" }, { "ProfessionalTax", "ProfTaxValue" },
            { "LWF", "LWFAmount" }, { "LWFEmployer", "LWFEmployerAmount" }, { "OverTime", "OTAmount" }, { "Loan", "LoanDeduction" },
            { "TDS", "TDSDeduction" }, { "TotalEarnings", "TotalEarning" }, { "GrossSalary", "GrossSalaryValue" }, { "CTC", "CTCValue" },
            { "EmployerPFTotal", "EmployerPF" }, { "NetAmount", "NetPayable" }
        };

        private FieldInfo GetComponentField(gcPayProcess Process)
        {
            // The ComponentField entry wins, otherwise the text of Process is tried as a field
            // name: PF resolves to PFValue, while Gross has no entry and resolves to the Gross
            // field itself.
            string name = Process.ToString();
            string fieldName;
            if (!ComponentField.TryGetValue(name, out fieldName))
            {
                fieldName = name;
            }
            FieldInfo field = GetType().GetField(fieldName);
            // Only double fields qualify, so the cast in GetValue and the write in SetValue cannot
            // fail on type; a name that hits a string field such as PFCal gives null.
            return field != null && field.FieldType == typeof(double) ? field : null;
        }

        public double GetValue(gcPayProcess Process)
        {
            FieldInfo field = GetComponentField(Process);
            // An unresolved component reads as 0, the same as an unset amount, so the two cannot
            // be told apart.
            return field == null ? 0 : (double)field.GetValue(this);
        }

        public void SetValue(gcPayProcess Process, double Value)
        {
            FieldInfo field = GetComponentField(Process);
            // Unresolved components are dropped without error.
            if (field != null)
            {
                field.SetValue(this, Value);
            }
        }
    }
}
