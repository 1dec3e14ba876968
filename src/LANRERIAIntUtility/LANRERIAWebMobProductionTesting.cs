using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebMobProductionTesting
    {






        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }

        /// <summary>
        /// Narration for a document saved without one: the document setup's default narration,
        /// with the voucher-number placeholder filled from this document's number.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            if (string.IsNullOrWhiteSpace(DefaultNarration)) return string.Empty;
            return DefaultNarration.Replace("LANRERIA_QUERY_SERVER_VOUCHER_NUMBER", CommonInfo.VNo.CombineVoucherNumber);
        }
    }
}
