/*
 * Records a point-of-sale alteration as a data contract. It holds the common header with counter,
 * party and salesman, the from and alter warehouses, merchandiser and master, delivery and trial
 * dates, and the item, sub-item, serial number and attributes. AlterationType and BasedOn are
 * enums from FCAIntUtility, and the amounts Charges, Advance and ChargedInBill sit beside the
 * tender rows.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPOSAlterationInfo
    {
        [DataMember]
        public LANRERIAWebTransactionCommonInfo CommonInfo = new LANRERIAWebTransactionCommonInfo();
        [DataMember]
        public IDName Counter = new IDName();
        [DataMember]
        public IDName Party = new IDName();
        [DataMember]
        public IDName FromWarehouse = new IDName();
        [DataMember]
        public IDName AlterWarehouse = new IDName();
        [DataMember]
        public IDName Merchandiser = new IDName();
        [DataMember]
        public IDName Master = new IDName();
        [DataMember]
        public string DeliveryDate = string.Empty;
        [DataMember]
        public string TrialDate = string.Empty;
        [DataMember]
        public string DeliveryDescription = string.Empty;
        [DataMember]
        public IDName Salesman = new IDName();
        [DataMember]
        public FCAPOSAlterationType AlterationType;
        [DataMember]
        public FCAPOSAlterationBasedOn BasedOn;
        [DataMember]
        public string AlterationDetailID = string.Empty;
        [DataMember]
        public IDName Item = new IDName();
        [DataMember]
        public string SerialNo = string.Empty;
        [DataMember]
        public double Charges;
        [DataMember]
        public double Advance;
        [DataMember]
        public double ChargedInBill;
        [DataMember]
        public List<LANRERIAWebTenderDetail> TenderDetail = new List<LANRERIAWebTenderDetail>();
        /// <summary>
        /// Typed as a list of object, so its rows have no fixed shape here. The data-contract
        /// serializer must know their runtime types to handle them.
        /// </summary>
        [DataMember]
        public List<object> MeasurementDetail = new List<object>();
        [DataMember]
        public IDName SubItem = new IDName();
        [DataMember]
        public LANRERIAWebAttributes SDAttribute = new LANRERIAWebAttributes();
    }
}
