using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// The ledgers a payroll component posts to: salary and wages GL/SL, per mapped master.
    /// </summary>
    [DataContract]
    public class LANRERIAWebHRPayrollGLSetupInfo
    {
        [DataMember] public LANRERIAPayExtraComponent Component;
        [DataMember] public string ComponentName = string.Empty;
        [DataMember] public IDName MapMaster = new IDName();
        [DataMember] public IDName SalaryGL = new IDName();
        [DataMember] public IDName SalarySL = new IDName();
        [DataMember] public IDName WagesGL = new IDName();
        [DataMember] public IDName WagesSL = new IDName();
    }
}
