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
        public LANRERIAFinance Finance = new LANRERIAFinance();
        [DataMember]
        public LANRERIAInventory Inventory = new LANRERIAInventory();
        [DataMember]
        public LANRERIATaxation Taxation = new LANRERIATaxation();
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
    }
}
