/*
 * Turns a sale's tender (payment) rows into a list of pending database commands, appended to a
 * caller-supplied list rather than run here. SaveTenderDetail reads the party master record once
 * for its card-type id, then walks each non-zero tender row. Each such row gets one or more
 * generic tender-detail entries, followed by entries specific to its tender type: card-terminal
 * results, wallet or finance transactions, prepaid voucher movements, credit-note use, loyalty
 * credit and order-advance debits. Every entry targets DatabaseType.TenderDB and gets a fresh Guid
 * as its first parameter, so calling the method twice for the same input appends a second,
 * distinct set of rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRERIAIntUtility;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
     internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {

         /// <summary>
         /// Appends to lstSetData, in tender-row order, one SetDataInfo per database write that the
         /// tenders need, and executes nothing. lstSetData must be non-null whenever at least one
         /// row is added. Info supplies the voucher header (VID, VDate, VType, branch, division,
         /// party, counter, ConvRate, NewMode), and each tender row supplies amounts and
         /// references. strErrorInfo holds whatever the party lookup reports. That lookup's error
         /// does not stop the loop, so the caller has to check it after the call.
         /// </summary>
         internal static void SaveTenderDetail(APIExtendedData apiData,LANRERIAIntUtility.LANRERIAInputFor_SaveTender Info, List<LANRERIAIntUtility.LANRERIAWebTenderDetail> TenderDetail, List<SetDataInfo> lstSetData, out string strErrorInfo)
        {
            // Set first so the early return below leaves a defined empty error. When the party
            // lookup runs, its out value replaces this.
            strErrorInfo = "";

            // A null or empty tender list adds nothing and skips the party lookup entirely, so
            // lstSetData is left exactly as passed in.
            if (TenderDetail == null || TenderDetail.Count < 1)
            {
                return;
            }
            // Fetched once per call, before the loop, even when no row is of the LANRERIACredit
            // type that uses it. This line also overwrites strErrorInfo with the lookup's own
            // error text.
            LANRERIAIntUtility.LANRERIAWebBusinessPartnerMasterInfo oLANRERIAPartyMasterData = LANRERIAWebServiceStaticData.GetPartyMasterInfo(apiData, Info.PartyID, out strErrorInfo);
            // This card-type id gates the loyalty-points entry further down. An id that converts
            // to Guid.Empty turns that branch off for every row.
            Guid MyCardType = LANRERIAIntUtility.LANRERIAConvert.ToGuid(oLANRERIAPartyMasterData.POS.POSCardType.id);
            foreach (LANRERIAIntUtility.LANRERIAWebTenderDetail fRow in TenderDetail)
            {
                // A row with zero NetAmount produces no entries of any kind, including its
                // type-specific ones. Non-zero values, including negative ones, go on through
                // every branch below.
                if (fRow.NetAmount == 0)
                {
                    continue;
                }


                // vchrs decides how many tender-detail entries a row gets. For a GiftVoucher row
                // it is the row's own voucher list, or stays empty when that list is null, giving
                // zero entries. For any other tender type it gets exactly one synthetic entry
                // built from the row's CardNo and Taken. So a gift-voucher row with 3 vouchers
                // yields 3 entries, and a cash row yields 1.
                List<LANRERIAWebGiftVoucherDetail> vchrs = new List<LANRERIAWebGiftVoucherDetail>();
                if (fRow.TenderType == LANRERIAIntUtility.LANRERIATenderType.GiftVoucher)
                {
                    if (fRow.GiftVouchers != null)
                    {
                        // The list is used by reference here rather than copied. Both loops that
                        // use vchrs only read it.
                        vchrs = fRow.GiftVouchers;
                    }
                }
                else
                {
                    // Wraps the row's own card number and taken amount so that non-voucher tenders
                    // can share the per-voucher loop below. The same wrapper also feeds the
                    // prepaid-card entry for the Voucher tender type.
                    vchrs.Add(new LANRERIAWebGiftVoucherDetail(fRow.CardNo, fRow.Taken));
                }

                if (vchrs != null && vchrs.Count > 0)
                {
                    // One tender-detail entry per voucher. The per-voucher Amount and the
                    // row-level Given are both converted to base currency with the header's
                    // Info.ConvRate. AmountFC and the row's own ConvRate go through unconverted,
                    // in the row's currency terms. Every entry from a multi-voucher row repeats
                    // the same Given, bank, currency and cheque values. Bank, Currency and
                    // CrediNote must be non-null on every row reaching here, because their id is
                    // read unconditionally.
                    foreach (LANRERIAWebGiftVoucherDetail fRowGiftVoucher in vchrs)
                    {
                        lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SaveEtTenderDetail,
                                     new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToGuid(Info.VID), 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, fRow.TenderMasterID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Decimal, LANRERIAConvert.ToBaseCurrency(fRowGiftVoucher.Amount, Info.ConvRate), 0)
                                                                    ,new QueryParamML(ParamTypeML.Decimal, LANRERIAConvert.ToBaseCurrency(fRow.Given, Info.ConvRate), 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, fRow.Bank.id, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, fRow.Currency.id, 0)
                                                                    ,new QueryParamML(ParamTypeML.Decimal, fRow.AmountFC, 0)
                                                                    ,new QueryParamML(ParamTypeML.Decimal, fRow.ConvRate, 0)
                                                                    ,new QueryParamML(ParamTypeML.DateTime, fRow.TenderDate, 0)
                                                                    ,new QueryParamML(ParamTypeML.Int, (int)fRow.CardType, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, fRow.CrediNote.id, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.BranchID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.DivisionID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Int, (int)Info.VType, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRowGiftVoucher.CardNo, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.ChequeNo, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.NameOnCard, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.ApprovalCode, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.TransID, 0)

                         }));
                    }
                }
                // The card-terminal result entry is written only in NewMode, only for Cash or Card
                // tenders, and only when pineLabResult is present. It is added after the
                // tender-detail entries for the same row, so it sits after them in lstSetData.
                if ((fRow.TenderType == LANRERIATenderType.Cash || fRow.TenderType == LANRERIATenderType.Card) && Info.NewMode == true && fRow.pineLabResult != null)
                {
                    // The header's VID, date, branch, division and VType are sent with the
                    // terminal's transaction id, approval code, host response, card data,
                    // merchant, RRN, amount and terminal id. The amount comes from the terminal
                    // result, not from the row's Taken or NetAmount.
                    lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SaveEtCreditCardPineLab,
                                                   new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                                                    ,new QueryParamML(ParamTypeML.DateTime, Info.VDate, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.BranchID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.DivisionID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Int, (int)Info.VType, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.Transid, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.approvalcode, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.HostResponse, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.CardNo, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.CardHolder, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.CardType, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.MerchantID, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.RRNo, 0)
                                                                    ,new QueryParamML(ParamTypeML.Decimal, fRow.pineLabResult.Amount, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.pineLabResult.TerminalID, 0)

                     }));
                }

               // The MobiKwik transaction entry is written only in NewMode, with no other
               // precondition on the row. It is always recorded in Credit mode for the row's Taken
               // amount, together with the contact value in EmailOrCell and the OTP.
               if (fRow.TenderType == LANRERIATenderType.MobiKwik && Info.NewMode == true )
                {
                    lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SaveEtMobiKwikTransaction,
                                                   new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                                                    ,new QueryParamML(ParamTypeML.DateTime, Info.VDate, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, Info.CombineVoucherNumber, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.BranchID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.DivisionID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Guid, Info.PartyID, 0)
                                                                    ,new QueryParamML(ParamTypeML.Int, (int)Info.VType, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.EmailOrCell, 0)
                                                                    ,new QueryParamML(ParamTypeML.Int, (int)LANRERIADebitCreditMode.Credit, 0)
                                                                    ,new QueryParamML(ParamTypeML.Decimal, fRow.Taken, 0)
                                                                    ,new QueryParamML(ParamTypeML.VarChar, fRow.OTP, 0)

                     }));
                }

                // The finance entries need NewMode and also a non-empty BajajFinDetail list.
                // Without such a list, a BajajFinance row still gets its tender-detail entry above
                // but nothing here.
                if (fRow.TenderType == LANRERIATenderType.BajajFinance && Info.NewMode == true)
                {

                    if (fRow.BajajFinDetail != null && fRow.BajajFinDetail.Count > 0)
                    {
                        // One SaveEtBajajFinTransaction entry per finance detail record. The
                        // header fields come first, then the detail's values in a fixed positional
                        // order that the target query has to match, because parameters are
                        // identified only by position and type. Net_Loan_Amount is supplied at two
                        // positions in that sequence.
                        foreach (LANRERIAWebTenderBajajFinDetail fRowBajajFin in fRow.BajajFinDetail)
                        {
                            lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SaveEtBajajFinTransaction,
                                                          new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                                                            ,new QueryParamML(ParamTypeML.DateTime, Info.VDate, 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.BranchID, 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.DivisionID, 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.PartyID, 0)
                                                                            ,new QueryParamML(ParamTypeML.Int, (int)Info.VType, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.DO_Number, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.OTP, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.DealID, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.CustomerName, 0)
                                                                            ,new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Net_Loan_Amount, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.SchemeId, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.MAKE, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.AssetModel, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.Tenure, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.LoanAmount, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.AdvanceEMI, 0)
                                                                            , new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.Preferred_Card_Acceptance, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Preferred_Card_Limit, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Preferred_Card_Charges, 0)
                                                                            , new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.EMI_Card_Acceptance, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.EMI_Card_Limit, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Invoice_Amount, 0)
                                                                            , new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.Email_Id, 0)
                                                                            , new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.Customer_Phone_No, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Customer_Down_Payment, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Subvention, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.MFRSubvention, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Margin_Money, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Gross_Loan_Amount, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Net_Loan_Amount, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Processing_Fees, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.CoBrand_Card_Charges, 0)
                                                                            , new QueryParamML(ParamTypeML.Decimal, fRowBajajFin.Price_Of_Product, 0)
                                                                            , new QueryParamML(ParamTypeML.VarChar, fRowBajajFin.SerialNo, 0)

                         }));
                        }
                        
                    }
                }
                // The prepaid-card entries cover both voucher tender types and walk the same vchrs
                // list built above. A Voucher row therefore gets one entry for its own CardNo and
                // Taken. A GiftVoucher row gets one entry per listed voucher, or none when its
                // list was null or empty.
                if (fRow.TenderType == LANRERIATenderType.Voucher || fRow.TenderType == LANRERIATenderType.GiftVoucher)
                {
                    if (vchrs != null && vchrs.Count > 0)
                    {
                        // Each entry is a Credit movement for the voucher's Amount in transaction
                        // currency, unlike the tender-detail entries, which hold the base-currency
                        // converted value. The ternary stores Voucher1 for the Voucher type and
                        // Voucher2 for the gift-voucher type. The two trailing date parameters are
                        // both set to LANRERIAConvert.DBMinimumDate rather than a real date.
                        foreach (LANRERIAWebGiftVoucherDetail fRowGiftVoucher in vchrs)
                        {
                            lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SavePOSEtPrepaidCardTransaction,
                                                           new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, fRowGiftVoucher.CardNo, 0)
                                                                            ,new QueryParamML(ParamTypeML.Int, (int)LANRERIADebitCreditMode.Credit, 0)
                                                                            ,new QueryParamML(ParamTypeML.Decimal, fRowGiftVoucher.Amount, 0)
                                                                            ,new QueryParamML(ParamTypeML.DateTime, Info.VDate, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, Info.CombineVoucherNumber, 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.PartyID, 0)
                                                                            ,new QueryParamML(ParamTypeML.Int, (fRow.TenderType == LANRERIATenderType.Voucher) ? (int)LANRERIAItemMasterCategory.Voucher1 : (int)LANRERIAItemMasterCategory.Voucher2, 0)
                                                                            ,new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate, 0)
                                                                            ,new QueryParamML(ParamTypeML.DateTime, LANRERIAConvert.DBMinimumDate, 0)
                             }));
                        }
                    }
                }
                // A credit-note tender records its use only when it refers to a credit note. A
                // credit-note id that converts to Guid.Empty skips the entry, while the row's
                // tender-detail entry is still written.
                if (fRow.TenderType == LANRERIATenderType.CreditNote)
                {
                    // CrediNote must be non-null for a CreditNote row. Its id is converted here
                    // for the emptiness test, but the unconverted id is what is sent as the final
                    // parameter.
                    if (LANRERIAConvert.ToGuid(fRow.CrediNote.id) != Guid.Empty)
                    {
                        // The entry is recorded in Credit mode for the row's Taken amount, tied to
                        // the header's voucher, party and combined voucher number.
                        lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SavePOSEtCreditNoteTransaction,
                                                       new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                        ,new QueryParamML(ParamTypeML.DateTime, Info.VDate, 0)
                                                                        ,new QueryParamML(ParamTypeML.VarChar, Info.CombineVoucherNumber, 0)
                                                                        ,new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                                                        ,new QueryParamML(ParamTypeML.Guid, Info.PartyID, 0)
                                                                        ,new QueryParamML(ParamTypeML.Int, (int)LANRERIADebitCreditMode.Credit, 0)
                                                                        ,new QueryParamML(ParamTypeML.Decimal, fRow.Taken, 0)
                                                                        ,new QueryParamML(ParamTypeML.Guid, fRow.CrediNote.id, 0)
                         }));
                    }
                }
                // The loyalty entry needs both the party's card type from the lookup above and the
                // LANRERIACredit tender type. A party without a card type gets no loyalty entry
                // even when it pays with this tender.
                if (MyCardType != Guid.Empty && fRow.TenderType == LANRERIATenderType.LANRERIACredit)//LANRERIA Credit
                {
                    // Taken is read into a double because the check below and the amount parameter
                    // both use it. Only a strictly positive value is recorded, so zero or negative
                    // taken amounts add nothing.
                    double d = fRow.Taken;
                    if (d > 0)
                    {
                        // The loyalty entry carries the whole bill amount from the header
                        // alongside the row's taken amount d. Two LANRERIACredit rows in the same
                        // bill would therefore each repeat the same BillAmount. The mode is
                        // Credit, and MyCardType comes from the party record, not from the row.
                        lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SavePOSEtLoyaltyPointsTransaction,
                                                          new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                                                            ,new QueryParamML(ParamTypeML.DateTime, Info.VDate, 0)
                                                                            ,new QueryParamML(ParamTypeML.Int, (int)Info.VType, 0)
                                                                            ,new QueryParamML(ParamTypeML.VarChar, Info.CombineVoucherNumber, 0)
                                                                            ,new QueryParamML(ParamTypeML.Decimal, Info.BillAmount, 0)
                                                                            ,new QueryParamML(ParamTypeML.Int, (int)LANRERIADebitCreditMode.Credit, 0)
                                                                            ,new QueryParamML(ParamTypeML.Decimal, d, 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, MyCardType, 0)
                                                                            ,new QueryParamML(ParamTypeML.Guid, Info.PartyID, 0)}));
                    }
                }

                // All four conditions must hold: WalletCredit tender, a counter id that converts
                // to a non-empty Guid, and a non-null, non-empty advance-order list. If any one
                // fails, the row contributes only its tender-detail entry. The counter id is
                // required because it is one of the parameters sent.
                if (fRow.TenderType == LANRERIATenderType.WalletCredit && LANRERIAConvert.ToGuid(Info.CounterID) != Guid.Empty && fRow.AdvanceOrderDetail != null && fRow.AdvanceOrderDetail.Count > 0)
                {
                    // Each linked order produces its own advance entry, so one wallet-credit row
                    // can consume advances from several orders.
                    foreach (LANRERIAWebAdvanceOrderDetail fRowAdv in fRow.AdvanceOrderDetail)
                    {
                        // Orders with a zero amount are skipped without affecting the others in
                        // the list. Negative amounts are not filtered and are passed through as
                        // they are.
                        if (fRowAdv.Amount == 0)
                        {
                            continue;
                        }
                        // This is the only entry in the method recorded in Debit mode, drawing the
                        // advance down against the order identified by Order.id. The amount is
                        // taken from the advance record rather than from the tender row's Taken.
                        lstSetData.Add(new SetDataInfo(DatabaseType.TenderDB, LANRERIASetQuerySubType.SavePOSEtOrderAdvance,
                                                       new QueryParamML[]{new QueryParamML(ParamTypeML.Guid, Guid.NewGuid(), 0)
                                                                        , new QueryParamML(ParamTypeML.Guid, Info.VID, 0)
                                                                        , new QueryParamML(ParamTypeML.Guid, Info.BranchID, 0)
                                                                        , new QueryParamML(ParamTypeML.Guid, Info.CounterID, 0)
                                                                        , new QueryParamML(ParamTypeML.Guid, Info.DivisionID, 0)
                                                                        , new QueryParamML(ParamTypeML.Int, (int)Info.VType, 0)
                                                                        , new QueryParamML(ParamTypeML.Guid, Info.PartyID, 0)
                                                                        , new QueryParamML(ParamTypeML.DateTime, Info.VDate, 0)
                                                                        , new QueryParamML(ParamTypeML.Decimal, fRowAdv.Amount, 0)
                                                                        , new QueryParamML(ParamTypeML.Int, (int)LANRERIAIntUtility.LANRERIADebitCreditMode.Debit, 0)
                                                                        , new QueryParamML(ParamTypeML.VarChar, Info.CombineVoucherNumber, 0)
                                                                        , new QueryParamML(ParamTypeML.Guid, fRowAdv.Order.id, 0)

                         }));
                    }
                }
            }
        }
    }
}
