/*
 * Holds the income-tax figures a payroll setup works from, as a flat data contract of doubles that
 * serializes between service and client. Every field starts at 0, so a setup sent without values
 * carries zero limits, rates and deductions. The class computes nothing; it only carries the
 * values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANPayrollITSetup
    {
        /// <summary>
        /// The exempt band and the first two slabs each have a male amount, a female amount and one
        /// rate. Slab3 has only a rate, with no limit of its own.
        /// </summary>
        [DataMember]
        public double ExemptedMale;
        [DataMember]
        public double ExemptedFemale;
        [DataMember]
        public double ExemptedTaxRate;
        [DataMember]
        public double Slab1Male;
        [DataMember]
        public double Slab1Female;
        [DataMember]
        public double Slab1TaxRate;
        [DataMember]
        public double Slab2Male;
        [DataMember]
        public double Slab2Female;
        [DataMember]
        public double Slab2TaxRate;
        [DataMember]
        public double Slab3TaxRate;
        /// <summary>
        /// Field names that start with an underscore and a section number need the underscore
        /// because a C# identifier cannot begin with a digit.
        /// </summary>
        [DataMember]
        public double _80C_DeductionAllow;
        [DataMember]
        public double ConveyanceExemption;
        [DataMember]
        public double Section24Deduction;
        [DataMember]
        public double _80CCD_DeductionAllow;
        [DataMember]
        public double _87A_UptoIncome;
        [DataMember]
        public double _87A_TaxRebate;
        [DataMember]
        public double StandardDeduction;
        [DataMember]
        public double EducationCess;
        [DataMember]
        public double SurchargeLimit;
        [DataMember]
        public double SurchargePer;
        [DataMember]
        public double _80TTA;
        [DataMember]
        public double _80CCG;
        [DataMember]
        public double _80E;
        [DataMember]
        public double _80U_Disabled;
        [DataMember]
        public double _80U_SeverelyDisabled;
        [DataMember]
        public double _80DDB_SpDisBelow60;
        [DataMember]
        public double _80DDB_SpDisSenior;
        [DataMember]
        public double _80DDB_SpDisVerySenior;
        [DataMember]
        public double _80DD_DepDisabled;
        [DataMember]
        public double _80DD_DepSeverelyDisabled;
        /// <summary>
        /// The 80D fields come in threes (premium, checkup and combined) for self, senior self,
        /// parents and senior parents, which makes twelve values in all.
        /// </summary>
        [DataMember]
        public double _80D_SelfPremium_Limit;
        [DataMember]
        public double _80D_SelfCheckup_Limit;
        [DataMember]
        public double _80D_SelfCombined;
        [DataMember]
        public double _80D_SelfSeniorPremium;
        [DataMember]
        public double _80D_SelfSeniorCheckup;
        [DataMember]
        public double _80D_SelfSeniorCombined;
        [DataMember]
        public double _80D_ParentPremium;
        [DataMember]
        public double _80D_ParentCheckup;
        [DataMember]
        public double _80D_ParentCombined;
        [DataMember]
        public double _80D_ParentSeniorPremium;
        [DataMember]
        public double _80D_ParentSeniorCheckup;
        [DataMember]
        public double _80D_ParentSeniorCombined;
    }
}
