/*
 * Export shipping packing list: the shared transaction header, a serializable list of packed lines
 * and the plan type. Each line is an order item with its ordered and shipped quantity.
 * Authorization info is built from the header.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebExportShippingPackingList
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();

        [DataMember]
        public List<LANRERIAWebExportShippingPackingListDetail> Detail = new List<LANRERIAWebExportShippingPackingListDetail>();

        [DataMember]
        public LANRERIAPrePlanType Type;

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }
}
