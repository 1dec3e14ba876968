/*
 * Adds to many document and master classes the small helpers that pass work to their CommonInfo:
 * default narration, numbering input, voucher exception input and authorization input. Most
 * helpers are one-line forwards, so their result depends wholly on CommonInfo, and a null
 * CommonInfo throws NullReferenceException. A few exception inputs add fields of the document
 * itself. Some classes also gain fields such as DocumentUDF.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    public partial class LANRERIAWebMarketPlacePaymentInfo
    {
        /// <summary>
        /// The narration comes entirely from CommonInfo.GetDefaultNarration, with the numbering
        /// config and the fallback text passed through unchanged.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }

        /// <summary>
        /// LANRERIAWebTDSChallanInfo and LANRERIAWebTimesheetInfo fill the numbering input field by
        /// field, but this class lets CommonInfo build it.
        /// </summary>
        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            return CommonInfo.InputFor_GetVoucherNumber();
        }
    }

    public partial class LANRERIAWebMaterialAdjustmentInfo
    {
        /// <summary>
        /// DocumentUDF starts as an empty object on a new adjustment.
        /// </summary>
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();

        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }

        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            return CommonInfo.InputFor_GetVoucherNumber();
        }

        /// <summary>
        /// Starts from the common exception input, then adds the party, sub-party and currency ids.
        /// Party, SubParty and Currency must each be non-null, or reading id throws
        /// NullReferenceException.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = CommonInfo.InputFor_GetVoucherException();
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.CurrencyID = Currency.id;
            return input;
        }
    }

    public partial class LANRERIAWebMaterialReceiptIssueInfo
    {
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();

        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }
    }

    public partial class LANRERIAWebMaterialRequisitionInfo
    {
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();

        /// <summary>
        /// DocumentExtin and PartyInfo start as new objects, so a new requisition carries empty
        /// extra data and party data rather than nulls.
        /// </summary>
        [DataMember]
        public LANRERIAWebDocumentExtraInfo DocumentExtin = new LANRERIAWebDocumentExtraInfo();
        [DataMember]
        public LANRERIAPartyInfo PartyInfo = new LANRERIAPartyInfo();

        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }
    }

    public partial class LANRERIAWebMobProductionAssembling
    {
        /// <summary>
        /// Production assembling gets all three helpers, narration, numbering and exception input,
        /// each taken from CommonInfo.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }

        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            return CommonInfo.InputFor_GetVoucherNumber();
        }

        /// <summary>
        /// Returns the common exception input unchanged. Unlike LANRERIAWebMaterialAdjustmentInfo,
        /// it adds no party or currency.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = CommonInfo.InputFor_GetVoucherException();
            return input;
        }
    }

    public partial class LANRERIAWebMobProductionBOXQCTestingInfo
    {
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }

        /// <summary>
        /// As in the other production classes, the exception input is CommonInfo's alone.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = CommonInfo.InputFor_GetVoucherException();
            return input;
        }
    }

    public partial class LANRERIAWebMobProductionBoxWeighmentInfo
    {
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }

        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = CommonInfo.InputFor_GetVoucherException();
            return input;
        }
    }

    public partial class LANRERIAWebMobProductionFinishingAndPackaging
    {
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }

        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = CommonInfo.InputFor_GetVoucherException();
            return input;
        }
    }

    public partial class LANRERIAWebOpeningAssetInfo
    {
        /// <summary>
        /// Opening assets, like the POS order, proforma invoice and journal documents below, gain
        /// only the narration helper.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }
    }

    public partial class LANRERIAWebOrderInfo
    {
        /// <summary>
        /// DocumentUDF starts non-null on a new order, as in the material classes.
        /// </summary>
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();

        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }

        public LANRERIAInputFor_GetVoucherNumber InputFor_GetVoucherNumber()
        {
            return CommonInfo.InputFor_GetVoucherNumber();
        }

        /// <summary>
        /// Besides the party, sub-party and currency ids, the order also hands over its Detail, so
        /// the exception input carries the order lines too. Each of these members must be non-null.
        /// </summary>
        public LANRERIAInputFor_GetVoucherException InputFor_GetVoucherException()
        {
            LANRERIAInputFor_GetVoucherException input = CommonInfo.InputFor_GetVoucherException();
            input.PartyID = Party.id;
            input.SubPartyID = SubParty.id;
            input.CurrencyID = Currency.id;
            input.Detail = Detail;
            return input;
        }
    }

    public partial class LANRERIAWebPOSOrderInfo
    {
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }
    }

    public partial class LANRERIAWebProformaInvoiceInfo
    {
        [DataMember]
        public LANRERIAWebDocumentUDF DocumentUDF = new LANRERIAWebDocumentUDF();

        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }
    }

    public partial class LANRERIAWebPromotionMasterInfo
    {
        /// <summary>
        /// Master classes such as this one gain only the numbering input, taken from CommonInfo.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
    }

    public partial class LANRERIAWebSPJournalVoucherInfo
    {
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }
    }

    public partial class LANRERIAWebSalesTeamMasterInfo
    {
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
    }

    public partial class LANRERIAWebStateMasterInfo
    {
        /// <summary>
        /// Completes LANRERIAWebStateMasterInfo: both inputs come from its CommonInfo field, which
        /// starts non-null.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }

        /// <summary>
        /// Authorization is built by passing the whole CommonInfo to the
        /// LANRERIAWebVoucherAuthorizationInfo constructor, the same way the sub-ledger, TDS
        /// section and territory masters do it.
        /// </summary>
        public LANRERIAWebVoucherAuthorizationInfo InputFor_VoucherAuthorizationInfo()
        {
            return new LANRERIAWebVoucherAuthorizationInfo(CommonInfo);
        }
    }

    public partial class LANRERIAWebTenderTypeMasterInfo
    {
        /// <summary>
        /// Completes LANRERIAWebTenderTypeMasterInfo with the numbering input only; no
        /// authorization helper is added for it.
        /// </summary>
        public LANRERIAInputFor_GetMasterNumber InputFor_GetMasterNumber()
        {
            return CommonInfo.InputFor_GetMasterNumber();
        }
    }

    public partial class LANRERIAWebTransporterBillInfo
    {
        /// <summary>
        /// Transporter bills take their narration from CommonInfo, like the other documents.
        /// </summary>
        public string GetDefaultNarration(LANRERIAWebNumberingConfig NumberingConfig, string DefaultNarration)
        {
            return CommonInfo.GetDefaultNarration(NumberingConfig, DefaultNarration);
        }
    }
}
