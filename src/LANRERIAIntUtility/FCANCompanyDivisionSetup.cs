using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using FCAIntUtility;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class FCANCompanyDivisionSetup
    {
        [DataMember]
        public LANRERIAGeneral General = new LANRERIAGeneral();
        [DataMember]
        public FinanceSetup Finance = new FinanceSetup();
        [DataMember]
        public InventorySetup Inventory = new InventorySetup();
        [DataMember]
        public TaxationInfo Taxation = new TaxationInfo();
        [DataMember]
        public LANRERIAProduction Production = new LANRERIAProduction();
        [DataMember]
        public LANRERIAGarment Garment = new LANRERIAGarment();
        [DataMember]
        public LANRERIAPOS POS = new LANRERIAPOS();
        [DataMember]
        public LANRERIAMobileProduction MobileProduction = new LANRERIAMobileProduction();
        [DataMember]
        public LANRERIAIntegration Integration = new LANRERIAIntegration();
        [DataMember]
        public LANRERIARealEstate RealEstate = new LANRERIARealEstate();
        [DataMember]
        public LANRERIASerialPort SerialPort = new LANRERIASerialPort();
        [DataMember]
        public LANRERIADocuments Documents = new LANRERIADocuments();
        [DataMember]
        public LANRERIAServerMail ServerMail = new LANRERIAServerMail();
        [DataMember]
        public List<LANRERIAPeriodString> ListLockPeriod = new List<LANRERIAPeriodString>();

        /// <summary>The finance section under the name the setup's callers give it (the members are LANRERIAFinance's).</summary>
        [DataContract]
        public partial class FinanceSetup : LANRERIAFinance
        {
        }

        /// <summary>The inventory section under the name the setup's callers give it (the members are LANRERIAInventory's).</summary>
        [DataContract]
        public partial class InventorySetup : LANRERIAInventory
        {
        }

        /// <summary>The taxation section under the name the setup's callers give it (the members are LANRERIATaxation's).</summary>
        [DataContract]
        public partial class TaxationInfo : LANRERIATaxation
        {
        }
    }
}
