/*
 * Validates several point-of-sale and related documents before they are saved. Each validator
 * returns a LANRERIAServiceRetObject that is either ValidateSuccess or an error code with a
 * message. Every validator loads the company division setup, sets CommonInfo.NewMode, runs
 * DocumentCommonValidation, and returns at the first failure it meets. ValidatePOSInvoice also
 * checks the bill amount, credit limit and tenders, and then checks each item line through
 * ValidateReturnInvoice and ValidateKitty. ValidatePOSGiftVoucher calls RemoveDuplicateGVNo, which
 * prunes the card number list in place instead of reporting errors. SqlQuote escapes values that
 * are written into query text and filter expressions.
 */
using System;
using LANRERIAIntUtility;
using System.Data;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class LANRERIAWebDocumentValidation
    {
        #region POSInvoice

        /// <summary>
        /// Runs the invoice checks in a fixed order and stops at the first failure. Before
        /// validating, it writes ConsolConvRate, NewMode, ReferenceNo and ReferenceDate back onto
        /// info.CommonInfo, so the caller's object holds those values afterwards. On success, the
        /// message is built from the per-line messages collected in the item loop.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePOSInvoice(APIExtendedData apiData, LANRERIAWebPOSInvoiceInfo info, LANRERIAWebCounterMasterInfo CounterInfo)
        {
            LANRERIAServiceRetObject RetObject;

            string strMessage = "";
            // Any non-blank strMessage from a setup lookup is returned unchanged as a
            // DatabaseError. Validation failures throughout this file also use the DatabaseError
            // code.
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            FCANDocumentSetupForUse DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }
                       
            LANRERIADocumentProperty DocProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            // ConsolConvRate is looked up for the voucher date. That value and NewMode are set
            // before DocumentCommonValidation, which receives this same CommonInfo object.
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, info.CommonInfo.VDate.ToDateTimeFromString(), out strMessage);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);

            // A blank ReferenceNo defaults to the combined voucher number. A ReferenceDate that
            // parses to DBMinimumDate is replaced by VDate.
            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            if (info.CommonInfo.ReferenceDate.ToDateTimeFromString() == LANRERIAConvert.DBMinimumDate) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            // These are the checks shared by all document types. Any return code other than
            // ValidateSuccess is passed back to the caller unchanged.
            RetObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (RetObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return RetObject; }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration)) { }

            // If the posting GL setup or the billing setup cannot be loaded, validation stops
            // before any amount checks run.
            LANRERIAPostingGLSetup PostingSetup = LANRERIAWebServiceStaticData.GetPostingGLSetup(apiData, info.CommonInfo.VType, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            Dictionary<LANRERIAMiscCharges, FCANBillingSetupRow> dictBillingSetup = LANRERIAWebServiceStaticData.GetBillingSetup(apiData, info.CommonInfo.VType.GetBillingSetupDocumentType(), out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }
   
            // With Exchange set to Yes or No, a negative bill is rejected. For example, a
            // BillAmount of -250 with Exchange No fails with MsgNegativeBillNotAllowed. Any other
            // Exchange value, such as AllPOS, lets a negative bill pass this check.
            if ((CounterInfo.Exchange== LANRERIACounterExchange.Yes || CounterInfo.Exchange == LANRERIACounterExchange.No ) &&info.BillingInfo.BillAmount<0)
            {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, LANRERIAResourceUtility.GetStringValue("", "MsgNegativeBillNotAllowed", StringType.MsgString.ToString()));
            
            }
           
            // Credit sales check the party's credit limit against the bill amount.
            // VoucherDebitCredit is passed as its integer value via GetHashCode.
            if (info.CashCredit == FCAPOSCashCredit.Credit)
            {

                RetObject = LANRERIAWebGenericUtility.IsPartyCreditLimitExceed(apiData, info.BillingInfo.BillAmount, info.CommonInfo.VoucherProcessVariables.VoucherDebitCredit.GetHashCode(), info.CommonInfo.VType,
                                                                                    info.CommonInfo.ID, info.POSParty.id, "", info.Brand.id, info.CommonInfo.VDate.ToDateTimeFromString(), "");
                if (RetObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return RetObject; }
            }

            // Cash bills that are not on hold must be covered exactly by their tenders. Held bills
            // and credit bills skip the tender comparison entirely.
            if (info.CashCredit == FCAPOSCashCredit.Cash &&!info.HoldBill)
            {

            
                // Sums NetAmount over every tender row. The total is then compared with BillAmount
                // using exact double equality.
                double  tenderAmount=0;
                foreach (LANRERIAWebTenderDetail Tender in info.TenderDetail)
                {
                    tenderAmount += Tender.NetAmount;
                }
                // For example, a BillAmount of 500 with tenders of 300 and 200 passes, while
                // tenders of 300 and 150 fail with MsgTenderAmountMismatch.
                if (info.BillingInfo.BillAmount != 0)
                {
                    if (info.BillingInfo.BillAmount != tenderAmount)
                    {
                        // A negative bill whose tenders differ from it still passes when the
                        // counter's Exchange is AllPOS. Every other mismatch is rejected.
                        if (info.BillingInfo.BillAmount < 0 && CounterInfo.Exchange == LANRERIACounterExchange.AllPOS)
                        {
                             //just do nothing 
                        }
                        else
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, LANRERIAResourceUtility.GetStringValue("", "MsgTenderAmountMismatch", StringType.MsgString.ToString()));
                    }

                   
                  
                }
                else
                {
                    // A zero bill requires the tender total to be zero as well. Tenders of 100 and
                    // -100 sum to 0 and pass.
                    if (tenderAmount != 0)
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, LANRERIAResourceUtility.GetStringValue("", "MsgTenderAmountMismatch", StringType.MsgString.ToString()));
                }
            }
        
            // ClickedRowSequence is incremented before use, so it holds the 1-based position of
            // each line in info.Detail.
            int ClickedRowSequence = 0;
            string returnMessage="";
            foreach (LANRERIAWebDocItemDetail Detail in info.Detail)
            {
                ClickedRowSequence++;
                // Each line gets a fresh input object. It is fixed to Retail, the EtPOSInvoice
                // parent type, DoNotMake and non-grid editing, with empty currency, party and
                // sub-party IDs.
                LANRERIAValidateItemDetailInput ValidateItemdetailInput = new LANRERIAValidateItemDetailInput(info.CommonInfo);
                ValidateItemdetailInput.Detail = Detail;
                ValidateItemdetailInput.ListDetail = info.Detail;
                ValidateItemdetailInput.IsGridEdit = false;
                ValidateItemdetailInput.ClickedRowSequence = ClickedRowSequence;

                ValidateItemdetailInput.InvType = InvoiceType.Retail;
                ValidateItemdetailInput.DynamicParentType = LANRERIAMenuMaster.EtPOSInvoice;
                ValidateItemdetailInput.MakeTo = LANRERIAMakeTo.DoNotMake;

                // The counter master is read again for every line, using the invoice's counter ID.
                ValidateItemdetailInput.CounterProperty = FWDataFunctions.Display_CounterMaster(apiData, info.Counter.id, out strMessage);
                ValidateItemdetailInput.GodownID = info.Godown.id;
                ValidateItemdetailInput.BrandID = info.Brand.id;

                ValidateItemdetailInput.CurrencyID = "";
                ValidateItemdetailInput.PartyID = "" ;
                ValidateItemdetailInput.SubPartyID = "" ;

                // The line checks run in this order: item input, return against an invoice, item
                // info lookup, then ValidateKitty. The first failure on any line ends validation
                // of the whole invoice.
                RetObject = FWDataFunctions.ValidateItemDetailInput(apiData, ValidateItemdetailInput);
                if (RetObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return RetObject; }

                RetObject = ValidateReturnInvoice(apiData, Detail, info.POSParty.id, info.CommonInfo.ID,info.CommonInfo.VDate);
                if (RetObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return RetObject; }

                
                // The item info lookup is keyed by division, branch, brand, voucher, date and
                // document type, together with the line's item, sub-item, SD attributes, UPC and
                // tax code.
                LANRERIAInputFor_GetItemInfo inputGetItem = new LANRERIAInputFor_GetItemInfo();
                inputGetItem.DivisionID = info.CommonInfo.Division.id;
                inputGetItem.BranchID = info.CommonInfo.Branch.id;
                inputGetItem.BrandID = info.Brand.id;
                inputGetItem.VoucherID = info.CommonInfo.ID;
                inputGetItem.EffectiveFrom = info.CommonInfo.VDate;
                inputGetItem.EntryType = info.CommonInfo.VType;
               
                inputGetItem.ItemID = Detail.Item.id;
                inputGetItem.SubItemID = Detail.SubItem.id;
                inputGetItem.SDAttribute = Detail.ItemSDAttributes;
                inputGetItem.UPCID = Detail.UPC.id;
                inputGetItem.TaxCodeID = Detail.BillingInfo.TaxCode.id;

                LANRERIAOutputFor_GetItemInfo itemInfo = LANRERIAWebGetItemInfo.GetItemInfoProperty(apiData, inputGetItem, out strMessage);
                if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }


                // The item's Misc[9] value is passed as the fallback rate, which ValidateKitty
                // uses when the balance row's DiscountRate is zero.
                RetObject = ValidateKitty(apiData,Detail, info.CommonInfo.Branch.id, info.CommonInfo.ID, info.CommonInfo.VDate, itemInfo.RateAndOtherCharges.Misc[9]);
                if (RetObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return RetObject; }
                // Non-empty messages are appended, each followed by a newline, and are returned
                // with the final success.
                if (!string.IsNullOrWhiteSpace(RetObject.Message)) returnMessage += RetObject.Message + Environment.NewLine;





            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, returnMessage);

           
        }

        /// <summary>
        /// Only lines in Normal sale mode that carry a valid POSKittyType GUID are checked; every
        /// other line passes at once. For checked lines, the balance row's rate, value and balance
        /// limit Misc10Percent and Misc10Value.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateKitty(APIExtendedData apiData,LANRERIAWebDocItemDetail Detail, string  BranchID, string VoucherID, string VoucherDate,double KittyRateInItem)
        {
            if (Detail.POSInfo.POSSalesReturn != FCAPOSSaleMode.Normal || !LANRERIAValidateData.IsValidGUID(Detail.POSInfo.POSKittyType.id.ToGuid())) return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");

            string strMessage = "";
           
            DataTable _dtbl = FWDataFunctions.GetPOSKittyBalance(apiData,BranchID, Detail.Item.id, VoucherID, VoucherDate, Detail.POSInfo.POSSalesReturn, Detail.POSInfo.POSKittyType.id, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }
            // An invalid result table is reported as "Invalid Kitty". Only the first row of the
            // table is used.
            if (_dtbl.IsNotValidDataTable()) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Invalid Kitty"); }
            DataRow _dr = _dtbl.Rows[0];

            // The balance row's DiscountRate takes priority. The item rate is used only when
            // DiscountRate is zero; for example, DiscountRate 0 with KittyRateInItem 5 gives a
            // rate of 5.
            double _KittyRate = 0;
            if (_dr["DiscountRate"].ToDouble() != 0)
            {
                _KittyRate = _dr["DiscountRate"].ToDouble();
            }
            else
            {
                _KittyRate = KittyRateInItem;
            }
            double _KittyValue = _dr["DiscountValue"].ToDouble();
            double _KittyBalance = _dr["Balance"].ToDouble();
            // The effective amount is SaleValue times rate divided by 100. A SaleValue of 2000 at
            // rate 5 gives 100.
            double _EffKittyAmount = Detail.BillingInfo.SaleValue * (_KittyRate / 100);

            // With a nonzero rate, Misc10Percent may not exceed the rate, and the absolute
            // Misc10Value may not exceed the effective amount. With an effective amount of 100, a
            // Misc10Value of -120 fails. A zero rate skips both checks.
            if (_KittyRate != 0)
            {
                if (Detail.BillingInfo.Misc10Percent > _KittyRate) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Kitty Rate Cannot Be Greater Than " + _KittyRate); }
                if (Math.Abs(Detail.BillingInfo.Misc10Value) > _EffKittyAmount) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Kitty Effective Rate Cannot Be Greater Than " + _KittyRate ); }
            }
            // A nonzero DiscountValue caps Misc10Value. This comparison uses the signed value, so
            // a negative Misc10Value never exceeds the cap.
            if (_KittyValue != 0 && Detail.BillingInfo.Misc10Value  > _KittyValue) return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Kitty Amount Cannot Be Greater Than " + _KittyValue);
            // The balance check uses the absolute value. With a Balance of 80, a Misc10Value of
            // either 100 or -100 fails.
            if (Math.Abs(Detail.BillingInfo.Misc10Value) > _KittyBalance) return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Kitty Amount Cannot Be Greater Than Budget Available " + _KittyBalance);

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");


        }

        /// <summary>
        /// Applies only to WithInvoice lines that name a POSAgainstInvoice; all other lines pass.
        /// It loads the bill rows, matches the line's item and sub-item, and checks the remaining
        /// quantity, the rate and the return-day window. It then checks each multi-detail entry
        /// against its own balance.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateReturnInvoice(APIExtendedData apiData, LANRERIAWebDocItemDetail Detail, string PartyID, string VoucherID,string VoucherDate)
        {
            
            if (Detail.POSInfo.POSSalesReturn != FCAPOSSaleMode.WithInvoice) return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
            if (string.IsNullOrWhiteSpace(Detail.POSInfo.POSAgainstInvoice)) return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
       
                string strMessage = "";
            // The query parameters are the against-invoice value, the party ID and the voucher ID,
            // in that order. An empty result is reported as a bad bill number or a wrong party.
            DataSet DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectBillInfo_ForReturn, apiData.db_name
                       , new object[] { Detail.POSInfo.POSAgainstInvoice, PartyID, VoucherID  }, false, out strMessage, true);

            if (DS.IsNotValidDataSet()) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Invalid Bill No. or Not belongs to party"); }
            
            // The BillID read from this first row keys the multi-detail query further down.
            DataRow dr = DS.Tables[0].Rows[0];
            double billQty;
            double returnQty;

            double rate;
            int returnDays;
            int daysPassed;
            bool itemFound=false;
            // Only the first row matching both the item GUID and the sub-item GUID is checked. The
            // loop breaks after that row, so later rows for the same item are never examined.
            foreach (DataRow dt in DS.Tables[0].Rows)
            {
                if (dt["ItemID"].ToGuid() == Detail.Item.id.ToGuid() && dt["SubItemID"].ToGuid() == Detail.SubItem.id.ToGuid())
                {
                    billQty = Math.Abs(dt["DocQty"].ToDouble());
                    returnQty = Math.Abs(dt["ReturnQty"].ToDouble());

                    // The remaining balance is the absolute billed DocQty minus the absolute
                    // ReturnQty already returned. For example, billed 5 and returned 2 leaves 3,
                    // so returning 4 fails.
                    if (Math.Abs(Detail.DocQty) > (billQty - returnQty)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "More than Balance Billed Qty not Accepted"); }

                    rate = dt["Rate"].ToDouble();
                    // The line rate must equal the billed rate exactly.
                    if (Detail.Rate != rate) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Rate difference not Accepted"); }
                   returnDays = dt["SalesReturnDays"].ToInt32();
                    
                    // A SalesReturnDays value of zero or less means there is no time limit. Days
                    // passed is the voucher date minus the bill's VDate: a bill on the 1st
                    // returned on the 11th gives 10, which is allowed with a limit of 10 and
                    // rejected with 9.
                    if (returnDays > 0)
                    {
                        daysPassed = VoucherDate.ToDateTimeFromString().Subtract(dt["VDate"].ToDateTime()).TotalDays.ToInt32();
                        if (daysPassed > returnDays) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Sales return not allowed beyond " + returnDays + " Days"); }
                    }

                   
                    
                    itemFound = true;
                    break;
                }
            }

            // If no row matches, the item or sub-item is not on the referenced bill.
            if(!itemFound)  return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Item/SubItem does not belongs to Bill");

            // Multi-detail balances are read by BillID, voucher, item and sub-item. Each entry is
            // matched on its trimmed Attibute1 and Attibute2 names.
            if (Detail.MultiDetail != null && Detail.MultiDetail.Count > 0)
            {
                DS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectBillInfoMultiDetail_ForReturn, apiData.db_name
                       , new object[] { dr["BillID"].ToGuid(), VoucherID, Detail.Item.id, Detail.SubItem.id }, false, out strMessage, true);

                if (DS.IsNotValidDataSet()) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Invalid Bill No. or Not belongs to party for Multidetail"); }

                foreach (LANRERIAWebDocMultiDetail MultiDetail in Detail.MultiDetail)
                {
                    // This filters the loaded table in memory with a DataTable filter expression.
                    // Only the first matching row is used.
                    DataRow[] _dRow = DS.Tables[0].Select("MultiDetValue1 = '" + LANRERIAConvert.ToString(MultiDetail.Attibute1.name).Trim() + "' And MultiDetValue2 = '" + LANRERIAConvert.ToString(MultiDetail.Attibute2.name).Trim() + "'");

                    // A missing match is reported with the same over-balance message as an
                    // exceeded quantity.
                    if (_dRow == null || _dRow.Length == 0) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "More than Balance Billed Qty not Accepted For " + MultiDetail.Attibute1.name + ", " + MultiDetail.Attibute2.name); }

                    billQty = Math.Abs(_dRow[0]["SoldQty"].ToDouble());
                    returnQty = Math.Abs(_dRow[0]["ReturnQty"].ToDouble());

                    // The balance here is SoldQty minus ReturnQty, both taken as absolute values.
                    // With SoldQty 3 and ReturnQty 1, returning 3 fails.
                    if (Math.Abs(MultiDetail.DocQty) > (billQty - returnQty)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "More than Balance Billed Qty not Accepted For " + MultiDetail.Attibute1.name + ", " + MultiDetail.Attibute2.name); }
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");

           

        }

        #endregion

        #region POSAlteration

        /// <summary>
        /// Sets the same CommonInfo defaults as the invoice and then runs the shared checks. For
        /// alterations based on Inward or Sales, a non-blank SerialNo must exist as MultiDetValue1
        /// for the selected item. A blank serial, or any other BasedOn value, skips that check.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePOSAlteration(APIExtendedData apiData, LANRERIAWebPOSAlterationInfo info)
        {
            DataSet DS;
            

            string strMessage = "";
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            FCANDocumentSetupForUse DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            LANRERIADocumentProperty DocProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, info.CommonInfo.VDate.ToDateTimeFromString(), out strMessage);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);

            if (string.IsNullOrWhiteSpace(info.CommonInfo.ReferenceNo)) info.CommonInfo.ReferenceNo = info.CommonInfo.VNo.CombineVoucherNumber;
            if (info.CommonInfo.ReferenceDate.ToDateTimeFromString() == LANRERIAConvert.DBMinimumDate) info.CommonInfo.ReferenceDate = info.CommonInfo.VDate;
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return retObject; }
            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration)) { }
            if (info.BasedOn == FCAPOSAlterationBasedOn.Inward || info.BasedOn == FCAPOSAlterationBasedOn.Sales)
            {
                if (!string.IsNullOrWhiteSpace(info.SerialNo))
                {
                    // The serial is escaped with SqlQuote and the item ID is formatted as a GUID.
                    // Any returned row proves the pairing, so TOP 1 is enough.
                    DS = FWDataFunctions.GetMiscData("Select Top 1 ID From EtDocumentMultiDetail Where ItemID = '" + info.Item.id.ToGuid() + "' And MultiDetValue1 = '" + SqlQuote(info.SerialNo) + "'"
                        , apiData.db_name, out strMessage, true);
                    if (DS.IsNotValidDataSet()) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Serial No. does not belongs to the selected Item"); }
                }
            }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
        }

        #endregion

        #region POSPaymentReceipt

        /// <summary>
        /// Only the division setup is loaded, NewMode is set, and the shared document checks are
        /// run.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePOSPaymentReceipt(APIExtendedData apiData, LANRERIAWebPOSPaymentReceiptInfo info)
        {
            string strMessage = "";
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);

            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return retObject; }

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
        }

        #endregion

        #region POSCustomerFeedback

        /// <summary>
        /// Runs the same minimal sequence as the payment receipt: division setup, NewMode, then the
        /// shared checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePOSCustomerFeedback(APIExtendedData apiData, LANRERIAWebPOSCustomerFeedbackInfo info)
        {
            string strMessage = "";
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);

            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return retObject; }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration)) { }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
        }

        #endregion

        #region POSMeetingExpense

        /// <summary>
        /// Follows the same minimal sequence of division setup, NewMode and the shared document
        /// checks.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateMeetingExpense(APIExtendedData apiData, LANRERIAWebMeetingExpenseInfo info)
        {
            string strMessage = "";
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);

            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return retObject; }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration)) { }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
        }

        #endregion

        #region CRMCustomerComplaint

        /// <summary>
        /// The remarks check runs before the shared checks. When the document setup's
        /// ComplaintBasedOn is Escalation, a blank Narration is rejected before
        /// DocumentCommonValidation is reached.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidateCRMCustomerComplaint(APIExtendedData apiData, LANRERIAWebCRMCustomerComplaint info)
        {
            string strMessage = "";
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);
            if (LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strMessage).ComplaintBasedOn == LANRERIAComplaintBasedOn.Escalation)
            {
                if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, "Remarks Cant not be Blank");
                }
            }
            

            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return retObject; }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration)) { }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
        }

        #endregion

        #region POSGiftVoucher

        /// <summary>
        /// After the shared checks pass, RemoveDuplicateGVNo edits info.CardNos in place. The
        /// method returns success however many card numbers were removed.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePOSGiftVoucher(APIExtendedData apiData, LANRERIAWebPOSGiftVoucherInfo info)
        {
            string strMessage = "";
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);

            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return retObject; }

            if (string.IsNullOrWhiteSpace(info.CommonInfo.Narration)) { }

            RemoveDuplicateGVNo(apiData, info.CommonInfo.ID, info.CommonInfo.VType, info.CardNos);

            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
        }

        /// <summary>
        /// Prunes lstCardNos in two passes and returns nothing. The first pass drops repeated names
        /// and keeps the first occurrence. The second pass drops names already recorded in
        /// POSEtGVPrepaidCardSNo under another voucher (VID not equal to ID) of the same Type.
        /// </summary>
        private static void RemoveDuplicateGVNo(APIExtendedData apiData,string ID, LANRERIAMenuMaster VType,List<IDName> lstCardNos)
        {
            Dictionary<string, int> _Dict = new Dictionary<string, int>();
            List<int> _Remove = new List<int>();


            // _Seq tracks the index of the current entry, and _Dict holds each name first seen.
            // With names A, B, A, index 2 is queued for removal. A null name makes the dictionary
            // lookup throw.
            int _Seq = -1;
            string _StrSeq = "";
            foreach (IDName li in lstCardNos)
            {
                _Seq += 1;
                if (_Dict.ContainsKey(li.name)) _Remove.Add(_Seq);
                else
                {
                    _Dict.Add(li.name, _Seq);
                    // Each unique name becomes an escaped, quoted literal followed by a comma. The
                    // "''" appended later closes the list, so A and B give 'A','B','' and the IN
                    // clause is never empty.
                    _StrSeq += "'"+ SqlQuote(li.name) + "',";

                }


            }
            if (_Remove.Count > 0)
            {
                // Indexes are removed from highest to lowest, so each removal leaves the indexes
                // still queued pointing at the same entries.
                for (int z = _Remove.Count - 1; z >= 0; z--)
                {
                    lstCardNos.RemoveAt(_Remove[z]);
                }
            }
            //check used already through deliver
            _StrSeq += "''";
            string strMessage = "";
            string StrSeq = "";

            // Type is compared with VType's integer value. SNO values from the current voucher are
            // excluded, so re-saving a voucher keeps its own cards.
            StrSeq = "Select SNO "
                        + " From POSEtGVPrepaidCardSNo "
                        + " where VID <> '" + SqlQuote(ID) + "' "
                        + " And Type = " + VType.GetHashCode()
                        + " And SNO IN (" + _StrSeq + ") "
                        + " Order by SNO";

            DataSet DSAlreadI= FWDataFunctions.GetMiscData(StrSeq, apiData.db_name, out strMessage, true);
            // An invalid or empty result ends the method, leaving only the duplicate removal
            // applied.
            if (DSAlreadI.IsNotValidDataSet()) return;
            _Seq = -1;_Remove.Clear();
            foreach (IDName li in lstCardNos)
            {
                _Seq += 1;
                // Each remaining name is looked up in the result table, escaped the same way. A
                // match queues that name's index for removal.
                DataRow[] _drMatch = DSAlreadI.Tables[0].Select("SNO = '" + SqlQuote(li.name) + "'");
                if (_drMatch != null && _drMatch.Length > 0) _Remove.Add(_Seq);
               

            }
            if (_Remove.Count > 0)
            {
                for (int z = _Remove.Count - 1; z >= 0; z--)
                {
                    lstCardNos.RemoveAt(_Remove[z]);
                }
            }
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal; for
        /// example, it's becomes it''s. A null value yields an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }




        #endregion

        #region POSAlterationDelivery

        /// <summary>
        /// Loads the division and document setups, sets ConsolConvRate and NewMode, then runs the
        /// shared checks. Unlike ValidatePOSAlteration, it does not default ReferenceNo or
        /// ReferenceDate.
        /// </summary>
        internal static LANRERIAServiceRetObject ValidatePOSAlterationDelivery(APIExtendedData apiData, LANRERIAWebPOSAlterationDeliveryInfo info)
        {

            string strMessage = "";
            FCANCompanyDivisionSetup DivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            FCANDocumentSetupForUse DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, info.CommonInfo.VType, out strMessage);
            if (!string.IsNullOrWhiteSpace(strMessage)) { return new LANRERIAServiceRetObject(LANRERIAServiceError.DatabaseError, strMessage); }

            LANRERIADocumentProperty DocProperty = LANRERIAWebServiceStaticData.GetMenuItemProperty(info.CommonInfo.VType);
            info.CommonInfo.VoucherProcessVariables.ConsolConvRate = LANRERIAWebGenericUtility.GetCurrencyConversionRate(apiData, info.CommonInfo.VDate.ToDateTimeFromString(), out strMessage);
            info.CommonInfo.NewMode = SetNewMode(apiData, info.CommonInfo.VType, info.CommonInfo.ID, info.CommonInfo.NewMode, out strMessage);

            
            LANRERIAServiceRetObject retObject = DocumentCommonValidation(apiData, info.CommonInfo.VType, info, info.CommonInfo, info.InputFor_VoucherAuthorizationInfo());
            if (retObject.ReturnCode != LANRERIAServiceError.ValidateSuccess) { return retObject; }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.ValidateSuccess, "");
          
        }

        #endregion

       
    }
}
