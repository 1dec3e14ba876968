/*
 * Turns incoming Ab-typed records into local LANRERIA web objects. GetLANRERIAInvoice and
 * GetLANRERIAOrder map an AbIInvoice header, its item lines, multi-details and attachments, and
 * GetLANRERIAMarketPlacePayment maps a payment with its settlement lines. Each builder fills a new
 * target object field by field: it copies source values, reduces nested references to id strings
 * through GetAlignID, and blanks or zeroes many target fields the source does not carry. Only the
 * invoice builder reads the billing setup, through GetMiscSetupIndex, to route the source's three
 * misc charges into the ten local misc slots, and only it links lines to earlier documents found
 * by reference number. Both document builders query the item master for each line to get fallback
 * unit and tax code, quote text through EscapeSqlText, and return null when a query reports an
 * error. GetLANRERIAEnum converts source enum values to local ones by member name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using LANRERIAIntUtility;
using LANRERIAIntUtility.LANRERIAAlignbookIntegration;

namespace SyreZa
{
    /// <summary>
    /// Has no fields of its own. Each method works only on its arguments and on the setup and
    /// database calls it makes, so the public builders can be called in any order, once per
    /// document.
    /// </summary>
    internal static class AlignBookToLANRERIA
    {
        /// <summary>
        /// Pairs a misc charge amount with its rate. This lets the source's three misc charges sit
        /// in a list and be handed out by position to whichever local misc slots the billing setup
        /// selects. Instances exist only inside the invoice builder, which reads them by index 0 to
        /// 2.
        /// </summary>
        private class ValueRate
        {
            internal double Value;
            internal double Rate;
            public ValueRate(double _Value, double _Rate)
            {
                Value = _Value;
                Rate = _Rate;
            }
        }

        /// <summary>
        /// Takes a source enum type and a raw integer of that type. It casts the integer back to
        /// the source enum and returns the numeric code, read through GetHashCode, of the local
        /// member with the same name. Four source types are handled. Any other type, or a value
        /// with no case in its switch, falls through to 0, so 0 is also the "not mapped" result.
        /// Callers cannot tell it apart from a local member whose code is 0. Example:
        /// typeof(AbDocumentStatus) with the number of CLOSED returns the code of
        /// LANRERIADocumentStatus.CLOSED.
        /// </summary>
        internal static int GetLANRERIAEnum(Type ab_enumtype, int ab_value)
        {
            // The branch is chosen by the Type argument alone. A number taken from one enum but
            // passed with the typeof of another is read as a member of the enum that was named,
            // not the one it came from.
            if (ab_enumtype == typeof(LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbApprovalStatus))
            {
                // The cast does not check the range. A number that is no member of
                // AbApprovalStatus matches no case, and the method ends at the final return of 0.
                switch ((AbApprovalStatus)ab_value)
                {
                    case AbApprovalStatus.PENDING:
                        return LANRERIAApprovalStatus.PENDING.GetHashCode();
                    case AbApprovalStatus.APPROVED:
                        return LANRERIAApprovalStatus.APPROVED.GetHashCode();
                    case AbApprovalStatus.REJECTED:
                        return LANRERIAApprovalStatus.REJECTED.GetHashCode();

                }
            }
            else if (ab_enumtype == typeof(LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbDocumentStatus))
            {
                // Only these five document states are mapped. Every other value of this source
                // type returns 0.
                switch ((AbDocumentStatus)ab_value)
                {
                    case AbDocumentStatus.PARTIALLY_CLOSED:
                        return LANRERIADocumentStatus.PARTIALLY_CLOSED.GetHashCode();
                    case AbDocumentStatus.CLOSED:
                        return LANRERIADocumentStatus.CLOSED.GetHashCode();
                    case AbDocumentStatus.OPEN:
                        return LANRERIADocumentStatus.OPEN.GetHashCode();
                    case AbDocumentStatus.PROCESSED:
                        return LANRERIADocumentStatus.PROCESSED.GetHashCode();
                    case AbDocumentStatus.PARTIALLY_PROCESSED:
                        return LANRERIADocumentStatus.PARTIALLY_PROCESSED.GetHashCode();
                }
            }
            else if (ab_enumtype == typeof(LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbMarketPlacePaymentType))
            {
                // Marketplace payment types are mapped by name. This branch and the FA-type branch
                // below are the two that GetLANRERIAMarketPlacePayment relies on for each
                // settlement line.
                switch ((AbMarketPlacePaymentType)ab_value)
                {
                    case AbMarketPlacePaymentType.COMMISSION:
                        return MarketPlacePaymentType.COMMISSION.GetHashCode();
                    case AbMarketPlacePaymentType.REIMBURSEMENT:
                        return MarketPlacePaymentType.REIMBURSEMENT.GetHashCode();
                    case AbMarketPlacePaymentType.TDS_REIMBURSEMENT:
                        return MarketPlacePaymentType.TDS_REIMBURSEMENT.GetHashCode();
                    case AbMarketPlacePaymentType.TCS:
                        return MarketPlacePaymentType.TCS.GetHashCode();
                    case AbMarketPlacePaymentType.MISSING:
                        return MarketPlacePaymentType.MISSING.GetHashCode();
                }
            }
            else if (ab_enumtype == typeof(LANRERIAIntUtility.LANRERIAAlignbookIntegration.AbMarketPlaceFAType))
            {
                // Only NONE and CR_ADVICE are mapped. Any other FA type gives 0, which the payment
                // builder casts straight to MarketPlaceFAType without a further check.
                switch ((AbMarketPlaceFAType)ab_value)
                {
                    case AbMarketPlaceFAType.NONE:
                        return MarketPlaceFAType.NONE.GetHashCode();
                    case AbMarketPlaceFAType.CR_ADVICE:
                        return MarketPlaceFAType.CR_ADVICE.GetHashCode();
                }
            }

            // Shared result for an unlisted type and for an unlisted value of a listed type.
            return 0;
        }

        /// <summary>
        /// Walks the slots MISC1 to MISC10 in order and sorts each configured slot into one of two
        /// lists by its ItemWise flag. Item-wise slots go to ItemMiscIndex and the rest go to
        /// BillMiscIndex, at most three per list. The caller's lists are filled in place. Example:
        /// MISC1, MISC3, MISC4 and MISC6 bill-wise and MISC2 item-wise give a bill list of MISC1,
        /// MISC3 and MISC4 and an item list of MISC2. MISC6 is dropped because the bill list is
        /// already full.
        /// </summary>
        private static void GetMiscSetupIndex(Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> BillingSetup, List<LANRERIAMiscCharges> BillMiscIndex, List<LANRERIAMiscCharges> ItemMiscIndex)
        {
            // With no setup, both lists stay empty. The invoice builder then copies no source misc
            // value into any misc slot at either level.
            if (BillingSetup == null || !(BillingSetup.Count > 0))
            {
                return;
            }
            // The fixed candidate order decides which source charge each slot receives. The first
            // chosen slot of a kind takes the source's misc1, the second takes misc2 and the third
            // takes misc3.
            List<LANRERIAMiscCharges> MiscList = new List<LANRERIAMiscCharges>()
            {
                LANRERIAMiscCharges.MISC1, LANRERIAMiscCharges.MISC2, LANRERIAMiscCharges.MISC3, LANRERIAMiscCharges.MISC4, LANRERIAMiscCharges.MISC5,
                LANRERIAMiscCharges.MISC6, LANRERIAMiscCharges.MISC7, LANRERIAMiscCharges.MISC8, LANRERIAMiscCharges.MISC9, LANRERIAMiscCharges.MISC10
            };
            foreach (LANRERIAMiscCharges miscName in MiscList)
            {
                // A slot missing from the setup is not configured. It is passed over without using
                // up a place in either list.
                if (!BillingSetup.ContainsKey(miscName))
                {
                    continue;
                }
                // Each list is capped at three because the source carries three misc values per
                // level. The cap keeps the invoice builder's positional index inside its
                // three-entry ValueRate list. A fourth item-wise slot falls to the else-if, fails
                // its !ItemWise test there, and is dropped.
                if (BillingSetup[miscName].ItemWise && ItemMiscIndex.Count < 3)
                {
                    ItemMiscIndex.Add(miscName);
                }
                else if (!BillingSetup[miscName].ItemWise && BillMiscIndex.Count < 3)
                {
                    // A slot enters a list by its ItemWise flag alone, so no slot is in both
                    // lists. The bill pass and the item pass in the invoice builder therefore
                    // never write the same slot.
                    BillMiscIndex.Add(miscName);
                }
            }
        }

        /// <summary>
        /// Builds a LANRERIAWebInvoiceInfo from an AbIInvoice for voucher type VType. Header,
        /// billing totals, party, logistics, UDFs, ledger attributes and TDS are mapped first. If
        /// the source has a reference number, candidate parent lines are then read from the
        /// database, and each item line is mapped with its own item master lookup. Returns null,
        /// with strErrorInfo holding the message, when the check after the parent lookup or any
        /// item lookup finds a message. Item lines whose master row is not found are left out
        /// without an error.
        /// </summary>
        internal static LANRERIAWebInvoiceInfo GetLANRERIAInvoice(APIExtendedData apiData, LANRERIAMenuMaster VType, AbIInvoice align_info, out string strErrorInfo)
        {
            LANRERIAWebInvoiceInfo webInvoiceInfo = new LANRERIAWebInvoiceInfo();
            strErrorInfo = string.Empty;
            webInvoiceInfo.CommonInfo.VType = VType;
            webInvoiceInfo.CommonInfo.ID = align_info.id;
            // The location is a nested source object. GetAlignID reads its id and gives an empty
            // branch id when the location is null.
            webInvoiceInfo.CommonInfo.Branch.id = GetAlignID(align_info.location);
            webInvoiceInfo.CommonInfo.VDate = align_info.vdate;

            // No detail deletions are requested. The detail list is built from the source lines
            // below.
            webInvoiceInfo.CommonInfo.DetailDeleteIDs = "";
            // The division comes from the API context, not from the source document, so every
            // document converted with one apiData lands in the same division.
            webInvoiceInfo.CommonInfo.Division.id = apiData.division_id;
            // The billing setup for the document type derived from VType, keyed by misc slot. Its
            // ItemWise flags decide the misc routing further down. This call writes strErrorInfo,
            // and later calls write it again, so the checks below see only the message left by the
            // most recent call.
            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> BillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, LANRERIAConvert.GetBillingSetupDocumentType(VType), out strErrorInfo);
            // The voucher number is passed as its number, prefix and suffix parts. The combined
            // form and the direct alphanumeric form are sent empty.
            webInvoiceInfo.CommonInfo.VNo.CombineVoucherNumber = "";
            webInvoiceInfo.CommonInfo.VNo.Num = align_info.voucher_number.num;
            webInvoiceInfo.CommonInfo.VNo.Prefix = align_info.voucher_number.prefix;
            webInvoiceInfo.CommonInfo.VNo.Suffix = align_info.voucher_number.suffix;
            webInvoiceInfo.CommonInfo.VNo.DirectAlphaNumericNumber = "";
            webInvoiceInfo.CommonInfo.VType = VType;
            // Party, warehouse, salesman and agent are nested source objects reduced to their id
            // strings. Any of them may be null and then gives an empty id. Party.id must be set
            // here, before the parent lookup below, which filters on it.
            webInvoiceInfo.Party.id = GetAlignID(align_info.party);
            webInvoiceInfo.SubParty.id = "";
            webInvoiceInfo.Godown.id = GetAlignID(align_info.warehouse);
            webInvoiceInfo.PartyInfo.DueDate = align_info.due_date;
            webInvoiceInfo.CommonInfo.ReferenceNo = align_info.ref_no;
            webInvoiceInfo.CommonInfo.ReferenceDate = align_info.ref_date;
            webInvoiceInfo.PartyInfo.Salesman.id = GetAlignID(align_info.salesman);
            webInvoiceInfo.PartyInfo.Agent.id = GetAlignID(align_info.agent);
            // No currency is read from the source. The document always takes the division's base
            // currency, and only the source's conversion_rate is copied. This call replaces the
            // message left in strErrorInfo by the billing setup call.
            webInvoiceInfo.Currency.id = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo).General.BaseCurrencyID;
            webInvoiceInfo.ConvRate = align_info.conversion_rate;
            webInvoiceInfo.CommonInfo.Narration = align_info.remark;
            webInvoiceInfo.Brand.id = "";
            webInvoiceInfo.Employee.id = "";

            // The source type is converted to an int and compared with the numeric code of
            // AbPayType.CASH. A match gives CASH, and any other number gives CREDIT.
            if (LANRERIAConvert.ToInt32(align_info.type) == AbPayType.CASH.GetHashCode())
            {
                webInvoiceInfo.CashCredit = LANRERIAPayType.CASH;
            }
            else
            {
                webInvoiceInfo.CashCredit = LANRERIAPayType.CREDIT;
            }

            // Every invoice built here is sent as a normal invoice, not a multi-part one.
            webInvoiceInfo.MultiPartType = InvoiceType.NORMAL;
            // The GST type is written here and again, with the same value, after the logistics
            // section.
            webInvoiceInfo.GSTType = align_info.gst_type;
            webInvoiceInfo.RCMApplicable = align_info.rcm_applicable;
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.GSTNo = align_info.party_gst_no;

            // These lists must be new and empty. GetMiscSetupIndex only appends to them, and
            // entries already present would count against its limit of three per list.
            List<LANRERIAMiscCharges> BillMiscIndex = new List<LANRERIAMiscCharges>();
            List<LANRERIAMiscCharges> ItemMiscIndex = new List<LANRERIAMiscCharges>();
            GetMiscSetupIndex(BillingSetup, BillMiscIndex, ItemMiscIndex);

            // Without document_billing_charges the whole block is skipped: totals, misc values,
            // cess, bill amount and round-off. Those fields keep whatever the new object was
            // constructed with.
            if (align_info.document_billing_charges != null)
            {
                // Totals are copied as the source computed them. None is recalculated here, and
                // the document-level tax code and tax rate are sent empty and 0.
                webInvoiceInfo.BillingInfo.SaleValue = align_info.document_billing_charges.bill_value;
                webInvoiceInfo.BillingInfo.Taxable = align_info.document_billing_charges.taxable_total;
                webInvoiceInfo.BillingInfo.TaxCode.id = "";
                webInvoiceInfo.BillingInfo.TaxAmount = align_info.document_billing_charges.tax_amount_total;
                webInvoiceInfo.BillingInfo.TaxRate = 0;
                webInvoiceInfo.BillingInfo.PromDiscount1 = align_info.document_billing_charges.item_PromoDiscount_total;
                webInvoiceInfo.BillingInfo.CardDiscount = 0;
                webInvoiceInfo.BillingInfo.PromDiscount1Percent = 0;
                webInvoiceInfo.BillingInfo.CardDiscountPercentage = 0;
                webInvoiceInfo.BillingInfo.Discount1Value = 0;
                webInvoiceInfo.BillingInfo.Discount2Value = 0;

                // The source's three bill-level misc charges, in source order, as value and rate
                // pairs at index 0 to 2.
                List<ValueRate> misc_values = new List<ValueRate>();
                misc_values.Add(new ValueRate(align_info.document_billing_charges.misc1_value, align_info.document_billing_charges.misc1_rate));
                misc_values.Add(new ValueRate(align_info.document_billing_charges.misc2_value, align_info.document_billing_charges.misc2_rate));
                misc_values.Add(new ValueRate(align_info.document_billing_charges.misc3_value, align_info.document_billing_charges.misc3_rate));
                // iMisc counts the bill-wise slots already filled, so the nth bill-wise slot in
                // setup order takes the nth source charge. Example: bill-wise slots MISC2 and
                // MISC7 give Misc2Value and Misc2Percent from misc1_value and misc1_rate, and
                // Misc7Value and Misc7Percent from misc2_value and misc2_rate. misc3 is then not
                // used.
                int iMisc = 0;
                foreach (LANRERIAMiscCharges bill_index in BillMiscIndex)
                {
                    // Each case writes the named slot's value and percent, then advances iMisc.
                    // BillMiscIndex holds at most three entries, so iMisc is 0, 1 or 2 whenever it
                    // is read.
                    switch (bill_index)
                    {
                        case LANRERIAMiscCharges.MISC1:
                            webInvoiceInfo.BillingInfo.Misc1Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc1Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC2:
                            webInvoiceInfo.BillingInfo.Misc2Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc2Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC3:
                            webInvoiceInfo.BillingInfo.Misc3Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc3Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC4:
                            webInvoiceInfo.BillingInfo.Misc4Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc4Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC5:
                            webInvoiceInfo.BillingInfo.Misc5Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc5Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC6:
                            webInvoiceInfo.BillingInfo.Misc6Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc6Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC7:
                            webInvoiceInfo.BillingInfo.Misc7Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc7Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC8:
                            webInvoiceInfo.BillingInfo.Misc8Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc8Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC9:
                            webInvoiceInfo.BillingInfo.Misc9Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc9Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC10:
                            webInvoiceInfo.BillingInfo.Misc10Value = misc_values[iMisc].Value;
                            webInvoiceInfo.BillingInfo.Misc10Percent = misc_values[iMisc].Rate;
                            iMisc = iMisc + 1;
                            break;
                    }
                }

                // The second pass covers item-wise slots at document level. It uses the source's
                // totals of the three item misc charges with a rate of 0. Only Value is read in
                // this pass, so those slots' percents keep their constructed values.
                misc_values = new List<ValueRate>();
                misc_values.Add(new ValueRate(align_info.document_billing_charges.item_misc1_total, 0));
                misc_values.Add(new ValueRate(align_info.document_billing_charges.item_misc2_total, 0));
                misc_values.Add(new ValueRate(align_info.document_billing_charges.item_misc3_total, 0));
                // iMisc is reset so that the first item-wise slot takes item_misc1_total. Example:
                // item-wise slots MISC4 and MISC5 get Misc4Value = item_misc1_total and Misc5Value
                // = item_misc2_total on the document.
                iMisc = 0;
                foreach (LANRERIAMiscCharges item_index in ItemMiscIndex)
                {
                    switch (item_index)
                    {
                        case LANRERIAMiscCharges.MISC1:
                            webInvoiceInfo.BillingInfo.Misc1Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC2:
                            webInvoiceInfo.BillingInfo.Misc2Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC3:
                            webInvoiceInfo.BillingInfo.Misc3Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC4:
                            webInvoiceInfo.BillingInfo.Misc4Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC5:
                            webInvoiceInfo.BillingInfo.Misc5Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC6:
                            webInvoiceInfo.BillingInfo.Misc6Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC7:
                            webInvoiceInfo.BillingInfo.Misc7Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC8:
                            webInvoiceInfo.BillingInfo.Misc8Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC9:
                            webInvoiceInfo.BillingInfo.Misc9Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                        case LANRERIAMiscCharges.MISC10:
                            webInvoiceInfo.BillingInfo.Misc10Value = misc_values[iMisc].Value;
                            iMisc = iMisc + 1;
                            break;
                    }
                }

                // Discounts, TCS, claims, advances and retentions are zeroed at document level. Of
                // the remaining totals, only cess, bill amount and round-off come from the source.
                webInvoiceInfo.BillingInfo.Discount1Percent = 0;
                webInvoiceInfo.BillingInfo.Discount2Percent = 0;
                webInvoiceInfo.BillingInfo.TCSPercentage = 0;
                webInvoiceInfo.BillingInfo.ClaimedAmount = 0;
                webInvoiceInfo.BillingInfo.ClaimedPercentage = 0;
                webInvoiceInfo.BillingInfo.AdvanceAmount = 0;
                webInvoiceInfo.BillingInfo.AdvancePercentage = 0;
                webInvoiceInfo.BillingInfo.Retention1Amount = 0;
                webInvoiceInfo.BillingInfo.Retention1Per = 0;
                webInvoiceInfo.BillingInfo.Retention2Amount = 0;
                webInvoiceInfo.BillingInfo.Retention2Per = 0;
                webInvoiceInfo.BillingInfo.CardDiscount = 0;
                webInvoiceInfo.BillingInfo.CardDiscountPercentage = 0;
                webInvoiceInfo.BillingInfo.CessValue = align_info.document_billing_charges.cess_amount_total;
                webInvoiceInfo.BillingInfo.RetentionOther = 0;
                webInvoiceInfo.BillingInfo.RetentionOtherPer = 0;
                webInvoiceInfo.BillingInfo.AssessibleValue = 0;
                webInvoiceInfo.BillingInfo.TCSValue = 0;
                webInvoiceInfo.BillingInfo.BillAmount = align_info.document_billing_charges.bill_amount;
                webInvoiceInfo.BillingInfo.RoundOffValue = align_info.document_billing_charges.round_off;
                // BillNetAmount is sent as 0, not derived from the bill amount and round-off
                // copied above.
                webInvoiceInfo.BillingInfo.BillNetAmount = 0;

            }
            // From here on, fields are set whether or not billing charges were present. Multi-part
            // pay terms and party UDFs are not part of the source and are cleared.
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Advance.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionPAC.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionFAC.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Progressive.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionOthers.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.PartyUDF.UDF1 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF2 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF3 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF4 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF5 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF6 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF7 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF8 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF9 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF10 = "";
            // The billing address becomes the party address. The shipping address serves both as
            // the delivery address and as the end user's first address line.
            webInvoiceInfo.PartyInfo.Address = align_info.billing_address;
            webInvoiceInfo.PartyInfo.DeliveryAddress = align_info.shipping_address;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Advance.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Progressive.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionPAC.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionFAC.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionOthers.CreditDays = 0;
            webInvoiceInfo.PartyInfo.Guarantor.id = "";
            webInvoiceInfo.PartyInfo.SubGuarantor.id = "";
            webInvoiceInfo.PartyInfo.ContactPerson.id = "";
            // party_state_id is used both as place of supply and, below, as the end user's state.
            webInvoiceInfo.PartyInfo.PlaceOfSupply.id = align_info.party_state_id;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionPAC.RetDueDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionFAC.RetDueDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionOthers.RetDueDays = 0;
            webInvoiceInfo.PartyInfo.LCDate = "";
            webInvoiceInfo.PartyInfo.LC.id = "";
            // The payment term is a nested object. Only its id is stored, as the PayTerms string.
            webInvoiceInfo.PartyInfo.PayTerms = GetAlignID(align_info.payment_term);
            webInvoiceInfo.PartyInfo.PaymentMode = "";
            webInvoiceInfo.PartyInfo.PrintFormat.id = "";
            webInvoiceInfo.PartyInfo.PartyBank.id = "";
            // The end user's name comes from the source's contact person. The order builder leaves
            // this name empty.
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Name = align_info.party_contact_person;
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Address1 = align_info.shipping_address;
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Address2 = "";
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Address3 = "";
            // When the shipping address contains "PIN:", the six characters right after the marker
            // become the PIN. Example: "Market Road PIN:123456" gives "123456". "PIN: 123456"
            // gives " 12345", because the space counts as one of the six characters.
            if (align_info.shipping_address.Contains("PIN:"))
            {
                webInvoiceInfo.PartyInfo.PartyEndUserDetail.PIN = align_info.shipping_address.Substring(align_info.shipping_address.IndexOf("PIN:") + 4, 6);
            }
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.City = "";
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.State.id = align_info.party_state_id;

            // Logistic details are optional. Without them, transporter, e-way bill, charge type,
            // port and weight fields keep their constructed values, and only the fixed defaults
            // after this block are set.
            if (align_info.logistic != null)
            {
                webInvoiceInfo.LogisticInfo.TransporterRecpNo = align_info.logistic.shipping_tracking_no;
                webInvoiceInfo.LogisticInfo.TransporterRecpDate = align_info.logistic.shipping_date;
                webInvoiceInfo.LogisticInfo.Transporter.id = GetAlignID(align_info.logistic.shipping_company);
                webInvoiceInfo.LogisticInfo.Destination = align_info.logistic.destination;
                webInvoiceInfo.LogisticInfo.Vehicle = align_info.logistic.vehicle_no;
                webInvoiceInfo.LogisticInfo.DocumentThrough = align_info.logistic.document_through;
                webInvoiceInfo.LogisticInfo.BillOfEntryNo = align_info.logistic.bill_of_entry_no;
                webInvoiceInfo.LogisticInfo.BillOfEntryDate = align_info.logistic.bill_of_entry_date;
                webInvoiceInfo.LogisticInfo.EWayBillNo = align_info.logistic.eway_bill_no;
                webInvoiceInfo.LogisticInfo.EWayBillDate = align_info.logistic.eway_bill_date;
                webInvoiceInfo.LogisticInfo.EWayValidUpto = align_info.logistic.eway_valid_upto;
                // The source distance is converted to a whole number of units through
                // LANRERIAConvert.ToInt32.
                webInvoiceInfo.LogisticInfo.Distance = LANRERIAConvert.ToInt32(align_info.logistic.distance);
                // The numeric shipping_charge_type selects the local charge enum by position: 0 is
                // N_A, 1 UNPAID, 2 PAID, 3 INCLUDED, 4 COD and 5 ONLINE_PAYMENT. Any other number
                // matches no case and leaves TransportationChargesType unassigned here.
                switch (LANRERIAConvert.ToInt32(align_info.logistic.shipping_charge_type))
                {
                    case 0:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.N_A;
                        break;
                    case 1:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.UNPAID;
                        break;
                    case 2:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.PAID;
                        break;
                    case 3:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.INCLUDED;
                        break;
                    case 4:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.COD;
                        break;
                    case 5:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.ONLINE_PAYMENT;
                        break;
                }
                webInvoiceInfo.LogisticInfo.TransportationAmount = align_info.logistic.shipping_charges;
                webInvoiceInfo.LogisticInfo.NoOfBoxes_Packets = align_info.logistic.no_of_packet;
                webInvoiceInfo.LogisticInfo.PortOfDischarge = align_info.logistic.port_of_discharge;
                // The local port of loading is filled from the source field port_of_landing.
                webInvoiceInfo.LogisticInfo.PortOfLoading = align_info.logistic.port_of_landing;
                webInvoiceInfo.LogisticInfo.TotalNetWeight = align_info.logistic.weight;
            }
            // These logistic defaults are written whether or not the source had a logistic block.
            webInvoiceInfo.LogisticInfo.BillOfEntryValue = 0;
            webInvoiceInfo.LogisticInfo.TelrerexVehicleEntry.id = "";
            webInvoiceInfo.LogisticInfo.VehicleCategory.id = "";
            webInvoiceInfo.LogisticInfo.DeliveryPriority.id = "";
            webInvoiceInfo.LogisticInfo.ExportLicense.id = "";
            webInvoiceInfo.LogisticInfo.TimeOfInvoice = "";
            webInvoiceInfo.LogisticInfo.TimeOfRemoval = "";

            // Up to five source UDF strings go to UDF1 to UDF5 by position. A list of three fills
            // UDF1 to UDF3 and leaves UDF4 and UDF5 as constructed. Entries past the fifth are
            // ignored.
            if (align_info.udf_list != null)
            {
                if (align_info.udf_list.Count > 0)
                {
                    webInvoiceInfo.DocumentUDF.UDF1 = align_info.udf_list[0];
                }
                if (align_info.udf_list.Count > 1)
                {
                    webInvoiceInfo.DocumentUDF.UDF2 = align_info.udf_list[1];
                }
                if (align_info.udf_list.Count > 2)
                {
                    webInvoiceInfo.DocumentUDF.UDF3 = align_info.udf_list[2];
                }
                if (align_info.udf_list.Count > 3)
                {
                    webInvoiceInfo.DocumentUDF.UDF4 = align_info.udf_list[3];
                }
                if (align_info.udf_list.Count > 4)
                {
                    webInvoiceInfo.DocumentUDF.UDF5 = align_info.udf_list[4];
                }
            }

            // UDF6 to UDF20 have no source and are always sent empty.
            webInvoiceInfo.DocumentUDF.UDF6 = "";
            webInvoiceInfo.DocumentUDF.UDF7 = "";
            webInvoiceInfo.DocumentUDF.UDF8 = "";
            webInvoiceInfo.DocumentUDF.UDF9 = "";
            webInvoiceInfo.DocumentUDF.UDF10 = "";
            webInvoiceInfo.DocumentUDF.UDF11 = "";
            webInvoiceInfo.DocumentUDF.UDF12 = "";
            webInvoiceInfo.DocumentUDF.UDF13 = "";
            webInvoiceInfo.DocumentUDF.UDF14 = "";
            webInvoiceInfo.DocumentUDF.UDF15 = "";
            webInvoiceInfo.DocumentUDF.UDF16 = "";
            webInvoiceInfo.DocumentUDF.UDF17 = "";
            webInvoiceInfo.DocumentUDF.UDF18 = "";
            webInvoiceInfo.DocumentUDF.UDF19 = "";
            webInvoiceInfo.DocumentUDF.UDF20 = "";
            // Country and agent references are replaced with new empty IDName objects, whatever
            // the constructor placed there.
            webInvoiceInfo.LogisticInfo.OriginCountry = new IDName();
            webInvoiceInfo.LogisticInfo.DestinationCountry = new IDName();
            webInvoiceInfo.LogisticInfo.ClearingForwardingAgent = new IDName();
            webInvoiceInfo.LogisticInfo.ShippingAgent = new IDName();
            webInvoiceInfo.LogisticInfo.TotalCBM = 0;
            webInvoiceInfo.LogisticInfo.VolumeWeight = 0;
            webInvoiceInfo.LogisticInfo.TotalGrossWt = 0;
            webInvoiceInfo.LogisticInfo.Marka = "";
            // No INCO terms are carried over. INCOTerms is set to NA and the place is left empty.
            webInvoiceInfo.LogisticInfo.INCOTerms = FCAINCOTerms.NA;
            webInvoiceInfo.LogisticInfo.INCOPlace = "";
            webInvoiceInfo.LogisticInfo.DutyDrawBack = "";
            webInvoiceInfo.LogisticInfo.FocusLicenseValue = 0;
            webInvoiceInfo.LogisticInfo.DispatchMode = "";

            // The same GST type is written a second time, with no change in value.
            webInvoiceInfo.GSTType = align_info.gst_type;

            // The Ag fields, posting option and Kan transport settings have no source values and
            // are set to empty or NA.
            webInvoiceInfo.DocumentExtraInfo.AgDocNo = "";
            webInvoiceInfo.DocumentExtraInfo.AgDocDate = "";
            webInvoiceInfo.DocumentExtraInfo.AgGENo = "";
            webInvoiceInfo.DocumentExtraInfo.AgGEDate = "";
            webInvoiceInfo.DocumentExtraInfo.AgGE.id = "";
            webInvoiceInfo.DocumentExtraInfo.AgAlertNo = "";
            webInvoiceInfo.DocumentExtraInfo.AgAlertDate = "";
            webInvoiceInfo.DocumentExtraInfo.AgAlert.id = "";
            webInvoiceInfo.DocumentExtraInfo.PostingOption = LANRERIAPostingOption.NA;
            webInvoiceInfo.DocumentExtraInfo.KanTransportationMode = LANRERIAIntUtility.ZennorexTransportationMode.NA;
            webInvoiceInfo.DocumentExtraInfo.KanVehicleType = LANRERIAIntUtility.ZennorexVehicleType.NA;
            webInvoiceInfo.DocumentExtraInfo.KanDestination.id = "";
            webInvoiceInfo.DocumentExtraInfo.DocumentGateEntry.id = "";
            // The source category's id becomes the document classification.
            webInvoiceInfo.CommonInfo.Classification.id = GetAlignID(align_info.category);
            webInvoiceInfo.DocumentExtraInfo.RateList.id = "";
            webInvoiceInfo.DocumentExtraInfo.DiscountCategory.id = "";
            // Document quantity totals are sent as 0 and are not summed from the item lines built
            // below.
            webInvoiceInfo.DocumentExtraInfo.TotalDocQty = 0;
            webInvoiceInfo.DocumentExtraInfo.TotalStkQty = 0;
            webInvoiceInfo.DocumentExtraInfo.TotalPackQty = 0;
            webInvoiceInfo.DocumentExtraInfo.TotalGPackQty = 0;
            // Up to five source ledger attributes map by position to Attribute1 to Attribute5,
            // each reduced to its id. Attributes 6 to 10 are always blanked below.
            if (align_info.ledger_attribute_list != null)
            {
                if (align_info.ledger_attribute_list.Count > 0)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetAlignID(align_info.ledger_attribute_list[0]);
                }
                if (align_info.ledger_attribute_list.Count > 1)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetAlignID(align_info.ledger_attribute_list[1]);
                }
                if (align_info.ledger_attribute_list.Count > 2)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetAlignID(align_info.ledger_attribute_list[2]);
                }
                if (align_info.ledger_attribute_list.Count > 3)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetAlignID(align_info.ledger_attribute_list[3]);
                }
                if (align_info.ledger_attribute_list.Count > 4)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetAlignID(align_info.ledger_attribute_list[4]);
                }
            }

            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = "";

            // TDS is filled only when the source has tds_info. The section id is read straight off
            // the nested section, and the ledger goes through GetAlignID. Gross amount, rate and
            // TDS amount are copied. Surcharge, cess, education cess, net amount, advance and
            // total are zeroed.
            if (align_info.tds_info != null)
            {
                webInvoiceInfo.TDSInfo.ID = "";
                webInvoiceInfo.TDSInfo.Section.id = align_info.tds_info.section.id;
                webInvoiceInfo.TDSInfo.GrossAmount = align_info.tds_info.gross_amount;
                webInvoiceInfo.TDSInfo.Advance = 0;
                webInvoiceInfo.TDSInfo.NetAmount = 0;
                webInvoiceInfo.TDSInfo.TDSRate = align_info.tds_info.rate;
                webInvoiceInfo.TDSInfo.TDSAmount = align_info.tds_info.tds_amount;
                webInvoiceInfo.TDSInfo.SurchargeRate = 0;
                webInvoiceInfo.TDSInfo.SurchargeAmount = 0;
                webInvoiceInfo.TDSInfo.CessRate = 0;
                webInvoiceInfo.TDSInfo.CessAmount = 0;
                webInvoiceInfo.TDSInfo.EDURate = 0;
                webInvoiceInfo.TDSInfo.EDUAmount = 0;
                webInvoiceInfo.TDSInfo.TotalTDS = 0;
                webInvoiceInfo.TDSInfo.TDSLedger.id = GetAlignID(align_info.tds_info.ledger);
                webInvoiceInfo.TDSInfo.TDSSubLedger.id = "";
            }
            // The invoice carries no bill adjustments and no tender lines.
            webInvoiceInfo.BillAdjustmentDetail = null;
            webInvoiceInfo.TenderDetail = null;

            // Holds candidate parent lines for linking. It stays null when there is no reference
            // number or when VType is neither of the two linked types.
            DataSet dsOrderDetails = null;
            // Linking is attempted only when ref_no has text other than whitespace.
            if (!string.IsNullOrWhiteSpace(align_info.ref_no))
            {
                // A sales order is linked to sales estimates. These are headers of type
                // SALES_ESTIMATE whose RefDocNo equals this ref_no and whose party is this
                // document's party, returned as one row per estimate line. Because of the left
                // join, an estimate with no lines still gives one row, with null line columns.
                if (VType == LANRERIAMenuMaster.SALES_ORDER)
                {
                    dsOrderDetails = FWDataFunctions.GetMiscData(" Select ODet.ID as OrderDetID, ODet.OrderID, O.VDate, O.CombinedVNo, ODet.ItemID, ODet.DocQty " +
                                                                 " From EtOrderFile O " +
                                                                 " LEFT OUTER JOIN EtOrderFileItems ODet ON ODet.OrderID = O.ID " +
                                                                 " Where O.VType = " + LANRERIAMenuMaster.SALES_ESTIMATE.GetHashCode() + " And O.RefDocNo = '" + EscapeSqlText(align_info.ref_no) + "' And O.PartyID = '" + EscapeSqlText(webInvoiceInfo.Party.id) + "'",
                                                                   apiData.db_name, out strErrorInfo, true);
                }
                else if(VType == LANRERIAMenuMaster.SERVICE_SALES_BILL)
                {
                    // A service sales bill is linked to bill-file entries of type SALES_ORDER,
                    // matched the same way by RefDocNo and party. The column aliases match the
                    // estimate query, so the linking code below reads both result sets the same
                    // way.
                    dsOrderDetails = FWDataFunctions.GetMiscData(" Select BDet.ID as OrderDetID, BDet.VID as OrderID, B.VDate, B.CombinedVNo, BDet.ItemID, BDet.DocQty " +
                                                                 " From EtBillFile B " +
                                                                 " LEFT OUTER JOIN EtBillFileItems BDet ON BDet.VID = B.ID " +
                                                                 " Where B.VType = " + LANRERIAMenuMaster.SALES_ORDER.GetHashCode() + " And B.RefDocNo = '" + EscapeSqlText(align_info.ref_no) + "' And B.PartyID = '" + EscapeSqlText(webInvoiceInfo.Party.id) + "'",
                                                                  apiData.db_name, out strErrorInfo, true);
                }
                // Any message in strErrorInfo ends the conversion with null. When VType is neither
                // linked type, no query runs here, and this test sees whatever message the
                // division setup call left.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
            }

            // The voucher date is parsed once and formatted by GetDate for use in every item
            // query. The formatted text goes into the SQL without added quotes, so GetDate's
            // output must already be a valid SQL date expression.
            DateTime dVDate = LANRERIAConvert.ToDateTimeFromString(align_info.vdate);
            string sDate = FWUtilityFunction.GetDate(dVDate);
            // A null item list gives an invoice with no detail lines, and the parent data set is
            // never read.
            if (align_info.item_detail != null)
            {


                foreach (AbItemDetail item_detail in align_info.item_detail)
                {
                    LANRERIAWebDocItemDetail invoiceDetail = new LANRERIAWebDocItemDetail();
                    invoiceDetail.ID = item_detail.id;
                    // Item.id must be set before the master query, because the query's WHERE
                    // clause is built from it.
                    invoiceDetail.Item.id = GetAlignID(item_detail.item);
                    // The item master lookup returns the item's inventory, sales and purchase unit
                    // IDs, plus the tax code of its HSN rate in force on the voucher date. The
                    // subquery takes the HSN tax detail with the latest EffectiveFrom not after
                    // that date. Example: details effective from day 10 and day 40, with a voucher
                    // on day 25, pick the day-10 detail. With no such detail, the left joins still
                    // return the item row, with a null TaxcodeID.
                    DataSet dsMiscItemUnit = FWDataFunctions.GetMiscData(
                                    "Select I.InventoryUnitID, Det.TaxcodeID, I.SalesUnitID, I.PurchaseUnitID " +
                                    " From MstItem I " +
                                    " LEFT OUTER JOIN MstHSNTaxDetail Det ON Det.ID = (Select Top 1 ID From MstHSNTaxDetail Where MasterID = I.HSNCodeID And EffectiveFrom <= " + sDate + " Order By EffectiveFrom Desc limit 1) " +
                                    " LEFT OUTER JOIN MstTaxCode ON MstTaxCode.ID = Det.TaxcodeID " +
                                    " Where I.ID = '" + EscapeSqlText(invoiceDetail.Item.id) + "'",
                                                                                                apiData.db_name, out strErrorInfo, true);
                    // A query error ends the conversion by returning null, and any lines already
                    // built are discarded with the object.
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }
                    // An item with no master row is skipped. Its line is not added and no error is
                    // set, so the result can hold fewer lines than the source.
                    if (LANRERIAValidateData.IsNotValidDataSet(dsMiscItemUnit))
                    {
                        continue;
                    }
                    // Only the first row is read. The item is matched on I.ID by equality, so a
                    // single row per item is expected.
                    DataRow rowMiscItemUnit = dsMiscItemUnit.Tables[0].Rows[0];
                    invoiceDetail.SubItem.id = GetAlignID(item_detail.sub_item);
                    invoiceDetail.UPC.id = "";
                    // The source unit is kept when GetAlignID gives a valid GUID. Otherwise a unit
                    // is taken from the master row according to VType.
                    invoiceDetail.DocUnit.id = GetAlignID(item_detail.unit);
                    if (!LANRERIAValidateData.IsValidGUID(invoiceDetail.DocUnit.id))
                    {
                        // SALES_ORDER takes the item's sales unit, PURCHASE_ORDER takes its
                        // purchase unit, and every other voucher type takes its inventory unit.
                        if (VType == LANRERIAMenuMaster.SALES_ORDER)
                        {
                            invoiceDetail.DocUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["SalesUnitID"]);
                        }
                        else if (VType == LANRERIAMenuMaster.PURCHASE_ORDER)
                        {
                            invoiceDetail.DocUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["PurchaseUnitID"]);
                        }
                        else
                        {
                            invoiceDetail.DocUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["InventoryUnitID"]);
                        }
                        // The inventory unit on ItemUIProperty is set only on this fallback path.
                        // When the source supplies a valid unit, that property keeps its
                        // constructed value.
                        invoiceDetail.ItemUIProperty.InventoryUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["InventoryUnitID"]);
                    }
                    // Only the line's posting ledger comes from the source. Its sub-ledger and the
                    // inventory and COGS ledgers are sent empty.
                    invoiceDetail.LineLevelPostingGL.PostingGL.id = GetAlignID(item_detail.posting_gl);
                    invoiceDetail.LineLevelPostingGL.PostingSL.id = "";
                    invoiceDetail.LineLevelPostingGL.InventoryGL.id = "";
                    invoiceDetail.LineLevelPostingGL.InventorySL.id = "";
                    invoiceDetail.LineLevelPostingGL.COGSGL.id = "";
                    invoiceDetail.LineLevelPostingGL.COGSSL.id = "";
                    invoiceDetail.Sequence = 0;
                    // DocQty and StkQty both take the source qty unchanged, so no conversion
                    // between document unit and stock unit happens here.
                    invoiceDetail.DocQty = item_detail.qty;
                    invoiceDetail.ItemDetailCustomFields.ProcessRemark = "";
                    invoiceDetail.ItemDetailCustomFields.ProcessStatus = 0;
                    invoiceDetail.ItemDetailCustomFields.ProcessDate = "";
                    invoiceDetail.ItemDetailCustomFields.ProcessBy.id = "";
                    invoiceDetail.StkQty = item_detail.qty;
                    invoiceDetail.GPackQty = 0;
                    invoiceDetail.PackQty = item_detail.pack_qty;
                    invoiceDetail.Rate = item_detail.rate;
                    invoiceDetail.Amount = item_detail.amount;

                    // Linking needs all three conditions: a linked VType, a reference number with
                    // text, and a parent data set that passes the validity check.
                    if ((VType == LANRERIAMenuMaster.SALES_ORDER || VType == LANRERIAMenuMaster.SERVICE_SALES_BILL) && 
                            !string.IsNullOrWhiteSpace(align_info.ref_no) && !LANRERIAValidateData.IsNotValidDataSet(dsOrderDetails))
                    {
                        // The parent line is chosen by item alone, and the first returned row with
                        // the same ItemID wins. Example: an estimate with two lines of one item
                        // links every invoice line of that item to the same estimate line.
                        // Doubling quotes also escapes them inside a DataTable.Select filter
                        // string.
                        DataRow[] parentRow = dsOrderDetails.Tables[0].Select("ItemID = '" + EscapeSqlText(invoiceDetail.Item.id) + "'");
                        if (parentRow != null && parentRow.Length > 0)
                        {
                            // LinkageInfo is created only when a match is found. Otherwise the
                            // line keeps its constructed linkage.
                            invoiceDetail.LinkageInfo = new LinkageProperty();
                            invoiceDetail.LinkageInfo.DetailID = LANRERIAConvert.ToString(parentRow[0]["OrderDetID"]);
                            invoiceDetail.LinkageInfo.VoucherID = LANRERIAConvert.ToString(parentRow[0]["OrderID"]);
                            invoiceDetail.LinkageInfo.VoucherNo = LANRERIAConvert.ToString(parentRow[0]["CombinedVNo"]);
                            invoiceDetail.LinkageInfo.VoucherDate = LANRERIAConvert.ToDateTimeString(parentRow[0]["VDate"]);
                            // ParentPendingQty is set to the parent line's full DocQty. Quantities
                            // taken by other documents are not subtracted here.
                            invoiceDetail.LinkageInfo.ParentPendingQty = LANRERIAConvert.ToDouble(parentRow[0]["DocQty"]);
                        }
                    }

                    // The line's taxable value comes straight from the source and is not
                    // recomputed from rate and quantity.
                    invoiceDetail.BillingInfo.Taxable = item_detail.taxable;
                    invoiceDetail.BillingInfo.TaxCode.id = GetAlignID(item_detail.tax);
                    // When the source tax reference is not a valid GUID, the HSN tax code found by
                    // the master query is used. That code is empty when the item has no HSN detail
                    // in force on the voucher date.
                    if (!LANRERIAValidateData.IsValidGUID(invoiceDetail.BillingInfo.TaxCode.id))
                    {
                        invoiceDetail.BillingInfo.TaxCode.id = LANRERIAConvert.ToString(rowMiscItemUnit["TaxcodeID"]);
                    }
                    // Tax amount and rate are copied as given. They are not checked against the
                    // tax code just chosen.
                    invoiceDetail.BillingInfo.TaxAmount = item_detail.tax_amount;
                    invoiceDetail.BillingInfo.TaxRate = item_detail.tax_rate;
                    invoiceDetail.BillingInfo.Discount1Value = 0;
                    invoiceDetail.BillingInfo.Discount2Value = 0;

                    // Uses the same positional routing as the document-level pass, but for each
                    // line and for item-wise slots only. The line's misc1 to misc3 value and rate
                    // pairs fill the item-wise slots in setup order, and bill-wise slots on the
                    // line keep their constructed values.
                    List<ValueRate> misc_values = new List<ValueRate>();
                    misc_values.Add(new ValueRate(item_detail.misc1_value, item_detail.misc1_rate));
                    misc_values.Add(new ValueRate(item_detail.misc2_value, item_detail.misc2_rate));
                    misc_values.Add(new ValueRate(item_detail.misc3_value, item_detail.misc3_rate));
                    // iMisc restarts at 0 for every line. ItemMiscIndex holds at most three slots,
                    // so the index never goes past 2. Example: item-wise slot MISC2 alone takes
                    // misc1_value and misc1_rate for each line.
                    int iMisc = 0;
                    foreach (LANRERIAMiscCharges item_index in ItemMiscIndex)
                    {
                        switch (item_index)
                        {
                            case LANRERIAMiscCharges.MISC1:
                                invoiceDetail.BillingInfo.Misc1Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc1Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC2:
                                invoiceDetail.BillingInfo.Misc2Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc2Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC3:
                                invoiceDetail.BillingInfo.Misc3Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc3Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC4:
                                invoiceDetail.BillingInfo.Misc4Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc4Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC5:
                                invoiceDetail.BillingInfo.Misc5Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc5Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC6:
                                invoiceDetail.BillingInfo.Misc6Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc6Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC7:
                                invoiceDetail.BillingInfo.Misc7Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc7Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC8:
                                invoiceDetail.BillingInfo.Misc8Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc8Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC9:
                                invoiceDetail.BillingInfo.Misc9Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc9Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                            case LANRERIAMiscCharges.MISC10:
                                invoiceDetail.BillingInfo.Misc10Value = misc_values[iMisc].Value;
                                invoiceDetail.BillingInfo.Misc10Percent = misc_values[iMisc].Rate;
                                iMisc = iMisc + 1;
                                break;
                        }
                    }

                    invoiceDetail.BillingInfo.TCSValue = 0;
                    invoiceDetail.BillingInfo.AssessibleValue = 0;
                    invoiceDetail.BillingInfo.Discount1Percent = 0;
                    invoiceDetail.BillingInfo.Discount2Percent = 0;
                    invoiceDetail.BillingInfo.TCSPercentage = 0;
                    invoiceDetail.BillingInfo.ClaimedAmount = 0;
                    invoiceDetail.BillingInfo.ClaimedPercentage = 0;
                    // The advance amount is taken from each line, while the document-level advance
                    // above is zeroed.
                    invoiceDetail.BillingInfo.AdvanceAmount = item_detail.advance_amount;
                    invoiceDetail.BillingInfo.AdvancePercentage = 0;
                    invoiceDetail.BillingInfo.Retention1Amount = 0;
                    invoiceDetail.BillingInfo.Retention1Per = 0;
                    invoiceDetail.BillingInfo.Retention2Amount = 0;
                    invoiceDetail.BillingInfo.RoundOffValue = 0;
                    invoiceDetail.BillingInfo.Retention2Per = 0;
                    // The promo discount is copied for each line. The document-level PromDiscount1
                    // above comes from the source's own total, not from a sum of these values.
                    invoiceDetail.BillingInfo.PromDiscount1 = item_detail.promo_discount_value;
                    invoiceDetail.BillingInfo.PromDiscount1Percent = 0;
                    invoiceDetail.BillingInfo.CardDiscount = 0;
                    invoiceDetail.BillingInfo.CardDiscountPercentage = 0;
                    invoiceDetail.BillingInfo.RetentionOther = 0;
                    invoiceDetail.BillingInfo.RetentionOtherPer = 0;
                    // Cess rate and amount are copied for each line. The document cess comes
                    // separately from cess_amount_total.
                    invoiceDetail.BillingInfo.CessRate = item_detail.cess_rate;
                    invoiceDetail.BillingInfo.CessValue = item_detail.cess_amount;
                    invoiceDetail.GrossWt = item_detail.gross;
                    invoiceDetail.TareWt = item_detail.tare;
                    // NetWt is sent as 0 and is not derived from gross and tare. Example: gross 12
                    // and tare 2 still give NetWt 0.
                    invoiceDetail.NetWt = 0;

                    invoiceDetail.MRP = 0;
                    invoiceDetail.MRPValue = 0;
                    // Every line is sent with row status NA, whatever status the source document
                    // has.
                    invoiceDetail.RowStatus = LANRERIADocumentStatus.NA;
                    invoiceDetail.ExtraTolerencePer = 0;
                    invoiceDetail.ItemDetailCustomFields.GarProcessLoss = 0;
                    invoiceDetail.ItemDetailCustomFields.GarGrossWeight = 0;
                    invoiceDetail.ItemDetailCustomFields.GarRateOnGross = 0;
                    invoiceDetail.ItemDetailCustomFields.CostSheet.id = "";
                    invoiceDetail.ItemDetailCustomFields.CostSheetCurrency.id = "";

                    // An ri_tag of 0 marks the line as a receipt. Any other value, after
                    // LANRERIAConvert.ToInt32, marks it as an issue.
                    if (LANRERIAConvert.ToInt32(item_detail.ri_tag) == 0)
                    {
                        invoiceDetail.ReceiptIssue = LANRERIAReceiptIssue.RECEIPT;
                    }
                    else
                    {
                        invoiceDetail.ReceiptIssue = LANRERIAReceiptIssue.ISSUE;
                    }

                    // IGST, CGST and SGST ledgers are set for each line from nested source
                    // ledgers, each reduced to its id.
                    invoiceDetail.ItemDetailProcess.IGSTGL.id = GetAlignID(item_detail.igst_ledger);
                    invoiceDetail.ItemDetailProcess.CGSTGL.id = GetAlignID(item_detail.cgst_ledger);
                    invoiceDetail.ItemDetailProcess.SGSTGL.id = GetAlignID(item_detail.sgst_ledger);
                    // The line godown is left empty. The header godown is what multi-details carry
                    // below.
                    invoiceDetail.Godown.id = "";
                    // The five item-master UDFs from the source fill ItemExtin UDF1 to UDF5. UDF6
                    // to UDF20 are blanked.
                    invoiceDetail.ItemExtin.UDF1 = item_detail.item_master_udf1;
                    invoiceDetail.ItemExtin.UDF2 = item_detail.item_master_udf2;
                    invoiceDetail.ItemExtin.UDF3 = item_detail.item_master_udf3;
                    invoiceDetail.ItemExtin.UDF4 = item_detail.item_master_udf4;
                    invoiceDetail.ItemExtin.UDF5 = item_detail.item_master_udf5;
                    invoiceDetail.ItemExtin.UDF6 = "";
                    invoiceDetail.ItemExtin.UDF7 = "";
                    invoiceDetail.ItemExtin.UDF8 = "";
                    invoiceDetail.ItemExtin.UDF9 = "";
                    invoiceDetail.ItemExtin.UDF10 = "";
                    invoiceDetail.ItemExtin.UDF11 = "";
                    invoiceDetail.ItemExtin.UDF12 = "";
                    invoiceDetail.ItemExtin.UDF13 = "";
                    invoiceDetail.ItemExtin.UDF14 = "";
                    invoiceDetail.ItemExtin.UDF15 = "";
                    invoiceDetail.ItemExtin.UDF16 = "";
                    invoiceDetail.ItemExtin.UDF17 = "";
                    invoiceDetail.ItemExtin.UDF18 = "";
                    invoiceDetail.ItemExtin.UDF19 = "";
                    invoiceDetail.ItemExtin.UDF20 = "";
                    // Up to five line attributes map by position to Attribute1 to Attribute5
                    // through GetAlignID. Extra entries are ignored, and Attributes 6 to 10 are
                    // cleared below.
                    if (item_detail.attribute_list != null)
                    {
                        if (item_detail.attribute_list.Count > 0)
                        {
                            invoiceDetail.ItemSDAttributes.Attribute1.id = GetAlignID(item_detail.attribute_list[0]);
                        }
                        if (item_detail.attribute_list.Count > 1)
                        {
                            invoiceDetail.ItemSDAttributes.Attribute2.id = GetAlignID(item_detail.attribute_list[1]);
                        }
                        if (item_detail.attribute_list.Count > 2)
                        {
                            invoiceDetail.ItemSDAttributes.Attribute3.id = GetAlignID(item_detail.attribute_list[2]);
                        }
                        if (item_detail.attribute_list.Count > 3)
                        {
                            invoiceDetail.ItemSDAttributes.Attribute4.id = GetAlignID(item_detail.attribute_list[3]);
                        }
                        if (item_detail.attribute_list.Count > 4)
                        {
                            invoiceDetail.ItemSDAttributes.Attribute5.id = GetAlignID(item_detail.attribute_list[4]);
                        }
                    }

                    invoiceDetail.ItemSDAttributes.Attribute6.id = "";
                    invoiceDetail.ItemSDAttributes.Attribute7.id = "";
                    invoiceDetail.ItemSDAttributes.Attribute8.id = "";
                    invoiceDetail.ItemSDAttributes.Attribute9.id = "";
                    invoiceDetail.ItemSDAttributes.Attribute10.id = "";
                    invoiceDetail.Remark = item_detail.remark;
                    invoiceDetail.GPackUnit.id = "";
                    // The pack unit's id is taken from the source. The larger pack unit and its
                    // quantity are sent empty and 0.
                    invoiceDetail.PackUnit.id = GetAlignID(item_detail.pack_unit);
                    invoiceDetail.PrintName = item_detail.print_description;
                    // The effective rate is copied as the source computed it, alongside the plain
                    // rate set earlier.
                    invoiceDetail.EffectiveRate = item_detail.effective_rate;
                    invoiceDetail.ItemCostPrice = 0;
                    invoiceDetail.ItemDetailCustomFields.AssetNo.id = "";
                    invoiceDetail.ItemDetailCustomFields.PurchaseItem.id = "";
                    invoiceDetail.ItemDetailCustomFields.GRNShortageItem.id = "";
                    invoiceDetail.UniqueSerialNo = "";
                    invoiceDetail.UniqueSerialValue = 0;
                    invoiceDetail.ItemDetailCustomFields.AssetGrossValue = 0;
                    invoiceDetail.ItemDetailCustomFields.AssetDepericiation = 0;
                    invoiceDetail.ItemDetailCustomFields.JobCardNo = "";
                    invoiceDetail.ItemDetailCustomFields.AgainstActivity.id = "";
                    invoiceDetail.ItemDetailCustomFields.AgainstRMIssue.id = "";
                    invoiceDetail.ItemDetailCustomFields.PackingType.id = "";
                    invoiceDetail.ExpectedDeliveryDate = "";
                    invoiceDetail.DeliveryRequiredBy = "";
                    invoiceDetail.UrgencyLevel = 0;
                    invoiceDetail.Rack.id = "";
                    invoiceDetail.Bin.id = "";
                    invoiceDetail.ItemDetailCustomFields.WDMetalRate = 0;
                    invoiceDetail.ItemDetailCustomFields.WDFabRate = 0;
                    invoiceDetail.ItemDetailCustomFields.MultiDetailRatio = "";
                    invoiceDetail.ItemDetailCustomFields.WDInsRate = 0;
                    invoiceDetail.ItemDetailCustomFields.StructureRate = 0;
                    invoiceDetail.ItemDetailCustomFields.CompositeParent.id = "";
                    invoiceDetail.ItemDetailCustomFields.BodycareMultiDetailInputType = LANRERIABodyCareInputQty.NA;
                    // GST rates and amounts are copied split as the source provides them. No check
                    // ties them to TaxRate or TaxAmount.
                    invoiceDetail.BillingInfo.CGSTRate = item_detail.cgst_tax_rate;
                    invoiceDetail.BillingInfo.CGSTAmount = item_detail.cgst_tax_amount;
                    invoiceDetail.BillingInfo.SGSTRate = item_detail.sgst_tax_rate;
                    invoiceDetail.BillingInfo.SGSTAmount = item_detail.sgst_tax_amount;
                    invoiceDetail.BillingInfo.IGSTRate = item_detail.igst_tax_rate;
                    invoiceDetail.BillingInfo.IGSTAmount = item_detail.igst_tax_amount;
                    invoiceDetail.ItemDetailCustomFields.SellerexAutoRateList.id = "";
                    invoiceDetail.ItemDetailCustomFields.TelrerexRateCalculateOn = LANRERIATelrerexRateCalculateOn.NA;
                    invoiceDetail.ItemDetailCustomFields.ProductionProcess.id = "";
                    invoiceDetail.ItemDetailCustomFields.GarBuyerOrderID = "";
                    invoiceDetail.ItemDetailCustomFields.MainItemID = "";
                    invoiceDetail.ItemDetailCustomFields.MainSubItemID = "";
                    invoiceDetail.ItemDetailCustomFields.MainQty = 0;
                    invoiceDetail.ItemDetailCustomFields.ProcessID = "";
                    invoiceDetail.ItemDetailCustomFields.ProcessRate = 0;
                    invoiceDetail.ItemDetailCustomFields.CostSheetConvRate = 0;
                    invoiceDetail.ItemDetailCustomFields.CostSheetRate = 0;
                    invoiceDetail.ItemDetailCustomFields.CostSheetCDPer = 0;
                    invoiceDetail.ItemDetailCustomFields.POItemID = "";
                    invoiceDetail.ItemDetailCustomFields.POID = "";

                    // Each source multi-detail becomes one local multi-detail. It carries the text
                    // values imei1 to imei3, the quantities, the line's item and sub item, the
                    // document branch and the header godown.
                    if (item_detail.multi_details != null)
                    {
                        foreach (var multiDetail in item_detail.multi_details)
                        {
                            LANRERIAWebDocMultiDetail invoiceMultiDetail = new LANRERIAWebDocMultiDetail();
                            invoiceMultiDetail.Attibute1.name = multiDetail.imei1;
                            invoiceMultiDetail.Attibute2.name = multiDetail.imei2;
                            invoiceMultiDetail.Attibute3.name = multiDetail.imei3;
                            // DocQty and StkQty both take the multi-detail's qty, matching how the
                            // parent line sets its own quantities.
                            invoiceMultiDetail.DocQty = multiDetail.qty;
                            invoiceMultiDetail.StkQty = multiDetail.qty;
                            invoiceMultiDetail.PackQty = multiDetail.pack_qty;
                            // These IDs are read back from objects already filled above. Item,
                            // SubItem, Branch and the header Godown must be set before this loop
                            // runs.
                            invoiceMultiDetail.itemID = GetAlignID(invoiceDetail.Item);
                            invoiceMultiDetail.subItemID = GetAlignID(invoiceDetail.SubItem);
                            if (webInvoiceInfo.CommonInfo != null)
                            {
                                invoiceMultiDetail.branchID = GetAlignID(webInvoiceInfo.CommonInfo.Branch);
                            }
                            invoiceMultiDetail.godownID = webInvoiceInfo.Godown.id;
                            invoiceDetail.MultiDetail.Add(invoiceMultiDetail);
                        }
                    }

                    // No scheduling detail is sent. The finished line is then appended in source
                    // order.
                    invoiceDetail.SchedulingDetail = null;
                    webInvoiceInfo.Detail.Add(invoiceDetail);
                }
            }

            // Attachments are copied only when the source list is non-empty, into a new list.
            // Otherwise AttachmentDetail keeps its constructed value.
            if (align_info.attachments != null && align_info.attachments.Count > 0)
            {
                webInvoiceInfo.CommonInfo.AttachmentDetail = new List<LANRERIAWebAttachmentInfo>();
                foreach (var attchment in align_info.attachments)
                {
                    LANRERIAWebAttachmentInfo webAttachmentInfo = new LANRERIAWebAttachmentInfo();
                    webAttachmentInfo.Description = attchment.description;
                    webAttachmentInfo.FileName = attchment.file_name;
                    webAttachmentInfo.Attachment = attchment.attachment;
                    webInvoiceInfo.CommonInfo.AttachmentDetail.Add(webAttachmentInfo);
                }
            }
            // The object returned here can still have empty IDs wherever source references were
            // null.
            return webInvoiceInfo;
        }

        /// <summary>
        /// Builds a LANRERIAWebOrderInfo from the same AbIInvoice source shape. Unlike the invoice
        /// builder, it reads no billing setup and copies the three misc charges straight into Misc1
        /// to Misc3. It also sets the financial and stock exclude flags to NO, sends no TDS, links
        /// no parent documents, and treats SALES_ESTIMATE as a sales type for the unit fallback.
        /// Returns null with strErrorInfo set when an item master query reports an error. Items
        /// without a master row are skipped.
        /// </summary>
        internal static LANRERIAWebOrderInfo GetLANRERIAOrder(APIExtendedData apiData, LANRERIAMenuMaster VType, AbIInvoice align_info, out string strErrorInfo)
        {
            LANRERIAWebOrderInfo webInvoiceInfo = new LANRERIAWebOrderInfo();
            strErrorInfo = string.Empty;
            webInvoiceInfo.CommonInfo.ID = align_info.id;
            webInvoiceInfo.CommonInfo.VType = VType;
            webInvoiceInfo.CommonInfo.Branch.id = GetAlignID(align_info.location);
            webInvoiceInfo.CommonInfo.Division.id = apiData.division_id;
            webInvoiceInfo.CommonInfo.VDate = align_info.vdate;
            webInvoiceInfo.CommonInfo.DetailDeleteIDs = "";
            // Both exclusion flags are set to NO for orders. The invoice builder leaves them as
            // constructed.
            webInvoiceInfo.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus = LANRERIAYesNo.NO;
            webInvoiceInfo.CommonInfo.VoucherProcessVariables.StockExcludeStatus = LANRERIAYesNo.NO;
            webInvoiceInfo.CommonInfo.VNo.CombineVoucherNumber = "";
            webInvoiceInfo.CommonInfo.VNo.Num = align_info.voucher_number.num;
            webInvoiceInfo.CommonInfo.VNo.Prefix = align_info.voucher_number.prefix;
            webInvoiceInfo.CommonInfo.VNo.Suffix = align_info.voucher_number.suffix;
            webInvoiceInfo.CommonInfo.VNo.DirectAlphaNumericNumber = "";
            webInvoiceInfo.Party.id = GetAlignID(align_info.party);
            webInvoiceInfo.SubParty.id = "";
            webInvoiceInfo.CommonInfo.ReferenceNo = align_info.ref_no;
            webInvoiceInfo.CommonInfo.ReferenceDate = align_info.ref_date;
            webInvoiceInfo.PartyInfo.Salesman.id = GetAlignID(align_info.salesman);
            webInvoiceInfo.PartyInfo.Agent.id = GetAlignID(align_info.agent);
            // Currency is the division's base currency, as in the invoice. The source's
            // conversion_rate is copied alongside it.
            webInvoiceInfo.Currency.id = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo).General.BaseCurrencyID;
            webInvoiceInfo.ConvRate = align_info.conversion_rate;
            webInvoiceInfo.CommonInfo.Narration = align_info.remark;
            // The branch the order is for, the source godown, the brand and the work order
            // description have no source and are sent empty.
            webInvoiceInfo.ForBranch.id = "";
            webInvoiceInfo.Godown.id = GetAlignID(align_info.warehouse);
            webInvoiceInfo.FromGodown.id = "";
            webInvoiceInfo.Brand.id = "";
            webInvoiceInfo.WorkOrderDescription = "";

            // With no billing setup here, the source's three misc value and rate pairs go straight
            // to slots 1 to 3, and slots 4 to 10 are zeroed. Example: misc2_value 50 at rate 5
            // becomes Misc2Value 50 and Misc2Percent 5, whatever the setup says.
            if (align_info.document_billing_charges != null)
            {
                webInvoiceInfo.BillingInfo.SaleValue = align_info.document_billing_charges.bill_value;
                webInvoiceInfo.BillingInfo.Taxable = align_info.document_billing_charges.taxable_total;
                webInvoiceInfo.BillingInfo.TaxCode.id = "";
                webInvoiceInfo.BillingInfo.TaxAmount = align_info.document_billing_charges.tax_amount_total;
                webInvoiceInfo.BillingInfo.TaxRate = 0;
                webInvoiceInfo.BillingInfo.PromDiscount1 = align_info.document_billing_charges.item_PromoDiscount_total;
                webInvoiceInfo.BillingInfo.CardDiscount = 0;
                webInvoiceInfo.BillingInfo.PromDiscount1Percent = 0;
                webInvoiceInfo.BillingInfo.CardDiscountPercentage = 0;
                webInvoiceInfo.BillingInfo.Discount1Value = 0;
                webInvoiceInfo.BillingInfo.Discount2Value = 0;
                webInvoiceInfo.BillingInfo.Misc1Value = align_info.document_billing_charges.misc1_value;
                webInvoiceInfo.BillingInfo.Misc2Value = align_info.document_billing_charges.misc2_value;
                webInvoiceInfo.BillingInfo.Misc3Value = align_info.document_billing_charges.misc3_value;
                webInvoiceInfo.BillingInfo.Misc4Value = 0;
                webInvoiceInfo.BillingInfo.Misc5Value = 0;
                webInvoiceInfo.BillingInfo.Misc6Value = 0;
                webInvoiceInfo.BillingInfo.Misc7Value = 0;
                webInvoiceInfo.BillingInfo.Misc8Value = 0;
                webInvoiceInfo.BillingInfo.Misc9Value = 0;
                webInvoiceInfo.BillingInfo.Misc10Value = 0;
                webInvoiceInfo.BillingInfo.Misc1Percent = align_info.document_billing_charges.misc1_rate;
                webInvoiceInfo.BillingInfo.Misc2Percent = align_info.document_billing_charges.misc2_rate;
                webInvoiceInfo.BillingInfo.Misc3Percent = align_info.document_billing_charges.misc3_rate;
                webInvoiceInfo.BillingInfo.Misc4Percent = 0;
                webInvoiceInfo.BillingInfo.Misc5Percent = 0;
                webInvoiceInfo.BillingInfo.Misc6Percent = 0;
                webInvoiceInfo.BillingInfo.Misc7Percent = 0;
                webInvoiceInfo.BillingInfo.Misc8Percent = 0;
                webInvoiceInfo.BillingInfo.Misc9Percent = 0;
                webInvoiceInfo.BillingInfo.Misc10Percent = 0;
                webInvoiceInfo.BillingInfo.Discount1Percent = 0;
                webInvoiceInfo.BillingInfo.Discount2Percent = 0;
                webInvoiceInfo.BillingInfo.TCSPercentage = 0;
                webInvoiceInfo.BillingInfo.ClaimedAmount = 0;
                webInvoiceInfo.BillingInfo.ClaimedPercentage = 0;
                webInvoiceInfo.BillingInfo.AdvanceAmount = 0;
                webInvoiceInfo.BillingInfo.AdvancePercentage = 0;
                webInvoiceInfo.BillingInfo.Retention1Amount = 0;
                webInvoiceInfo.BillingInfo.Retention1Per = 0;
                webInvoiceInfo.BillingInfo.Retention2Amount = 0;
                webInvoiceInfo.BillingInfo.Retention2Per = 0;
                webInvoiceInfo.BillingInfo.CardDiscount = 0;
                webInvoiceInfo.BillingInfo.CardDiscountPercentage = 0;
                webInvoiceInfo.BillingInfo.CessValue = align_info.document_billing_charges.cess_amount_total;
                webInvoiceInfo.BillingInfo.RetentionOther = 0;
                webInvoiceInfo.BillingInfo.RetentionOtherPer = 0;
                webInvoiceInfo.BillingInfo.AssessibleValue = 0;
                webInvoiceInfo.BillingInfo.TCSValue = 0;
                // Bill amount and round-off are copied, and net amount is sent as 0, as in the
                // invoice builder.
                webInvoiceInfo.BillingInfo.BillAmount = align_info.document_billing_charges.bill_amount;
                webInvoiceInfo.BillingInfo.RoundOffValue = align_info.document_billing_charges.round_off;
                webInvoiceInfo.BillingInfo.BillNetAmount = 0;
            }

            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Advance.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionPAC.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionFAC.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Progressive.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionOthers.PayPercentage = 0;
            webInvoiceInfo.PartyInfo.PartyUDF.UDF1 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF2 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF3 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF4 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF5 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF6 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF7 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF8 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF9 = "";
            webInvoiceInfo.PartyInfo.PartyUDF.UDF10 = "";
            // Addresses are mapped as in the invoice. The shipping address fills both the delivery
            // address and the end user's first line.
            webInvoiceInfo.PartyInfo.Address = align_info.billing_address;
            webInvoiceInfo.PartyInfo.DeliveryAddress = align_info.shipping_address;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Advance.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.Progressive.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionPAC.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionFAC.CreditDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionOthers.CreditDays = 0;
            webInvoiceInfo.PartyInfo.Guarantor.id = "";
            webInvoiceInfo.PartyInfo.SubGuarantor.id = "";
            webInvoiceInfo.PartyInfo.ContactPerson.id = "";
            // Place of supply takes party_state_id, but the end user's state below is left empty,
            // unlike the invoice.
            webInvoiceInfo.PartyInfo.PlaceOfSupply.id = align_info.party_state_id;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionPAC.RetDueDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionFAC.RetDueDays = 0;
            webInvoiceInfo.PartyInfo.MultiPartPayTerms.RetentionOthers.RetDueDays = 0;
            webInvoiceInfo.PartyInfo.LCDate = "";
            webInvoiceInfo.PartyInfo.LC.id = "";
            webInvoiceInfo.PartyInfo.PayTerms = GetAlignID(align_info.payment_term);
            webInvoiceInfo.PartyInfo.PaymentMode = "";
            // The end user name is left empty for orders. The invoice takes it from the contact
            // person.
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Name = "";
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Address1 = align_info.shipping_address;
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Address2 = "";
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.Address3 = "";
            // Uses the same PIN rule as the invoice: the six characters after "PIN:" are copied,
            // so "PIN:123456" gives "123456".
            if (align_info.shipping_address.Contains("PIN:"))
            {
                webInvoiceInfo.PartyInfo.PartyEndUserDetail.PIN = align_info.shipping_address.Substring(align_info.shipping_address.IndexOf("PIN:") + 4, 6);
            }
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.City = "";
            webInvoiceInfo.PartyInfo.PartyEndUserDetail.State.id = "";
            // Optional logistic block. Without it, transporter, charge type, port and weight
            // fields keep their constructed values.
            if (align_info.logistic != null)
            {
                webInvoiceInfo.LogisticInfo.TransporterRecpNo = align_info.logistic.shipping_tracking_no;
                webInvoiceInfo.LogisticInfo.TransporterRecpDate = align_info.logistic.shipping_date;
                webInvoiceInfo.LogisticInfo.Transporter.id = GetAlignID(align_info.logistic.shipping_company);
                webInvoiceInfo.LogisticInfo.Destination = align_info.logistic.destination;
                webInvoiceInfo.LogisticInfo.Vehicle = align_info.logistic.vehicle_no;
                webInvoiceInfo.LogisticInfo.DocumentThrough = align_info.logistic.document_through;
                webInvoiceInfo.LogisticInfo.BillOfEntryNo = align_info.logistic.bill_of_entry_no;
                webInvoiceInfo.LogisticInfo.BillOfEntryDate = align_info.logistic.bill_of_entry_date;
                webInvoiceInfo.LogisticInfo.EWayBillDate = align_info.logistic.eway_bill_date;
                webInvoiceInfo.LogisticInfo.EWayValidUpto = align_info.logistic.eway_valid_upto;
                webInvoiceInfo.LogisticInfo.Distance = LANRERIAConvert.ToInt32(align_info.logistic.distance);
                // Uses the same 0 to 5 code mapping as the invoice builder. Other codes leave the
                // charge type unassigned.
                switch (LANRERIAConvert.ToInt32(align_info.logistic.shipping_charge_type))
                {
                    case 0:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.N_A;
                        break;
                    case 1:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.UNPAID;
                        break;
                    case 2:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.PAID;
                        break;
                    case 3:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.INCLUDED;
                        break;
                    case 4:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.COD;
                        break;
                    case 5:
                        webInvoiceInfo.LogisticInfo.TransportationChargesType = LANRERIATransportationCharges.ONLINE_PAYMENT;
                        break;
                }
                webInvoiceInfo.LogisticInfo.TransportationAmount = align_info.logistic.shipping_charges;
                webInvoiceInfo.LogisticInfo.NoOfBoxes_Packets = align_info.logistic.no_of_packet;
                webInvoiceInfo.LogisticInfo.PortOfDischarge = align_info.logistic.port_of_discharge;
                // As in the invoice, the local port of loading takes the source field
                // port_of_landing.
                webInvoiceInfo.LogisticInfo.PortOfLoading = align_info.logistic.port_of_landing;
                webInvoiceInfo.LogisticInfo.TotalNetWeight = align_info.logistic.weight;
            }
            webInvoiceInfo.LogisticInfo.BillOfEntryValue = 0;
            webInvoiceInfo.LogisticInfo.TelrerexVehicleEntry.id = "";
            webInvoiceInfo.LogisticInfo.VehicleCategory.id = "";
            webInvoiceInfo.LogisticInfo.DeliveryPriority.id = "";
            webInvoiceInfo.LogisticInfo.ExportLicense.id = "";
            webInvoiceInfo.PartyInfo.PrintFormat.id = "";
            webInvoiceInfo.PartyInfo.PartyBank.id = "";
            webInvoiceInfo.LogisticInfo.TimeOfInvoice = "";
            webInvoiceInfo.LogisticInfo.TimeOfRemoval = "";

            // The first five source UDF strings fill UDF1 to UDF5 by position. Missing positions
            // stay as constructed, and extra entries are ignored.
            if (align_info.udf_list != null)
            {
                if (align_info.udf_list.Count > 0)
                {
                    webInvoiceInfo.DocumentUDF.UDF1 = align_info.udf_list[0];
                }
                if (align_info.udf_list.Count > 1)
                {
                    webInvoiceInfo.DocumentUDF.UDF2 = align_info.udf_list[1];
                }
                if (align_info.udf_list.Count > 2)
                {
                    webInvoiceInfo.DocumentUDF.UDF3 = align_info.udf_list[2];
                }
                if (align_info.udf_list.Count > 3)
                {
                    webInvoiceInfo.DocumentUDF.UDF4 = align_info.udf_list[3];
                }
                if (align_info.udf_list.Count > 4)
                {
                    webInvoiceInfo.DocumentUDF.UDF5 = align_info.udf_list[4];
                }
            }

            webInvoiceInfo.DocumentUDF.UDF6 = "";
            webInvoiceInfo.DocumentUDF.UDF7 = "";
            webInvoiceInfo.DocumentUDF.UDF8 = "";
            webInvoiceInfo.DocumentUDF.UDF9 = "";
            webInvoiceInfo.DocumentUDF.UDF10 = "";
            webInvoiceInfo.DocumentUDF.UDF11 = "";
            webInvoiceInfo.DocumentUDF.UDF12 = "";
            webInvoiceInfo.DocumentUDF.UDF13 = "";
            webInvoiceInfo.DocumentUDF.UDF14 = "";
            webInvoiceInfo.DocumentUDF.UDF15 = "";
            webInvoiceInfo.DocumentUDF.UDF16 = "";
            webInvoiceInfo.DocumentUDF.UDF17 = "";
            webInvoiceInfo.DocumentUDF.UDF18 = "";
            webInvoiceInfo.DocumentUDF.UDF19 = "";
            webInvoiceInfo.DocumentUDF.UDF20 = "";
            webInvoiceInfo.LogisticInfo.OriginCountry = new IDName();
            webInvoiceInfo.LogisticInfo.DestinationCountry = new IDName();
            webInvoiceInfo.LogisticInfo.ClearingForwardingAgent = new IDName();
            webInvoiceInfo.LogisticInfo.ShippingAgent = new IDName();
            webInvoiceInfo.LogisticInfo.TotalCBM = 0;
            webInvoiceInfo.LogisticInfo.VolumeWeight = 0;
            webInvoiceInfo.LogisticInfo.TotalGrossWt = 0;
            webInvoiceInfo.LogisticInfo.Marka = "";
            webInvoiceInfo.LogisticInfo.INCOTerms = FCAINCOTerms.NA;
            webInvoiceInfo.LogisticInfo.INCOPlace = "";
            webInvoiceInfo.LogisticInfo.DutyDrawBack = "";
            webInvoiceInfo.LogisticInfo.FocusLicenseValue = 0;
            webInvoiceInfo.LogisticInfo.DispatchMode = "";
            webInvoiceInfo.GSTType = align_info.gst_type;
            webInvoiceInfo.DocumentExtraInfo.AgDocNo = "";
            webInvoiceInfo.DocumentExtraInfo.AgDocDate = "";
            webInvoiceInfo.DocumentExtraInfo.AgGENo = "";
            webInvoiceInfo.DocumentExtraInfo.AgGEDate = "";
            webInvoiceInfo.DocumentExtraInfo.AgGE.id = "";
            webInvoiceInfo.DocumentExtraInfo.AgAlertNo = "";
            webInvoiceInfo.DocumentExtraInfo.AgAlertDate = "";
            webInvoiceInfo.DocumentExtraInfo.AgAlert.id = "";
            webInvoiceInfo.DocumentExtraInfo.PostingOption = LANRERIAPostingOption.NA;
            // AutoExpiryDate is cleared for orders only. The invoice builder does not touch it.
            webInvoiceInfo.DocumentExtraInfo.AutoExpiryDate = "";
            webInvoiceInfo.DocumentExtraInfo.KanTransportationMode = ZennorexTransportationMode.NA;
            webInvoiceInfo.DocumentExtraInfo.KanVehicleType = ZennorexVehicleType.NA;
            webInvoiceInfo.DocumentExtraInfo.KanDestination.id = "";
            webInvoiceInfo.DocumentExtraInfo.DocumentGateEntry.id = "";
            // The category's id becomes the order classification, as in the invoice.
            webInvoiceInfo.CommonInfo.Classification.id = GetAlignID(align_info.category);
            webInvoiceInfo.DocumentExtraInfo.RateList.id = "";
            webInvoiceInfo.DocumentExtraInfo.DiscountCategory.id = "";
            webInvoiceInfo.DocumentExtraInfo.TotalDocQty = 0;
            webInvoiceInfo.DocumentExtraInfo.TotalStkQty = 0;
            webInvoiceInfo.DocumentExtraInfo.TotalPackQty = 0;
            webInvoiceInfo.DocumentExtraInfo.TotalGPackQty = 0;
            // Ledger attributes map by position to Attribute1 to Attribute5, with 6 to 10 blanked
            // below.
            if (align_info.ledger_attribute_list != null)
            {
                if (align_info.ledger_attribute_list.Count > 0)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute1.id = GetAlignID(align_info.ledger_attribute_list[0]);
                }
                if (align_info.ledger_attribute_list.Count > 1)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute2.id = GetAlignID(align_info.ledger_attribute_list[1]);
                }
                if (align_info.ledger_attribute_list.Count > 2)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute3.id = GetAlignID(align_info.ledger_attribute_list[2]);
                }
                if (align_info.ledger_attribute_list.Count > 3)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute4.id = GetAlignID(align_info.ledger_attribute_list[3]);
                }
                if (align_info.ledger_attribute_list.Count > 4)
                {
                    webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute5.id = GetAlignID(align_info.ledger_attribute_list[4]);
                }
            }

            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute6.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute7.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute8.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute9.id = "";
            webInvoiceInfo.CommonInfo.PostingGLLedgerAttributes.Attribute10.id = "";
            // The order carries no tender lines. Bill adjustments are not set here.
            webInvoiceInfo.TenderDetail = null;

            // The voucher date is formatted once for the HSN tax lookup in every item query, as in
            // the invoice builder.
            DateTime dVDate = LANRERIAConvert.ToDateTimeFromString(align_info.vdate);
            string sDate = FWUtilityFunction.GetDate(dVDate);
            if (align_info.item_detail != null)
            {
                foreach (AbItemDetail item_detail in align_info.item_detail)
                {
                    LANRERIAWebDocItemDetail orderDetail = new LANRERIAWebDocItemDetail();
                    orderDetail.ID = item_detail.id;
                    orderDetail.Item.id = GetAlignID(item_detail.item);
                    orderDetail.SubItem.id = GetAlignID(item_detail.sub_item);
                    orderDetail.UPC.id = "";
                    // Uses the same item master lookup as the invoice: units plus the HSN tax code
                    // in force on the voucher date, with the item id quoted through EscapeSqlText.
                    DataSet dsMiscItemUnit = FWDataFunctions.GetMiscData(
                                    "Select I.InventoryUnitID, Det.TaxcodeID, I.SalesUnitID, I.PurchaseUnitID  " +
                                    " From MstItem I " +
                                    " LEFT OUTER JOIN MstHSNTaxDetail Det ON Det.ID = (Select Top 1 ID From MstHSNTaxDetail Where MasterID = I.HSNCodeID And EffectiveFrom <= " + sDate + " Order By EffectiveFrom Desc limit 1) " +
                                    " LEFT OUTER JOIN MstTaxCode ON MstTaxCode.ID = Det.TaxcodeID " +
                                    " Where I.ID = '" + EscapeSqlText(orderDetail.Item.id) + "'",
                                                                                                apiData.db_name, out strErrorInfo, true);
                    // A query error discards the order and returns null with the message.
                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }
                    // An item with no master row is skipped silently, so the order can have fewer
                    // lines than the source.
                    if (LANRERIAValidateData.IsNotValidDataSet(dsMiscItemUnit))
                    {
                        continue;
                    }
                    DataRow rowMiscItemUnit = dsMiscItemUnit.Tables[0].Rows[0];
                    // The source unit is kept when it is a valid GUID. Otherwise the fallback
                    // below chooses a unit by VType.
                    orderDetail.DocUnit.id = GetAlignID(item_detail.unit);
                    if (!LANRERIAValidateData.IsValidGUID(orderDetail.DocUnit.id))
                    {
                        // SALES_ORDER and SALES_ESTIMATE take the sales unit here, PURCHASE_ORDER
                        // takes the purchase unit, and any other type takes the inventory unit.
                        if (VType == LANRERIAMenuMaster.SALES_ORDER || VType == LANRERIAMenuMaster.SALES_ESTIMATE)
                        {
                            orderDetail.DocUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["SalesUnitID"]);
                        }
                        else if (VType == LANRERIAMenuMaster.PURCHASE_ORDER)
                        {
                            orderDetail.DocUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["PurchaseUnitID"]);
                        }
                        else
                        {
                            orderDetail.DocUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["InventoryUnitID"]);
                        }
                        // As in the invoice, the inventory unit is set on ItemUIProperty only when
                        // the fallback ran.
                        orderDetail.ItemUIProperty.InventoryUnit.id = LANRERIAConvert.ToString(rowMiscItemUnit["InventoryUnitID"]);
                    }
                    orderDetail.LineLevelPostingGL.PostingGL.id = GetAlignID(item_detail.posting_gl);
                    orderDetail.LineLevelPostingGL.PostingSL.id = "";
                    orderDetail.LineLevelPostingGL.InventoryGL.id = "";
                    orderDetail.LineLevelPostingGL.InventorySL.id = "";
                    orderDetail.LineLevelPostingGL.COGSGL.id = "";
                    orderDetail.LineLevelPostingGL.COGSSL.id = "";
                    orderDetail.Sequence = 0;
                    // Document and stock quantities both take the source qty with no unit
                    // conversion.
                    orderDetail.DocQty = item_detail.qty;
                    orderDetail.ItemDetailCustomFields.ProcessRemark = "";
                    orderDetail.ItemDetailCustomFields.ProcessStatus = 0;
                    orderDetail.ItemDetailCustomFields.ProcessDate = "";
                    orderDetail.ItemDetailCustomFields.ProcessBy.id = "";
                    orderDetail.StkQty = item_detail.qty;
                    orderDetail.GPackQty = 0;
                    orderDetail.PackQty = item_detail.pack_qty;
                    orderDetail.Rate = item_detail.rate;
                    orderDetail.Amount = item_detail.amount;
                    orderDetail.BillingInfo.Taxable = item_detail.taxable;
                    orderDetail.BillingInfo.TaxCode.id = GetAlignID(item_detail.tax);
                    // When the source tax reference is not a valid GUID, the HSN tax code from the
                    // master row is used. It may be empty.
                    if (!LANRERIAValidateData.IsValidGUID(orderDetail.BillingInfo.TaxCode.id))
                    {
                        orderDetail.BillingInfo.TaxCode.id = LANRERIAConvert.ToString(rowMiscItemUnit["TaxcodeID"]);
                    }
                    orderDetail.BillingInfo.TaxAmount = item_detail.tax_amount;
                    orderDetail.BillingInfo.TaxRate = item_detail.tax_rate;
                    orderDetail.BillingInfo.Discount1Value = 0;
                    orderDetail.BillingInfo.Discount2Value = 0;
                    // The line's misc values go straight to slots 1 to 3 by position, with slots 4
                    // to 10 zeroed. The matching percents are set further down.
                    orderDetail.BillingInfo.Misc1Value = item_detail.misc1_value;
                    orderDetail.BillingInfo.Misc2Value = item_detail.misc2_value;
                    orderDetail.BillingInfo.Misc3Value = item_detail.misc3_value;
                    orderDetail.BillingInfo.Misc4Value = 0;
                    orderDetail.BillingInfo.Misc5Value = 0;
                    orderDetail.BillingInfo.Misc6Value = 0;
                    orderDetail.BillingInfo.Misc7Value = 0;
                    orderDetail.BillingInfo.Misc8Value = 0;
                    orderDetail.BillingInfo.Misc9Value = 0;
                    orderDetail.BillingInfo.Misc10Value = 0;
                    orderDetail.GrossWt = item_detail.gross;
                    orderDetail.TareWt = item_detail.tare;
                    // NetWt is sent as 0 and not computed from the gross and tare copied just
                    // above.
                    orderDetail.NetWt = 0;
                    orderDetail.BillingInfo.TCSValue = 0;
                    orderDetail.MRP = 0;
                    orderDetail.MRPValue = 0;
                    orderDetail.RowStatus = LANRERIADocumentStatus.NA;
                    orderDetail.BillingInfo.AssessibleValue = 0;
                    orderDetail.ExtraTolerencePer = 0;
                    orderDetail.ItemDetailCustomFields.GarProcessLoss = 0;
                    orderDetail.ItemDetailCustomFields.GarGrossWeight = 0;
                    orderDetail.ItemDetailCustomFields.GarRateOnGross = 0;
                    orderDetail.ItemDetailCustomFields.CostSheet.id = "";
                    orderDetail.ItemDetailCustomFields.CostSheetCurrency.id = "";
                    // Uses the same ri_tag rule as invoice lines: 0 gives RECEIPT and any other
                    // value gives ISSUE.
                    if (LANRERIAConvert.ToInt32(item_detail.ri_tag) == 0)
                    {
                        orderDetail.ReceiptIssue = LANRERIAReceiptIssue.RECEIPT;
                    }
                    else
                    {
                        orderDetail.ReceiptIssue = LANRERIAReceiptIssue.ISSUE;
                    }
                    orderDetail.ItemDetailProcess.IGSTGL.id = GetAlignID(item_detail.igst_ledger);
                    orderDetail.ItemDetailProcess.CGSTGL.id = GetAlignID(item_detail.cgst_ledger);
                    orderDetail.ItemDetailProcess.SGSTGL.id = GetAlignID(item_detail.sgst_ledger);
                    orderDetail.Godown.id = "";
                    orderDetail.ItemExtin.UDF1 = item_detail.item_master_udf1;
                    orderDetail.ItemExtin.UDF2 = item_detail.item_master_udf2;
                    orderDetail.ItemExtin.UDF3 = item_detail.item_master_udf3;
                    orderDetail.ItemExtin.UDF4 = item_detail.item_master_udf4;
                    orderDetail.ItemExtin.UDF5 = item_detail.item_master_udf5;
                    orderDetail.ItemExtin.UDF6 = "";
                    orderDetail.ItemExtin.UDF7 = "";
                    orderDetail.ItemExtin.UDF8 = "";
                    orderDetail.ItemExtin.UDF9 = "";
                    orderDetail.ItemExtin.UDF10 = "";
                    orderDetail.ItemExtin.UDF11 = "";
                    orderDetail.ItemExtin.UDF12 = "";
                    orderDetail.ItemExtin.UDF13 = "";
                    orderDetail.ItemExtin.UDF14 = "";
                    orderDetail.ItemExtin.UDF15 = "";
                    orderDetail.ItemExtin.UDF16 = "";
                    orderDetail.ItemExtin.UDF17 = "";
                    orderDetail.ItemExtin.UDF18 = "";
                    orderDetail.ItemExtin.UDF19 = "";
                    orderDetail.ItemExtin.UDF20 = "";
                    orderDetail.BillingInfo.Discount1Percent = 0;
                    orderDetail.BillingInfo.Discount2Percent = 0;
                    orderDetail.BillingInfo.Misc1Percent = item_detail.misc1_rate;
                    orderDetail.BillingInfo.Misc2Percent = item_detail.misc2_rate;
                    orderDetail.BillingInfo.Misc3Percent = item_detail.misc3_rate;
                    orderDetail.BillingInfo.Misc4Percent = 0;
                    orderDetail.BillingInfo.Misc5Percent = 0;
                    orderDetail.BillingInfo.Misc6Percent = 0;
                    orderDetail.BillingInfo.Misc7Percent = 0;
                    orderDetail.BillingInfo.Misc8Percent = 0;
                    orderDetail.BillingInfo.Misc9Percent = 0;
                    orderDetail.BillingInfo.Misc10Percent = 0;
                    orderDetail.BillingInfo.TCSPercentage = 0;
                    // Line attributes map by position to Attribute1 to Attribute5, as in the
                    // invoice.
                    if (item_detail.attribute_list != null)
                    {
                        if (item_detail.attribute_list.Count > 0)
                        {
                            orderDetail.ItemSDAttributes.Attribute1.id = GetAlignID(item_detail.attribute_list[0]);
                        }
                        if (item_detail.attribute_list.Count > 1)
                        {
                            orderDetail.ItemSDAttributes.Attribute2.id = GetAlignID(item_detail.attribute_list[1]);
                        }
                        if (item_detail.attribute_list.Count > 2)
                        {
                            orderDetail.ItemSDAttributes.Attribute3.id = GetAlignID(item_detail.attribute_list[2]);
                        }
                        if (item_detail.attribute_list.Count > 3)
                        {
                            orderDetail.ItemSDAttributes.Attribute4.id = GetAlignID(item_detail.attribute_list[3]);
                        }
                        if (item_detail.attribute_list.Count > 4)
                        {
                            orderDetail.ItemSDAttributes.Attribute5.id = GetAlignID(item_detail.attribute_list[4]);
                        }
                    }

                    orderDetail.ItemSDAttributes.Attribute6.id = "";
                    orderDetail.ItemSDAttributes.Attribute7.id = "";
                    orderDetail.ItemSDAttributes.Attribute8.id = "";
                    orderDetail.ItemSDAttributes.Attribute9.id = "";
                    orderDetail.ItemSDAttributes.Attribute10.id = "";
                    orderDetail.BillingInfo.ClaimedAmount = 0;
                    orderDetail.BillingInfo.ClaimedPercentage = 0;
                    // The line advance comes from the source, while the order-level advance is
                    // zeroed.
                    orderDetail.BillingInfo.AdvanceAmount = item_detail.advance_amount;
                    orderDetail.BillingInfo.AdvancePercentage = 0;
                    orderDetail.BillingInfo.Retention1Amount = 0;
                    orderDetail.BillingInfo.Retention1Per = 0;
                    orderDetail.BillingInfo.Retention2Amount = 0;
                    orderDetail.BillingInfo.RoundOffValue = 0;
                    orderDetail.BillingInfo.Retention2Per = 0;
                    orderDetail.BillingInfo.PromDiscount1 = item_detail.promo_discount_value;
                    orderDetail.BillingInfo.PromDiscount1Percent = 0;
                    orderDetail.BillingInfo.CardDiscount = 0;
                    orderDetail.BillingInfo.CardDiscountPercentage = 0;
                    orderDetail.Remark = item_detail.remark;
                    orderDetail.GPackUnit.id = "";
                    orderDetail.PackUnit.id = GetAlignID(item_detail.pack_unit);
                    orderDetail.PrintName = item_detail.print_description;
                    orderDetail.EffectiveRate = item_detail.effective_rate;
                    orderDetail.ItemCostPrice = 0;
                    orderDetail.ItemDetailCustomFields.AssetNo.id = "";
                    orderDetail.ItemDetailCustomFields.PurchaseItem.id = "";
                    orderDetail.ItemDetailCustomFields.GRNShortageItem.id = "";
                    orderDetail.UniqueSerialNo = "";
                    orderDetail.UniqueSerialValue = 0;
                    orderDetail.ItemDetailCustomFields.AssetGrossValue = 0;
                    orderDetail.ItemDetailCustomFields.AssetDepericiation = 0;
                    orderDetail.ItemDetailCustomFields.JobCardNo = "";
                    orderDetail.ItemDetailCustomFields.AgainstActivity.id = "";
                    orderDetail.ItemDetailCustomFields.AgainstRMIssue.id = "";
                    orderDetail.ItemDetailCustomFields.PackingType.id = "";
                    orderDetail.ExpectedDeliveryDate = "";
                    orderDetail.DeliveryRequiredBy = "";
                    orderDetail.UrgencyLevel = 0;
                    orderDetail.Rack.id = "";
                    orderDetail.Bin.id = "";
                    orderDetail.ItemDetailCustomFields.WDMetalRate = 0;
                    orderDetail.ItemDetailCustomFields.WDFabRate = 0;
                    orderDetail.BillingInfo.RetentionOther = 0;
                    orderDetail.BillingInfo.RetentionOtherPer = 0;
                    orderDetail.ItemDetailCustomFields.MultiDetailRatio = "";
                    orderDetail.ItemDetailCustomFields.WDInsRate = 0;
                    orderDetail.ItemDetailCustomFields.StructureRate = 0;
                    orderDetail.ItemDetailCustomFields.CompositeParent.id = "";
                    orderDetail.ItemDetailCustomFields.BodycareMultiDetailInputType = LANRERIABodyCareInputQty.NA;
                    // GST split rates and amounts are copied as given, with the cess values after
                    // them.
                    orderDetail.BillingInfo.CGSTRate = item_detail.cgst_tax_rate;
                    orderDetail.BillingInfo.CGSTAmount = item_detail.cgst_tax_amount;
                    orderDetail.BillingInfo.SGSTRate = item_detail.sgst_tax_rate;
                    orderDetail.BillingInfo.SGSTAmount = item_detail.sgst_tax_amount;
                    orderDetail.BillingInfo.IGSTRate = item_detail.igst_tax_rate;
                    orderDetail.BillingInfo.IGSTAmount = item_detail.igst_tax_amount;
                    orderDetail.BillingInfo.CessRate = item_detail.cess_rate;
                    orderDetail.BillingInfo.CessValue = item_detail.cess_amount;
                    orderDetail.ItemDetailCustomFields.SellerexAutoRateList.id = "";
                    orderDetail.ItemDetailCustomFields.TelrerexRateCalculateOn = LANRERIATelrerexRateCalculateOn.NA;
                    orderDetail.ItemDetailCustomFields.ProductionProcess.id = "";
                    orderDetail.ItemDetailCustomFields.GarBuyerOrderID = "";
                    orderDetail.ItemDetailCustomFields.MainItemID = "";
                    orderDetail.ItemDetailCustomFields.MainSubItemID = "";
                    orderDetail.ItemDetailCustomFields.MainQty = 0;
                    orderDetail.ItemDetailCustomFields.ProcessID = "";
                    orderDetail.ItemDetailCustomFields.ProcessRate = 0;
                    orderDetail.ItemDetailCustomFields.CostSheetConvRate = 0;
                    orderDetail.ItemDetailCustomFields.CostSheetRate = 0;
                    orderDetail.ItemDetailCustomFields.CostSheetCDPer = 0;
                    orderDetail.ItemDetailCustomFields.POItemID = "";
                    orderDetail.ItemDetailCustomFields.POID = "";

                    // Multi-details are built as in the invoice, carrying the line's item and sub
                    // item, the document branch and the header godown.
                    if (item_detail.multi_details != null)
                    {
                        foreach (var multiDetail in item_detail.multi_details)
                        {
                            LANRERIAWebDocMultiDetail orderMultiDetail = new LANRERIAWebDocMultiDetail();
                            orderMultiDetail.Attibute1.name = multiDetail.imei1;
                            orderMultiDetail.Attibute2.name = multiDetail.imei2;
                            orderMultiDetail.Attibute3.name = multiDetail.imei3;
                            orderMultiDetail.DocQty = multiDetail.qty;
                            orderMultiDetail.StkQty = multiDetail.qty;
                            orderMultiDetail.PackQty = multiDetail.pack_qty;
                            // Item and SubItem must already be set on the line, because their ids
                            // are read back here.
                            orderMultiDetail.itemID = GetAlignID(orderDetail.Item);
                            orderMultiDetail.subItemID = GetAlignID(orderDetail.SubItem);
                            if (webInvoiceInfo.CommonInfo != null)
                            {
                                orderMultiDetail.branchID = webInvoiceInfo.CommonInfo.Branch.id;
                            }
                            orderMultiDetail.godownID = GetAlignID(webInvoiceInfo.Godown);
                            orderDetail.MultiDetail.Add(orderMultiDetail);
                        }
                    }
                    // Order lines never carry linkage or scheduling detail.
                    orderDetail.LinkageInfo = null;
                    orderDetail.SchedulingDetail = null;
                    webInvoiceInfo.Detail.Add(orderDetail);
                }
            }

            // Attachments are copied only when the source list is non-empty.
            if (align_info.attachments != null && align_info.attachments.Count > 0)
            {
                webInvoiceInfo.CommonInfo.AttachmentDetail = new List<LANRERIAWebAttachmentInfo>();
                foreach (var attchment in align_info.attachments)
                {
                    LANRERIAWebAttachmentInfo webAttachmentInfo = new LANRERIAWebAttachmentInfo();
                    webAttachmentInfo.Description = attchment.description;
                    webAttachmentInfo.FileName = attchment.file_name;
                    webAttachmentInfo.Attachment = attchment.attachment;
                    webInvoiceInfo.CommonInfo.AttachmentDetail.Add(webAttachmentInfo);
                }
            }
            return webInvoiceInfo;
        }

        /// <summary>
        /// Builds a LANRERIAWebMarketPlacePaymentInfo from an AbIMarketPlacePayment. Header fields
        /// are copied, the cash or bank ledger becomes BankGL, and each source line becomes one
        /// detail with its settlement and fee amounts and mapped payment and FA types. NewMode is
        /// passed through to CommonInfo unchanged. No database query is made, nothing here returns
        /// null, and no error is reported to the caller.
        /// </summary>
        internal static LANRERIAWebMarketPlacePaymentInfo GetLANRERIAMarketPlacePayment(APIExtendedData apiData, LANRERIAMenuMaster VType, bool NewMode, AbIMarketPlacePayment align_info)
        {
            LANRERIAWebMarketPlacePaymentInfo webInvoiceInfo = new LANRERIAWebMarketPlacePaymentInfo();
            string strErrorInfo = string.Empty;

            webInvoiceInfo.CommonInfo.ID = align_info.id;
            webInvoiceInfo.CommonInfo.Branch.id = GetAlignID(align_info.location);
            webInvoiceInfo.CommonInfo.VDate = align_info.vdate;
            webInvoiceInfo.CommonInfo.VType = VType;
            webInvoiceInfo.CommonInfo.NewMode = NewMode;
            webInvoiceInfo.CommonInfo.DetailDeleteIDs = "";
            webInvoiceInfo.CommonInfo.Division.id = apiData.division_id;
            webInvoiceInfo.CommonInfo.VoucherProcessVariables.FinancialExcludeStatus = LANRERIAYesNo.NO;
            webInvoiceInfo.CommonInfo.VoucherProcessVariables.StockExcludeStatus = LANRERIAYesNo.NO;
            webInvoiceInfo.CommonInfo.VNo.CombineVoucherNumber = "";
            webInvoiceInfo.CommonInfo.VNo.Num = align_info.voucher_number.num;
            webInvoiceInfo.CommonInfo.VNo.Prefix = align_info.voucher_number.prefix;
            webInvoiceInfo.CommonInfo.VNo.Suffix = align_info.voucher_number.suffix;
            webInvoiceInfo.CommonInfo.VNo.DirectAlphaNumericNumber = "";
            webInvoiceInfo.CommonInfo.VType = VType;
            webInvoiceInfo.CommonInfo.ReferenceNo = align_info.ref_no;
            webInvoiceInfo.CommonInfo.ReferenceDate = align_info.ref_date;
            // The source's cash or bank ledger becomes BankGL. The bank sub-ledger is sent empty.
            webInvoiceInfo.BankGL.id = GetAlignID(align_info.cash_bank_gl);
            webInvoiceInfo.BankSL.id = "";
            webInvoiceInfo.Party.id = GetAlignID(align_info.party);
            webInvoiceInfo.SubParty.id = "";
            webInvoiceInfo.CommonInfo.Narration = align_info.remark;

            // Running total of settlement_amount over all lines. It is used as the bill total only
            // when the source amount is 0.
            double billAmount = 0;
            if (align_info.item_detail != null)
            {
                foreach (AbIMarketPlacePaymentDetail item_detail in align_info.item_detail)
                {
                    LANRERIAWebMarketPlacePaymentDetailInfo mpPaymentDetail = new LANRERIAWebMarketPlacePaymentDetailInfo();
                    mpPaymentDetail.ID = item_detail.id;
                    mpPaymentDetail.OrderID = item_detail.order_id;
                    mpPaymentDetail.InvoiceNo = item_detail.invoice_no;
                    mpPaymentDetail.DetailDate = item_detail.invoice_date;
                    mpPaymentDetail.SettlementAmount = item_detail.settlement_amount;
                    // Example: lines settling 100 and 250.5 leave billAmount at 350.5. A null line
                    // list leaves it at 0.
                    billAmount = billAmount + item_detail.settlement_amount;
                    // Each line's own bill amount and fee breakdown are copied as given and are
                    // not checked against its settlement amount.
                    mpPaymentDetail.BillAmount = item_detail.bill_amount;
                    mpPaymentDetail.TotalCharges = item_detail.total_charges;
                    mpPaymentDetail.SelfOfferValue = item_detail.self_offer_value;
                    mpPaymentDetail.MPOfferValue = item_detail.mp_offer_value;
                    mpPaymentDetail.Reimbursement = item_detail.reimbursement;
                    mpPaymentDetail.FAFee = item_detail.fa_fee;
                    mpPaymentDetail.MarketingFee = item_detail.marketing_fee;
                    mpPaymentDetail.CollectionFee = item_detail.collection_fee;
                    mpPaymentDetail.CourierFee = item_detail.courier_fee;
                    mpPaymentDetail.Commission = item_detail.commission;
                    mpPaymentDetail.Misc = item_detail.misc;
                    mpPaymentDetail.TDSReimbursement = item_detail.tds_reimbursement;
                    mpPaymentDetail.TCS = item_detail.tcs;
                    mpPaymentDetail.TotalCharges = item_detail.total_charges;
                    mpPaymentDetail.Remark = item_detail.remark;
                    // payment_type and fa_type are converted by name through GetLANRERIAEnum. A
                    // source value with no mapping becomes local enum value 0.
                    mpPaymentDetail.PaymentType = (MarketPlacePaymentType)GetLANRERIAEnum(typeof(AbMarketPlacePaymentType), item_detail.payment_type.GetHashCode());
                    mpPaymentDetail.FAType = (MarketPlaceFAType)GetLANRERIAEnum(typeof(AbMarketPlaceFAType), item_detail.fa_type.GetHashCode());

                    webInvoiceInfo.Detail.Add(mpPaymentDetail);
                }
            }
            // A non-zero source amount is used even when it differs from the line sum, and only an
            // exact 0 falls back to the sum. Example: amount 0 with the lines above gives
            // TotalBillAmount 350.5, while amount 300 gives 300.
            if (align_info.amount != 0)
            {
                webInvoiceInfo.TotalBillAmount = align_info.amount;
            }
            else
            {
                webInvoiceInfo.TotalBillAmount = billAmount;
            }
            // Attachments are copied only when the source list is non-empty, as in the other
            // builders.
            if (align_info.attachments != null && align_info.attachments.Count > 0)
            {
                webInvoiceInfo.CommonInfo.AttachmentDetail = new List<LANRERIAWebAttachmentInfo>();
                foreach (var attchment in align_info.attachments)
                {
                    LANRERIAWebAttachmentInfo webAttachmentInfo = new LANRERIAWebAttachmentInfo();
                    webAttachmentInfo.Description = attchment.description;
                    webAttachmentInfo.FileName = attchment.file_name;
                    webAttachmentInfo.Attachment = attchment.attachment;
                    webInvoiceInfo.CommonInfo.AttachmentDetail.Add(webAttachmentInfo);
                }
            }

            return webInvoiceInfo;
        }

        /// <summary>
        /// Reads the "id" member of any shape of object through dynamic binding and turns it into a
        /// string with LANRERIAConvert.ToString. A null object gives an empty string, so callers
        /// can pass optional references such as salesman, agent or warehouse without checking them
        /// first. The member is resolved at run time: an object with no "id" member fails only when
        /// this line runs, not at compile time.
        /// </summary>
        private static string GetAlignID(dynamic obj)
        {
            if (obj != null)
                return LANRERIAConvert.ToString(obj.id);

            return string.Empty;
        }

        /// <summary>
        /// Doubles every single quote so that the value can sit inside a quoted SQL literal built
        /// by string concatenation. Other characters pass through unchanged. Example: it's becomes
        /// it''s. Null comes back as null, and concatenating null in C# adds nothing, so a null id
        /// ends up as the empty literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
                return null;

            return value.Replace("'", "''");
        }
    }
}
