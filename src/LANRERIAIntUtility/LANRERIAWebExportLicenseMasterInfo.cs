/*
 * Export license master record: the shared master header, not a transaction header, plus the
 * license date as text, file number, amount, port number and sale status, all serialized. Both the
 * numbering input and the authorization input come from CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebExportLicenseMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string LicDate = string.Empty;

        [DataMember]
        public string FileNo = string.Empty;

        [DataMember]
        public double Amount;

        [DataMember]
        public string PortNo = string.Empty;

        [DataMember]
        public FCAExportLicenseSalesStatus SaleStatus;

        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            // Delegates to the master header, so the numbering input depends only on CommonInfo.
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        public void SetDefaultValuesAndCleanData()
        {
            // Call this before reading the record, since an incoming instance can hold nulls where
            // the initializers would have set values. CommonInfo is replaced first because both
            // helper methods read it.
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            LicDate = LicDate ?? string.Empty;
            FileNo = FileNo ?? string.Empty;
            PortNo = PortNo ?? string.Empty;
        }
    }
}
