/*
 * Describes a sub-ledger master as a ledger id with a list of detail rows, each carrying its own
 * common master fields, name, account number, three address lines and division ids. Each row
 * builds its numbering and authorization inputs from its own CommonInfo, so rows are numbered and
 * authorized one by one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebSubLedgerMasterInfo
    {
        [DataMember]
        public List<LANRERIAWebSubLedgerMasterDetailInfo> lstDetail = new List<LANRERIAWebSubLedgerMasterDetailInfo>();

        [DataMember]
        public string LedgerID = string.Empty;
        [DataContract]
        public class LANRERIAWebSubLedgerMasterDetailInfo
        {
            [DataMember]
            public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

            [DataMember]
            public string IDName = string.Empty;

            [DataMember]
            public string AccountNumber = string.Empty;

            [DataMember]
            public string Address1 = string.Empty;

            [DataMember]
            public string Address2 = string.Empty;

            [DataMember]
            public string Address3 = string.Empty;

            [DataMember]
            public string UnderDivisionIDs = string.Empty;

            /// <summary>
            /// Forwards to the row's own CommonInfo, which must be non-null. The data contract
            /// serializer does not run field initializers, so a payload without CommonInfo leaves
            /// it null.
            /// </summary>
            public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
            {
                return CommonInfo.InputFor_GetMasterNumber();
            }

            public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
            {
                return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
            }
        }
    }
}
