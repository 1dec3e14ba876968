/*
 * Holds one retailer master record as a data contract. It covers type, ledger and territory links,
 * PAN and TDS details, salesman and bank details, party and sub-party, category links, the
 * divisions it falls under, the shared master header in CommonInfo and a nested address. Both
 * builders hand CommonInfo on, one asking it for the master-number input and one wrapping it for
 * authorization, so CommonInfo must be non-null when they run.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebRetailerMasterInfo
    {
        /// <summary>
        /// A plain int code that nothing here checks.
        /// </summary>
        [DataMember]
        public int RetailerType;

        [DataMember]
        public IDName Ledger = new IDName();

        [DataMember]
        public IDName Territory = new IDName();

        [DataMember]
        public string PAN = string.Empty;

        [DataMember]
        public bool TDSApplicable;

        [DataMember]
        public string ContactPerson = string.Empty;

        [DataMember]
        public IDName Salesman = new IDName();

        [DataMember]
        public IDName Bank = new IDName();

        [DataMember]
        public string BankBranch = string.Empty;

        [DataMember]
        public string BankA_CNo = string.Empty;

        [DataMember]
        public string BankSwiftCode = string.Empty;

        [DataMember]
        public string BankRTGSCode = string.Empty;

        [DataMember]
        public string Remark = string.Empty;

        [DataMember]
        public IDName TDSSection = new IDName();

        [DataMember]
        public IDName SubParty = new IDName();

        [DataMember]
        public IDName Party = new IDName();

        [DataMember]
        public IDName Category = new IDName();

        /// <summary>
        /// category_ids and UnderDivisionIDs are plain strings, while Category is a single IDName.
        /// </summary>
        [DataMember]
        public string category_ids = string.Empty;

        [DataMember]
        public string UnderDivisionIDs = string.Empty;

        /// <summary>
        /// Delegates wholly to the header, so no retailer-specific field affects the numbering
        /// input.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
        /// <summary>
        /// Although this is declared after the builders that use it, all field initializers run
        /// before any constructor body. With no Order set, DataContractSerializer writes members
        /// alphabetically, so declaration order matters to neither.
        /// </summary>
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public AddressInfo Address = new AddressInfo();

        /// <summary>
        /// Nested contract for the retailer's address: City, State and Country are IDName links,
        /// and the address lines, PIN and contact fields are free text.
        /// </summary>
        [DataContract]
        public class AddressInfo
        {
            [DataMember]
            public string Address1 = string.Empty;

            [DataMember]
            public string Address2 = string.Empty;

            [DataMember]
            public string Address3 = string.Empty;

            [DataMember]
            public IDName City = new IDName();

            [DataMember]
            public IDName State = new IDName();

            [DataMember]
            public IDName Country = new IDName();

            [DataMember]
            public string PIN = string.Empty;

            [DataMember]
            public string Phone = string.Empty;

            [DataMember]
            public string Fax = string.Empty;

            [DataMember]
            public string Email = string.Empty;

            /// <summary>
            /// Latitude and Longitude are strings, so nothing here checks that they are numbers or
            /// within range.
            /// </summary>
            [DataMember]
            public string Latitude = string.Empty;

            [DataMember]
            public string Longitude = string.Empty;
            [DataMember]
            public string Cell = string.Empty;
        }
    }
}
