/*
 * Data contract for a machine master. It holds the machine type, asset number, capacity and a
 * condition code, with purchase and sold dates as strings. It also holds operation IDs in one
 * string and a list of maintenance detail rows in PlandDetail. Both InputFor methods read only
 * CommonInfo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebMachineMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public IDName MachineType = new IDName();

        [DataMember]
        public string Machine_AssetNo = string.Empty;

        [DataMember]
        public double Capacity;

        /// <summary>
        /// MachineCondition is an int code, and its values are not defined in this class.
        /// </summary>
        [DataMember]
        public int MachineCondition;

        /// <summary>
        /// SoldDate and PurchaseDate are strings, and no ordering between them is checked.
        /// </summary>
        [DataMember]
        public string SoldDate = string.Empty;

        [DataMember]
        public string PurchaseDate = string.Empty;

        /// <summary>
        /// OperationIDs holds its IDs in one string, which this class neither splits nor checks.
        /// </summary>
        [DataMember]
        public string OperationIDs = string.Empty;

        /// <summary>
        /// PlandDetail keeps this spelling as its serialized name, so renaming it changes the data
        /// contract.
        /// </summary>
        [DataMember]
        public List<LANRERIAWebMachineMasterMaintenenanceDetail> PlandDetail = new List<LANRERIAWebMachineMasterMaintenenanceDetail>();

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
