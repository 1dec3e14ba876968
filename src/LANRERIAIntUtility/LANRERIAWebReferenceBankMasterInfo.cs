/*
 * Carries a reference bank master record as a data contract, pairing the shared master header in
 * CommonInfo with free-text bank details such as SWIFT, account, IFSC/RTGS and MICR codes and an
 * intermediary bank. Every field starts non-null, and SetDefaultValuesAndCleanData restores that
 * state when incoming data or a caller has left nulls.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>A reference (correspondent) bank master: the bank details printed on export documents.</summary>
    [DataContract]
    public class LANRERIAWebReferenceBankMasterInfo
    {
        [DataMember]
        public LANRERIAWebMasterCommonInfo CommonInfo = new LANRERIAWebMasterCommonInfo();

        [DataMember]
        public string Branch = string.Empty;

        [DataMember]
        public string Swift = string.Empty;

        [DataMember]
        public string Beneficiary = string.Empty;

        [DataMember]
        public string AccountNo = string.Empty;

        [DataMember]
        public string PhoneNo = string.Empty;

        [DataMember]
        public string IFSC_RTGS = string.Empty;

        [DataMember]
        public string MICRCode = string.Empty;

        [DataMember]
        public string IntermediaryBank = string.Empty;

        [DataMember]
        public string InterSwiftCode = string.Empty;

        [DataMember]
        public string BankHoldingACNo = string.Empty;

        [DataMember]
        public string Address = string.Empty;

        /// <summary>
        /// A DataContractSerializer does not run field initializers, so members missing from
        /// incoming data arrive as null; this puts an empty string or a new header in their place
        /// and leaves every non-null value, blank strings included, as it is. Running it twice
        /// changes nothing more.
        /// </summary>
        public void SetDefaultValuesAndCleanData()
        {
            // The header is the one member that is an object rather than a string, so it gets a
            // fresh instance instead of an empty string.
            CommonInfo = CommonInfo ?? new LANRERIAWebMasterCommonInfo();
            Branch = Branch ?? string.Empty;
            Swift = Swift ?? string.Empty;
            Beneficiary = Beneficiary ?? string.Empty;
            AccountNo = AccountNo ?? string.Empty;
            PhoneNo = PhoneNo ?? string.Empty;
            IFSC_RTGS = IFSC_RTGS ?? string.Empty;
            MICRCode = MICRCode ?? string.Empty;
            IntermediaryBank = IntermediaryBank ?? string.Empty;
            InterSwiftCode = InterSwiftCode ?? string.Empty;
            BankHoldingACNo = BankHoldingACNo ?? string.Empty;
            Address = Address ?? string.Empty;
        }
    }
}
