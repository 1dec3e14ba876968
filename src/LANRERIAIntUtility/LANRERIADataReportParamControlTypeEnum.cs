using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>Kind of control a data report parameter is entered with.</summary>
    public enum LANRERIADataReportParamControlTypeEnum
    {
        None,
        Date,
        MultiSelect,
        Radio,
        SingleSelect,
        Text,
        Value
    }
}
