/*
 * Builds the debit and credit posting rows for a challan-style inventory document and passes them
 * to FinalizePostingGrid, whose result becomes the service result. It first loads the division
 * setup, the default ledger map and the document setup, and fixes one currency and conversion
 * factor for the whole document. It then walks the detail lines, and the voucher type picks each
 * line's ledger pair and amount. Each pair goes into one shared targetList through
 * GetFinGridRowWith, a debit on one ledger and a credit on the other. The loop reuses
 * eachPostingLedger, contraLedger, dAmount and lstAttribute, setting them again before each pair.
 * A separate transport charge pair and the provisional expense rows are added to the same list
 * after the loop, before finalization.
 */
using System;
using System.Collections.Generic;
using FCAIntUtility; using LANRERIAIntUtility;
using static LANRERIAIntUtility.LANRERIAApplicationClass;

namespace SyreZa
{
    partial class LANRERIAWebFinancialPosting
    {
        #region Challan
        /// <summary>
        /// The result comes from FinalizePostingGrid, except on four early exits. A null info or a
        /// failed division setup lookup returns DataError. A failed provisional expense step also
        /// returns DataError. FinancialPostingForDocStopped is returned when the document setup
        /// turns posting off and no separate transport charge is pending.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveFinancialPosting_Challan(APIExtendedData apiData, LANRERIAWebChallanInfo info, List<SetDataInfo> lstSetData)
        {
            // Every lookup below writes into this shared out message, so each call overwrites the
            // last one. It is tested right after the division setup lookup and again after the
            // provisional expense step.
            string errMsg = "";
            // Checked before anything reads info.CommonInfo, info.Detail or the other members
            // dereferenced below.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DataError, "data is NULL");
            }

