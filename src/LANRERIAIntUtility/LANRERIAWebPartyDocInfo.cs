/*
 * Bundles party settings carried on a document: bank, print format, payment terms as free text and
 * as a five-part split, ten free-form UDF strings, addresses, guarantor, LC, contact, place of
 * supply, credit days and end-user details. The nested types are data contracts too, so the whole
 * tree serializes with the outer object. Every reference member starts non-null through its
 * initializer when built in memory. That does not hold after DataContractSerializer
 * deserialization, which skips field initializers, so a member missing from the payload comes back
 * null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    [DataContract]
    public partial class LANRERIAWebPartyDocInfo
    {
        [DataMember]
        public IDName PartyBank = new IDName();

        [DataMember]
        public IDName PrintFormat = new IDName();

        [DataMember]
        public string PayTerms = string.Empty;

        [DataMember]
        public UDFInfo PartyUDF = new UDFInfo();

        [DataMember]
        public string Address = string.Empty;

        [DataMember]
        public string PaymentMode = string.Empty;

        [DataMember]
        public string DeliveryAddress = string.Empty;

        [DataMember]
        public PayTermsInfo MultiPartPayTerms = new PayTermsInfo();

        [DataMember]
        public IDName Guarantor = new IDName();

        [DataMember]
        public IDName SubGuarantor = new IDName();

        [DataMember]
        public IDName LC = new IDName();

        /// <summary>
        /// LCDate is a string rather than a DateTime, so it keeps whatever format the sender used
        /// and is never parsed here.
        /// </summary>
        [DataMember]
        public string LCDate = string.Empty;

        [DataMember]
        public IDName ContactPerson = new IDName();

        [DataMember]
        public IDName PlaceOfSupply = new IDName();

        /// <summary>
        /// CreditDaysBasedOn is an enum and starts at its zero value, and CreditDays starts at
        /// zero, until a sender sets them.
        /// </summary>
        [DataMember]
        public LANRERIACreditDaysBasedOn CreditDaysBasedOn;

        [DataMember]
        public int CreditDays;

        [DataMember]
        public EndUserDetail PartyEndUserDetail = new EndUserDetail();

        /// <summary>
        /// Holds ten positional free-form strings, UDF1 to UDF10, each defaulting to empty; the
        /// class gives them no meaning of its own.
        /// </summary>
        [DataContract]
        public class UDFInfo
        {
            [DataMember]
            public string UDF1 = string.Empty;

            [DataMember]
            public string UDF2 = string.Empty;

            [DataMember]
            public string UDF3 = string.Empty;

            [DataMember]
            public string UDF4 = string.Empty;

            [DataMember]
            public string UDF5 = string.Empty;

            [DataMember]
            public string UDF6 = string.Empty;

            [DataMember]
            public string UDF7 = string.Empty;

            [DataMember]
            public string UDF8 = string.Empty;

            [DataMember]
            public string UDF9 = string.Empty;

            [DataMember]
            public string UDF10 = string.Empty;
        }

        /// <summary>
        /// Splits multi-part payment terms into five named PayTerm slots, each with its own credit
        /// days, retention due days and percentage. The percentages are stored as given, with no
        /// check across the slots.
        /// </summary>
        [DataContract]
        public class PayTermsInfo
        {
            [DataMember]
            public PayTerm Advance = new PayTerm();

            [DataMember]
            public PayTerm Progressive = new PayTerm();

            [DataMember]
            public PayTerm RetentionPAC = new PayTerm();

            [DataMember]
            public PayTerm RetentionOthers = new PayTerm();

            [DataMember]
            public PayTerm RetentionFAC = new PayTerm();
        }

        [DataContract]
        public partial class EndUserDetail
        {
            [DataMember]
            public string Phone = string.Empty;

            [DataMember]
            public string Email = string.Empty;
            [DataMember]
            public string Name = string.Empty;

            [DataMember]
            public string Address1 = string.Empty;

            [DataMember]
            public string Address2 = string.Empty;

            [DataMember]
            public string Address3 = string.Empty;

            [DataMember]
            public string City = string.Empty;

            /// <summary>
            /// State is an IDName reference, while the other address parts are plain strings.
            /// </summary>
            [DataMember]
            public IDName State = new IDName();

            [DataMember]
            public string PIN = string.Empty;

            [DataMember]
            public string GSTNo = string.Empty;
        }

        [DataContract]
        public partial class PayTerm
        {
            /// <summary>
            /// Holds one slot of the split terms; CreditDays and RetDueDays default to zero and
            /// PayPercentage to 0.0 when not supplied.
            /// </summary>
            [DataMember]
            public int CreditDays;

            [DataMember]
            public int RetDueDays;

            [DataMember]
            public double PayPercentage;
        }
    }
}
