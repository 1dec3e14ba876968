using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A purchase order sent by the Garmero app: Garmero's own reference and the order as the ERP saves it.
    /// </summary>
    [DataContract]
    public class LANRERIAWebGarmeroPurchaseOrderInfo
    {
        [DataMember]
        public string GarmeroRefNo = string.Empty;
        [DataMember]
        public LANRERIAWebOrderInfo Order = new LANRERIAWebOrderInfo();
    }

    /// <summary>
    /// Goods received against a purchase order in Garmero, saved in the ERP as a purchase invoice (GRN).
    /// </summary>
    [DataContract]
    public class LANRERIAWebGarmeroPurchaseGRNInfo
    {
        [DataMember]
        public string GarmeroRefNo = string.Empty;
        [DataMember]
        public LANRERIAWebInvoiceInfo Invoice = new LANRERIAWebInvoiceInfo();
    }

    /// <summary>
    /// Goods moved from one Garmero unit to another, saved in the ERP as a transfer document.
    /// </summary>
    [DataContract]
    public class LANRERIAWebGarmeroToGarmeroInfo
    {
        [DataMember]
        public string GarmeroRefNo = string.Empty;
        [DataMember]
        public LANRERIAWebInvoiceInfo Invoice = new LANRERIAWebInvoiceInfo();
    }

    /// <summary>
    /// Finished goods dispatched by Garmero to the ERP's warehouse.
    /// </summary>
    [DataContract]
    public class LANRERIAWebGarmeroDispatchToERPInfo
    {
        [DataMember]
        public string GarmeroRefNo = string.Empty;
        [DataMember]
        public LANRERIAWebInvoiceInfo Invoice = new LANRERIAWebInvoiceInfo();
    }

    /// <summary>
    /// Goods returned from the ERP to Garmero.
    /// </summary>
    [DataContract]
    public class LANRERIAWebReturnToGarmeroInfo
    {
        [DataMember]
        public string GarmeroRefNo = string.Empty;
        [DataMember]
        public LANRERIAWebInvoiceInfo Invoice = new LANRERIAWebInvoiceInfo();
    }
}
