/*
 * A vehicle master record. It holds the shared master header in CommonInfo, plus chassis, model,
 * capacity, purchase and sale details, document expiry dates, and links to an operator,
 * transporter, category and delivery priority. Both methods pass only CommonInfo on to numbering
 * and authorization, so those steps never see the vehicle fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public class LANRERIAWebVehicleMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        /// <summary>
        /// VehicleType, FuelType, VehicleCondition and OwnerType are plain ints, not enums. Any
        /// value deserializes, and an unset one reads as 0.
        /// </summary>
        [DataMember]
        public int VehicleType;

        [DataMember]
        public string ChassisNo = string.Empty;

        [DataMember]
        public double Capacity;

        [DataMember]
        public string ModelNo = string.Empty;

        /// <summary>
        /// PurchaseDate, SoldDate, FitnessUpto and InsuranceUpto are strings, empty when unset.
        /// This class never parses them.
        /// </summary>
        [DataMember]
        public string PurchaseDate = string.Empty;

        [DataMember]
        public double PurchaseAmount;

        [DataMember]
        public int FuelType;

        [DataMember]
        public int VehicleCondition;

        [DataMember]
        public string SoldDate = string.Empty;

        [DataMember]
        public IDName Operator = new IDName();

        [DataMember]
        public IDName Transporter = new IDName();

        [DataMember]
        public string FitnessUpto = string.Empty;

        [DataMember]
        public string InsuranceUpto = string.Empty;

        [DataMember]
        public int OwnerType;

        [DataMember]
        public IDName VehicleCategory = new IDName();

        [DataMember]
        public IDName DeliveryPriority = new IDName();

        /// <summary>
        /// Delegates entirely to the header, so the number depends only on CommonInfo.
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
