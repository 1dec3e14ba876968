/*
 * Members take implicit values counting up from None = 0 in declaration order, so inserting one
 * mid-list renumbers every later member, which matters wherever those numbers are stored.
 */
using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>Custom functions a report layout can call through GetReportCustomFunctionValue.</summary>
    public enum ReportCustomFunctionType
    {
        None,
        GetAuthSign,
        GetAuthorizerSignature,
        GetDivisionLogo,
        GetIDMarkString,
        GetItemImage,
        GetMultiValue,
        GetTagImage,
        GetUserDetail,
        GetUserName,
        GetUserSignature,
        PackageDetailTagImage
    }
}