            LANRERIAServiceRetObject objRetVal = new LANRERIAServiceRetObject(LANRERIAServiceError.DataError, "Error");
            // The division setup supplies the base currency defaults and the
            // Finance.PostFinancialsForInventory switch that the cost and inventory blocks inside
            // the loop test.
            FCANCompanyDivisionSetup info_CompanyDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out errMsg);
            // An error here ends the method before the default ledgers or the document setup are
            // read.
            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DataError, errMsg);
            }

            // The map is keyed by default ledger role and read with the indexer below. Per
            // Dictionary semantics, a role missing from the map throws KeyNotFoundException at the
            // line that reads it.
            Dictionary<LANRERIADefaultLedger, LANRERIALedger> dicDefLedger = LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, out errMsg);
            // The document setup is looked up for this voucher type. Only its
            // PostFinancialsForInventory flag is used here, for the early exit further down.
            FCANDocumentSetupForUse info_DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out errMsg);

            // Every row produced in this method, including transport and provisional expense rows,
            // ends up in this single list, and it is what FinalizePostingGrid receives.
            List<FinPostingInfo> targetList = new List<FinPostingInfo>();

            FinPostingInfo oPostingInfo = null;
            // The base currency of the division is the default. The document currency below
            // replaces it only when its id is a valid GUID.
            Guid oCurrencyId = LANRERIAConvert.ToGuid(info_CompanyDivisionSetup.General.BaseCurrencyID);
            string oCurrencyName = info_CompanyDivisionSetup.General.BaseCurrencyName;

            // A zero rate becomes 1 so the factor passed to SetFinGridAmount is never zero. For
            // example, ConvRate 0 gives 1, and ConvRate 82.5 is kept as is. The factor is applied
            // to every row, whichever currency ends up selected.
            double dConversionFactorApplied = info.ConvRate != 0 ? info.ConvRate : 1;
            // Id and name are replaced together, so a row never pairs the document currency id
            // with the base currency name.
            if (LANRERIAValidateData.IsValidGUID(info.Currency.id))
            {
                oCurrencyId = LANRERIAConvert.ToGuid(info.Currency.id);
                oCurrencyName = info.Currency.name;
            }

            // Each GetFinGridRowWith call sets this out value to the position used by the
            // following SetFinGridAmount call. The starting -1 is overwritten before any use.
            int rowIndex = -1;
            LANRERIADebitCreditMode oDrCrForInventory = LANRERIAConvert.GetPartyDebitCreditForInventoryVouchers(info.CommonInfo.VType);

            bool postTransportationChargeSeparately = false;
            // All four conditions must hold: a ChallanIn voucher, non-empty ids on both transport
            // default ledgers, a SeparateInvoice charge type and a non-zero amount. Because &&
            // short-circuits, other voucher types never read those two dictionary keys.
            if (info.CommonInfo.VType == LANRERIAMenuMaster.ChallanIn && LANRERIAConvert.ToGuid(dicDefLedger[LANRERIADefaultLedger.TransportationExpense].Ledger.id) != Guid.Empty && LANRERIAConvert.ToGuid(dicDefLedger[LANRERIADefaultLedger.TransportationSupplierAdditional].Ledger.id) != Guid.Empty &&
                info.LogisticInfo.TransportationChargesType == LANRERIATransportationCharges.SeparateInvoice && info.LogisticInfo.TransportationAmount != 0)
            {
                postTransportationChargeSeparately = true;
            }

            // With the document setup set to No, nothing is posted unless a separate transport
            // charge is pending. When one is pending, the loop still runs, and its inventory
            // blocks follow the division Finance flag, not this document flag.
            if (info_DocSetup.PostFinancialsForInventory == LANRERIAYesNo.No && !postTransportationChargeSeparately)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.FinancialPostingForDocStopped, "");
            }


            // These two ledger holders are reused for every line and case. CopyFrom resets them
            // before each pair, so values left from a previous line or case are never posted.
            LANRERIALedger eachPostingLedger = new LANRERIALedger();
            LANRERIALedger contraLedger = new LANRERIALedger();
            // The party ledger is resolved once, from info.Party and info.SubParty. It is the
            // debit-side ledger for Challan_Consume when inventory posting is off, and it is
            // passed on to the provisional expense step.
            LANRERIALedger partyLedger = GetPartyLedger(apiData, info.Party, info.SubParty, out errMsg);
            List<CommonAttribute> lstAttribute = null;
            double dAmount = 0;

            // An empty Detail list produces no item rows, but the transport and provisional
            // expense steps after the loop still run.
            foreach (LANRERIAWebDocItemDetail eachItem in info.Detail)
            {
                // Computed for every line whatever the voucher type. It is the party amount for
                // outward and process pairs, and it replaces the inward party credit when
                // ShortExcess is zero.
                double saleAmount = GetSalePurchaseValue(apiData, info.CommonInfo.VType, eachItem, info.BillingInfo, out errMsg);

                // Voucher types not named in a case add no rows for the line, but the loop keeps
                // going.
                switch (info.CommonInfo.VType)
                {

                    #region Challan Out
                    // ChallanOut and ChallanVendor debit the party and credit the contra ledger at
                    // the sale value. When the division Finance flag is Yes, a second pair debits
                    // COGS and credits inventory at cost.
                    case LANRERIAMenuMaster.ChallanOut:
                    case LANRERIAMenuMaster.ChallanVendor:
                        #region Party - Debit, ContraLedger - Credit
                        // Combines the default Party ledger with the document's party and
                        // subparty, so the row is tied to that specific party.
                        eachPostingLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.Party].Ledger, null, info.Party, info.SubParty);
                        contraLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.ContraLedger]);
                        dAmount = saleAmount;

                        // Attributes are computed per ledger and item, so the same list drives
                        // both row selection and the attributes written into that row.
                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        // The pair is symmetric: the same dAmount and conversion factor go on the
                        // debit row here and on the credit row below.
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied); ;
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        // Cheque, referral bank and beneficiary are blanked on every row written
                        // in this method.
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        // Each row records the other ledger of its pair as its contra. The credit
                        // row below points back at eachPostingLedger.
                        oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                        // This tests the division-level Finance flag, not the document setup flag
                        // checked before the loop.
                        if (info_CompanyDivisionSetup.Finance.PostFinancialsForInventory == LANRERIAYesNo.Yes)
                        {
                            eachPostingLedger.CopyFrom(eachItem.LineLevelPostingGL.COGSGL, eachItem.LineLevelPostingGL.COGSSL);
                            contraLedger.CopyFrom(eachItem.LineLevelPostingGL.InventoryGL, eachItem.LineLevelPostingGL.InventorySL);
                            // The cost value is stock quantity times item cost price. For example,
                            // StkQty 10 and ItemCostPrice 4.5 give 45.
                            dAmount = eachItem.StkQty * eachItem.ItemCostPrice;

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);
                        }
                        #endregion
                        break;

                    // Delivery mirrors ChallanOut with every side reversed: the party is credited
                    // and the contra ledger debited at the sale value. In the cost block, COGS is
                    // credited and inventory debited.
                    case LANRERIAMenuMaster.Sales_OrderBook_Delivery:
                        #region Party - Credit, ContraLedger - Debit
                        eachPostingLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.Party].Ledger, null, info.Party, info.SubParty);
                        contraLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.ContraLedger]);
                        dAmount = saleAmount;

                        // The attribute list is rebuilt for the party ledger, because the previous
                        // line's list belonged to a different ledger or item.
                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                        if (info_CompanyDivisionSetup.Finance.PostFinancialsForInventory == LANRERIAYesNo.Yes)
                        {
                            // The ledgers come from the line's own posting GLs, so different items
                            // can post to different COGS and inventory accounts.
                            eachPostingLedger.CopyFrom(eachItem.LineLevelPostingGL.COGSGL, eachItem.LineLevelPostingGL.COGSSL);
                            contraLedger.CopyFrom(eachItem.LineLevelPostingGL.InventoryGL, eachItem.LineLevelPostingGL.InventorySL);
                            dAmount = eachItem.StkQty * eachItem.ItemCostPrice;

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);
                        }
                        #endregion
                        break;

                    #endregion

                    #region Challan In
                    // ChallanIn and FG_In post only when the division Finance flag is Yes. The
                    // line's PostingGL is debited at StkQty times EffectiveRate, and the supplier
                    // default ledger, combined with the document party, is credited.
                    case LANRERIAMenuMaster.ChallanIn:
                    case LANRERIAMenuMaster.Inventory_Production_FG_In:
                        if (info_CompanyDivisionSetup.Finance.PostFinancialsForInventory == LANRERIAYesNo.Yes)
                        {
                            #region Inventory - Debit, Party - Credit
                            eachPostingLedger.CopyFrom(eachItem.LineLevelPostingGL.PostingGL, eachItem.LineLevelPostingGL.PostingSL);
                            contraLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.Supplier].Ledger, null, info.Party, info.SubParty);
                            // For example, StkQty 10 and EffectiveRate 5 give a debit of 50.
                            dAmount = eachItem.StkQty * eachItem.EffectiveRate;

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                            // With no short or excess quantity, the supplier credit takes the sale
                            // value instead. For example, a debit of 50 with saleAmount 52 gives a
                            // credit of 52. With ShortExcess 2, the credit stays at 50.
                            if (eachItem.ShortExcess == 0)
                            {
                                dAmount = saleAmount;
                            }

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                            // This extra pair is added only when the parent UI document is
                            // ChallanOut_Process and the line links to a valid detail id. It
                            // debits ProcessPairParty, combined with the document party, and
                            // credits ProcessParty, both at the sale value.
                            if (info.ParentDocumentOnUI == LANRERIAMenuMaster.ChallanOut_Process && LANRERIAValidateData.IsValidGUID(eachItem.LinkageInfo.DetailID))
                            {
                                // eachPostingLedger and contraLedger are overwritten here, after
                                // both inventory rows for the line have been written.
                                eachPostingLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.ProcessPairParty].Ledger, null, info.Party, info.SubParty);
                                contraLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.ProcessParty]);
                                dAmount = saleAmount;

                                lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                                oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                                oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                                oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                                oPostingInfo.ChequeNo = string.Empty;
                                oPostingInfo.ReferalBank = string.Empty;
                                oPostingInfo.Benificiery = string.Empty;
                                oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                                oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                                lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                                oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                                oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                                oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                                oPostingInfo.ChequeNo = string.Empty;
                                oPostingInfo.ReferalBank = string.Empty;
                                oPostingInfo.Benificiery = string.Empty;
                                oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                                oPostingInfo.SetCommonAttributeInRow(lstAttribute);
                            }
                            #endregion
                        }
                        break;

                    // ChallanVendor_Process posts only when the division Finance flag is Yes. The
                    // line's PostingGL is credited at the net quantity times EffectiveRate, and
                    // the supplier is debited.
                    case LANRERIAMenuMaster.ChallanVendor_Process:
                        if (info_CompanyDivisionSetup.Finance.PostFinancialsForInventory == LANRERIAYesNo.Yes)
                        {
                            #region Inventory - Credit, Party - Debit
                            eachPostingLedger.CopyFrom(eachItem.LineLevelPostingGL.PostingGL, eachItem.LineLevelPostingGL.PostingSL);
                            contraLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.Supplier].Ledger, null, info.Party, info.SubParty);
                            // Short or excess units are taken off first. For example, StkQty 10,
                            // ShortExcess 2 and EffectiveRate 5 give (10 - 2) × 5 = 40.
                            dAmount = (eachItem.StkQty - eachItem.ShortExcess) * eachItem.EffectiveRate;

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                            // Only with ShortExcess zero does the supplier debit switch to the
                            // sale value. Otherwise it matches the inventory credit, 40 in the
                            // example above.
                            if (eachItem.ShortExcess == 0)
                            {
                                dAmount = saleAmount;
                            }

                            lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                            oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                            oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                            oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                            oPostingInfo.ChequeNo = string.Empty;
                            oPostingInfo.ReferalBank = string.Empty;
                            oPostingInfo.Benificiery = string.Empty;
                            oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                            oPostingInfo.SetCommonAttributeInRow(lstAttribute);
                            #endregion
                        }
                        break;

                    #endregion

                    // Consumption posts whatever the Finance flag says. The flag only picks the
                    // credited ledger: the line's FourthGL when Yes, the resolved party ledger
                    // when No.
                    case LANRERIAMenuMaster.Challan_Consume:
                        #region Consume Challan
                        if (info_CompanyDivisionSetup.Finance.PostFinancialsForInventory == LANRERIAYesNo.Yes)
                        {
                            eachPostingLedger.CopyFrom(eachItem.LineLevelPostingGL.FourthGL, eachItem.LineLevelPostingGL.FourthSL);
                        }
                        else
                        {
                            eachPostingLedger.CopyFrom(partyLedger);
                        }
                        // The line's PostingGL is the debit side in both branches.
                        contraLedger.CopyFrom(eachItem.LineLevelPostingGL.PostingGL, eachItem.LineLevelPostingGL.PostingSL);
                        // Uses the line's Amount field, not a quantity times rate product.
                        dAmount = eachItem.Amount;

                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);
                        #endregion
                        break;

                    // FG_Finished posts with no Finance flag check. It debits the supplier default
                    // ledger, combined with the document party, and credits the line's FourthGL at
                    // StkQty times ItemCostPrice, for example 8 × 12.5 = 100.
                    case LANRERIAMenuMaster.Inventory_Production_FG_Finished:
                        #region Party - Debit, Fourth Ledger - Credit
                        eachPostingLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.Supplier].Ledger, null, info.Party, info.SubParty);
                        contraLedger.CopyFrom(eachItem.LineLevelPostingGL.FourthGL, eachItem.LineLevelPostingGL.FourthSL);
                        dAmount = eachItem.StkQty * eachItem.ItemCostPrice;

                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(eachPostingLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        oPostingInfo.ContraLedger.CopyFrom(contraLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);

                        lstAttribute = GetCommonAttributeList(apiData, info.CommonInfo.VType, LANRERIAConvert.ToGuid(contraLedger.Ledger.id), LANRERIAConvert.ToGuid(eachItem.Item.id), eachItem, out errMsg, info.CommonInfo.PostingGLLedgerAttributes.Employee);
                        oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, lstAttribute, 1, out rowIndex);
                        oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                        oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                        oPostingInfo.ChequeNo = string.Empty;
                        oPostingInfo.ReferalBank = string.Empty;
                        oPostingInfo.Benificiery = string.Empty;
                        oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
                        oPostingInfo.SetCommonAttributeInRow(lstAttribute);
                        #endregion
                        break;
                }
            }



            // This runs once per document, after the loop, not once per line. It debits
            // TransportationSupplierAdditional and credits TransportationExpense at the full
            // transport amount.
            if (postTransportationChargeSeparately)
            {
                eachPostingLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.TransportationSupplierAdditional]);
                contraLedger.CopyFrom(dicDefLedger[LANRERIADefaultLedger.TransportationExpense]);
                dAmount = info.LogisticInfo.TransportationAmount;

                // This GetFinGridRowWith overload takes no attribute list, and
                // SetCommonAttributeInRow is not called, so these two rows carry no common
                // attributes.
                oPostingInfo = GetFinGridRowWith(targetList, eachPostingLedger, oCurrencyId, 1, out rowIndex);
                oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Debit, dAmount, dConversionFactorApplied);
                oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                oPostingInfo.ChequeNo = string.Empty;
                oPostingInfo.ReferalBank = string.Empty;
                oPostingInfo.Benificiery = string.Empty;
                oPostingInfo.ContraLedger.CopyFrom(contraLedger);

                // The credit row records the supplier-additional ledger as its contra, mirroring
                // the debit row above.
                oPostingInfo = GetFinGridRowWith(targetList, contraLedger, oCurrencyId, 1, out rowIndex);
                oPostingInfo.SetFinGridAmount(rowIndex, LANRERIADebitCreditMode.Credit, dAmount, dConversionFactorApplied);
                oPostingInfo.Currency.SetValue(oCurrencyId.ToString(), oCurrencyName);
                oPostingInfo.ChequeNo = string.Empty;
                oPostingInfo.ReferalBank = string.Empty;
                oPostingInfo.Benificiery = string.Empty;
                oPostingInfo.ContraLedger.CopyFrom(eachPostingLedger);
            }

            // Provisional expense rows are appended to the same targetList, using the document
            // currency, conversion factor and party ledger chosen above.
            SaveFinancialPosting_ProvisionalExpense(apiData, info.ProvisionalExpenseList, oCurrencyId, oCurrencyName, dConversionFactorApplied, partyLedger, targetList, out errMsg);
            // A message from this step returns DataError, and FinalizePostingGrid is not called.
            if (!string.IsNullOrWhiteSpace(errMsg))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.DataError, errMsg);


            // The finished row list, the common info and the duty drawback value are passed on,
            // and the return value here becomes the method's result.
            return FinalizePostingGrid(apiData, info.CommonInfo, targetList, lstSetData, info.LogisticInfo.DutyDrawBack);
        }
        #endregion





    }
}
