/*
 * Keeps an employee's payroll figures as named components in one dictionary. It hands out the same
 * PayRollComponent object for a name every time and creates it on the first request. Both lookup
 * routes end in GetComponent(string): the gcPayProcess overload uses the value's ToString() text
 * as the key, and each named property passes a fixed string. Because a read creates the entry, the
 * code that fills values and the code that reads them share one instance per name, and no setup
 * call has to come first.
 */
using System;
using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One salary component of a payroll calculation: its formula and the value worked out.
    /// </summary>
    public class PayRollComponent
    {
        /// <summary>
        /// Nothing here evaluates Calculation or derives Value from it. Callers set both.
        /// </summary>
        public string Calculation = string.Empty;
        public double Value = 0;
    }

    /// <summary>
    /// The components of one employee's payroll calculation, reached by name or by the
    /// gcPayProcess kind (a misc component is AdditionMisc n / DeductionMisc n). A component is
    /// created empty on first use, so reading one never set gives 0. Components holds them by
    /// name, which is also the form a client sends them in.
    /// </summary>
    public class PayRollComponents
    {
        /// <summary>
        /// Keys use the default case-sensitive string comparer, so "ESI" and "esi" are separate
        /// components. The field is public and can be replaced or set to null, and GetComponent
        /// rebuilds it when it finds null.
        /// </summary>
        public Dictionary<string, PayRollComponent> Components = new Dictionary<string, PayRollComponent>();

        public PayRollComponent GetComponent(gcPayProcess Process)
        {
            // The key is the text Process prints, so a gcPayProcess value and that same string
            // reach the same component.
            return GetComponent(Process.ToString());
        }

        public PayRollComponent GetComponent(string Name)
        {
            if (Components == null)
            {
                Components = new Dictionary<string, PayRollComponent>();
            }

            PayRollComponent component;
            // A null Name makes TryGetValue throw ArgumentNullException. On a miss, the new
            // component is stored before it is returned, so later writes by the caller land in the
            // dictionary. For example, Component.GrossSalary.Value = 25000 stores the value, a
            // later read of Component.GrossSalary.Value gives 25000, and
            // GetComponent("GrossSalary") returns that same object.
            if (!Components.TryGetValue(Name, out component))
            {
                component = new PayRollComponent();
                Components[Name] = component;
            }
            return component;
        }

        /// <summary>
        /// Each property is a fixed-name shortcut. Reading one adds its key to Components, so
        /// Components.Count grows with reads. Reading a property whose key is new while enumerating
        /// Components makes the enumerator throw InvalidOperationException.
        /// </summary>
        public PayRollComponent Arrear { get { return GetComponent("Arrear"); } }
        public PayRollComponent CTC { get { return GetComponent("CTC"); } }
        public PayRollComponent ESI { get { return GetComponent("ESI"); } }
        public PayRollComponent ESIOn { get { return GetComponent("ESIOn"); } }
        public PayRollComponent EmployerESI { get { return GetComponent("EmployerESI"); } }
        public PayRollComponent EmployerNPS { get { return GetComponent("EmployerNPS"); } }
        public PayRollComponent EmployerPFAC22 { get { return GetComponent("EmployerPFAC22"); } }
        public PayRollComponent EmployerPFAc1 { get { return GetComponent("EmployerPFAc1"); } }
        public PayRollComponent EmployerPFAc10 { get { return GetComponent("EmployerPFAc10"); } }
        public PayRollComponent EmployerPFAc2 { get { return GetComponent("EmployerPFAc2"); } }
        public PayRollComponent EmployerPFAc21 { get { return GetComponent("EmployerPFAc21"); } }
        public PayRollComponent EmployerPFTotal { get { return GetComponent("EmployerPFTotal"); } }
        /// <summary>
        /// The key is spelled exactly like the property, so a component sent under any other
        /// spelling lands in a different entry.
        /// </summary>
        public PayRollComponent FinanaceDeduction { get { return GetComponent("FinanaceDeduction"); } }
        public PayRollComponent GrossSalary { get { return GetComponent("GrossSalary"); } }
        public PayRollComponent Incentive { get { return GetComponent("Incentive"); } }
        public PayRollComponent LWF { get { return GetComponent("LWF"); } }
        public PayRollComponent LWFEmployer { get { return GetComponent("LWFEmployer"); } }
        public PayRollComponent LeaveBenefit1 { get { return GetComponent("LeaveBenefit1"); } }
        public PayRollComponent LeaveBenefit2 { get { return GetComponent("LeaveBenefit2"); } }
        public PayRollComponent LeaveCL { get { return GetComponent("LeaveCL"); } }
        public PayRollComponent LeaveEL { get { return GetComponent("LeaveEL"); } }
        public PayRollComponent LeaveIndemnity { get { return GetComponent("LeaveIndemnity"); } }
        public PayRollComponent LeaveSL { get { return GetComponent("LeaveSL"); } }
        public PayRollComponent Loan { get { return GetComponent("Loan"); } }
        public PayRollComponent NPS { get { return GetComponent("NPS"); } }
        public PayRollComponent NPSOn { get { return GetComponent("NPSOn"); } }
        // The net payable is the component the payroll process knows as NetAmount.
        public PayRollComponent NetPayable { get { return GetComponent(gcPayProcess.NetAmount); } }
        /// <summary>
        /// NetSalary is looked up by the fixed string "NetSalary", while NetPayable goes through
        /// the text of gcPayProcess.NetAmount.
        /// </summary>
        public PayRollComponent NetSalary { get { return GetComponent("NetSalary"); } }
        public PayRollComponent OverTime { get { return GetComponent("OverTime"); } }
        public PayRollComponent PF { get { return GetComponent("PF"); } }
        public PayRollComponent PFEmployeeOn { get { return GetComponent("PFEmployeeOn"); } }
        public PayRollComponent PFEmployerOn { get { return GetComponent("PFEmployerOn"); } }
        public PayRollComponent ProfessionalTax { get { return GetComponent("ProfessionalTax"); } }
        public PayRollComponent TDS { get { return GetComponent("TDS"); } }
        public PayRollComponent TotalDeduction { get { return GetComponent("TotalDeduction"); } }
        public PayRollComponent TotalEarnings { get { return GetComponent("TotalEarnings"); } }
    }
}
