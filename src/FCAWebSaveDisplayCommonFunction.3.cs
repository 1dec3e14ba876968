using FCAIntUtility;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class FCAWebSaveDisplayCommonFunction
    {
        #region Display Document Extra

        /// <summary>
        /// Fills the header passed in, in place, and returns the extra details that have no place
        /// on the header. Returns null with strErrorInfo set when either query reports an error.
        /// When no row is found, it returns an empty extra and leaves the header as it was. Only
        /// the first row of each result is read.
        /// </summary>
        internal static FCAWebDocumentExtraInfo DisplayDocumentExtin(APIExtendedData apiData, FCAWebLinkageHeader header, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // The voucher ID is converted to a Guid before it is passed as the only query
            // parameter.
            DataSet ds = FCAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtDocumentExtin, apiData.db_name, new object[] { FCAConvert.ToGuid(header.VoucherID) }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            
            FCAWebDocumentExtraInfo extra = new FCAWebDocumentExtraInfo();
            // IsNotValidDataSet is negated, so this block runs only when the data set holds at
            // least one usable row.
            if (!FCAValidateData.IsNotValidDataSet(ds))
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // Each section is filled only when the header already carries it. A null section
                // stays null and is not created here, so its columns are skipped.
                if (header.DocumentUDF != null)
                {
                    header.DocumentUDF.UDF1 = FCAConvert.ToString(dr["UDF1"]);
                    header.DocumentUDF.UDF2 = FCAConvert.ToString(dr["UDF2"]);
                    header.DocumentUDF.UDF3 = FCAConvert.ToString(dr["UDF3"]);
                    header.DocumentUDF.UDF4 = FCAConvert.ToString(dr["UDF4"]);
                    header.DocumentUDF.UDF5 = FCAConvert.ToString(dr["UDF5"]);
                    header.DocumentUDF.UDF6 = FCAConvert.ToString(dr["UDF6"]);
                    header.DocumentUDF.UDF7 = FCAConvert.ToString(dr["UDF7"]);
                    header.DocumentUDF.UDF8 = FCAConvert.ToString(dr["UDF8"]);
                    header.DocumentUDF.UDF9 = FCAConvert.ToString(dr["UDF9"]);
                    header.DocumentUDF.UDF10 = FCAConvert.ToString(dr["UDF10"]);
                    header.DocumentUDF.UDF11 = FCAConvert.ToString(dr["UDF11"]);
                    header.DocumentUDF.UDF12 = FCAConvert.ToString(dr["UDF12"]);
                    header.DocumentUDF.UDF13 = FCAConvert.ToString(dr["UDF13"]);
                    header.DocumentUDF.UDF14 = FCAConvert.ToString(dr["UDF14"]);
                    header.DocumentUDF.UDF15 = FCAConvert.ToString(dr["UDF15"]);
                    header.DocumentUDF.UDF16 = FCAConvert.ToString(dr["UDF16"]);
                    header.DocumentUDF.UDF17 = FCAConvert.ToString(dr["UDF17"]);
                    header.DocumentUDF.UDF18 = FCAConvert.ToString(dr["UDF18"]);
                    header.DocumentUDF.UDF19 = FCAConvert.ToString(dr["UDF19"]);
                    header.DocumentUDF.UDF20 = FCAConvert.ToString(dr["UDF20"]);
                }

                if (header.LogisticInfo != null)
                {
                    header.LogisticInfo.BillOfEntryNo = FCAConvert.ToString(dr["BillOfEntryNo"]);
                    header.LogisticInfo.BillOfEntryDate = FCAConvert.ToDateTimeString(dr["BillOfEntryDate"]);
                    header.LogisticInfo.BillOfEntryValue = FCAConvert.ToDouble(dr["BillOfEntryValue"]);
                    header.LogisticInfo.TimeOfInvoice = FCAConvert.ToDateTimeString(dr["DTTimePreparation"]);
                    header.LogisticInfo.TimeOfRemoval = FCAConvert.ToDateTimeString(dr["DtTimeRemoval"]);
                    header.LogisticInfo.TransporterRecpNo = FCAConvert.ToString(dr["ShipDocNo"]);
                    header.LogisticInfo.TransporterRecpDate = FCAConvert.ToDateTimeString(dr["ShipDocDate"]);
                    header.LogisticInfo.Transporter.SetValue(FCAConvert.ToString(dr["ShipCompID"]), FCAConvert.ToString(dr["ShipCompName"]));
                    header.LogisticInfo.TelrerexVehicleEntry.SetValue(FCAConvert.ToString(dr["TelrerexVehicleGateEntryID"]), FCAConvert.ToString(dr["TelrerexVehicleGateEntryName"]));
                    header.LogisticInfo.VehicleCategory.SetValue(FCAConvert.ToString(dr["VehicleCategoryID"]), FCAConvert.ToString(dr["VehicleCategoryName"]));
                    header.LogisticInfo.DeliveryPriority.SetValue(FCAConvert.ToString(dr["DeliveryPriorityID"]), FCAConvert.ToString(dr["DeliveryPriorityName"]));
                    header.LogisticInfo.ExportLicense.SetValue(FCAConvert.ToString(dr["ExportLicenseID"]), FCAConvert.ToString(dr["ExportLicenseName"]));
                    header.LogisticInfo.Vehicle = FCAConvert.ToString(dr["VehicleNo"]);
                    header.LogisticInfo.DocumentThrough = FCAConvert.ToString(dr["DocumentThrough"]);
                    header.LogisticInfo.Destination = FCAConvert.ToString(dr["Destination"]);
                    // The stored integer is cast straight to the enum. A value with no matching
                    // member is kept as that number, with no exception.
                    header.LogisticInfo.TransportationChargesType = (FCATransportationCharges)FCAConvert.ToInt32(dr["TransportationCharges"]);
                    header.LogisticInfo.TransportationAmount = FCAConvert.ToDouble(dr["Amount"]);
                    header.LogisticInfo.NoOfBoxes_Packets = FCAConvert.ToDouble(dr["NoOfBoxes_Packets"]);
                    header.LogisticInfo.TotalGrossWt = FCAConvert.ToDouble(dr["TotalGrossWt"]);
                    header.LogisticInfo.FocusLicenseValue = FCAConvert.ToDouble(dr["FocusLicenseValue"]);
                    header.LogisticInfo.DispatchMode = FCAConvert.ToString(dr["DispatchMode"]);
                    header.LogisticInfo.PortOfDischarge = FCAConvert.ToString(dr["PortOfDischarge"]);
                }

                if (header.PartyInfo != null)
                {
                    header.PartyInfo.PartyBank.SetValue(FCAConvert.ToString(dr["BankRefID"]), FCAConvert.ToString(dr["BankRefName"]));
                    header.PartyInfo.PrintFormat.SetValue(FCAConvert.ToString(dr["PrintFormatID"]), FCAConvert.ToString(dr["PrintFormatName"]));
                    header.PartyInfo.PayTerms = FCAConvert.ToString(dr["PayTerms"]);
                    header.PartyInfo.PartyUDF.UDF1 = FCAConvert.ToString(dr["PartyUDF1"]);
                    header.PartyInfo.PartyUDF.UDF2 = FCAConvert.ToString(dr["PartyUDF2"]);
                    header.PartyInfo.PartyUDF.UDF3 = FCAConvert.ToString(dr["PartyUDF3"]);
                    header.PartyInfo.PartyUDF.UDF4 = FCAConvert.ToString(dr["PartyUDF4"]);
                    header.PartyInfo.PartyUDF.UDF5 = FCAConvert.ToString(dr["PartyUDF5"]);
                    header.PartyInfo.PartyUDF.UDF6 = FCAConvert.ToString(dr["PartyUDF6"]);
                    header.PartyInfo.PartyUDF.UDF7 = FCAConvert.ToString(dr["PartyUDF7"]);
                    header.PartyInfo.PartyUDF.UDF8 = FCAConvert.ToString(dr["PartyUDF8"]);
                    header.PartyInfo.PartyUDF.UDF9 = FCAConvert.ToString(dr["PartyUDF9"]);
                    header.PartyInfo.PartyUDF.UDF10 = FCAConvert.ToString(dr["PartyUDF10"]);
                    header.PartyInfo.Address = FCAConvert.ToString(dr["Address"]);
                    header.PartyInfo.PaymentMode = FCAConvert.ToString(dr["PaymentMode"]);
                    header.PartyInfo.DeliveryAddress = FCAConvert.ToString(dr["DeliveryAddress"]);
                    header.PartyInfo.MultiPartPayTerms.Advance.CreditDays = FCAConvert.ToInt32(dr["AdvanceCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.Progressive.CreditDays = FCAConvert.ToInt32(dr["ProgressiveCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionPAC.CreditDays = FCAConvert.ToInt32(dr["RetentionPACCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionOthers.CreditDays = FCAConvert.ToInt32(dr["RetentionOtherCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionFAC.CreditDays = FCAConvert.ToInt32(dr["RetentionFACCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionPAC.RetDueDays = FCAConvert.ToInt32(dr["RetentionPACDueDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionFAC.RetDueDays = FCAConvert.ToInt32(dr["RetentionFACDueDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionOthers.RetDueDays = FCAConvert.ToInt32(dr["RetentionOthersDueDays"]);
                    header.PartyInfo.Guarantor.SetValue(FCAConvert.ToString(dr["GuarantorID"]), FCAConvert.ToString(dr["GuarantorName"]));
                    header.PartyInfo.SubGuarantor.SetValue(FCAConvert.ToString(dr["SubGuarantorID"]), FCAConvert.ToString(dr["SubGuarantorName"]));
                    header.PartyInfo.LC.id = FCAConvert.ToString(dr["LCID"]);
                    header.PartyInfo.LCDate = FCAConvert.ToDateTimeString(dr["LCDate"]);
                    header.PartyInfo.ContactPerson.SetValue(FCAConvert.ToString(dr["ContactPersonID"]), FCAConvert.ToString(dr["ContactPersonName"]));
                    header.PartyInfo.PlaceOfSupply.SetValue(FCAConvert.ToString(dr["DeliveryStateID"]), FCAConvert.ToString(dr["DeliveryStateName"]));
                }

                if (header.BillingInfo != null)
                {
                    header.BillingInfo.TaxRate = FCAConvert.ToDouble(dr["TaxPer"]); ;
                    header.BillingInfo.Misc1Percent = FCAConvert.ToDouble(dr["MiscPer1"]);
                    header.BillingInfo.Misc2Percent = FCAConvert.ToDouble(dr["MiscPer2"]);
                    header.BillingInfo.Misc3Percent = FCAConvert.ToDouble(dr["MiscPer3"]);
                    header.BillingInfo.Misc4Percent = FCAConvert.ToDouble(dr["MiscPer4"]);
                    header.BillingInfo.Misc5Percent =FCAConvert.ToDouble(dr["MiscPer5"]);
                    header.BillingInfo.Misc6Percent = FCAConvert.ToDouble(dr["MiscPer6"]);
                    header.BillingInfo.Misc7Percent = FCAConvert.ToDouble(dr["MiscPer7"]);
                    header.BillingInfo.Misc8Percent = FCAConvert.ToDouble(dr["MiscPer8"]);
                    header.BillingInfo.Misc9Percent = FCAConvert.ToDouble(dr["MiscPer9"]);
                    header.BillingInfo.Misc10Percent = FCAConvert.ToDouble(dr["MiscPer10"]);
                    header.BillingInfo.Discount1Percent = FCAConvert.ToDouble(dr["Disc1Per"]);
                    header.BillingInfo.Discount2Percent = FCAConvert.ToDouble(dr["Disc2Per"]);
                    header.BillingInfo.PromDiscount1Percent = FCAConvert.ToDouble(dr["PromDisc1Per"]);
                    // The CardDiscountPercentage property is read from the PromDisc2Per column, so
                    // the property and column names do not match here.
                    header.BillingInfo.CardDiscountPercentage = FCAConvert.ToDouble(dr["PromDisc2Per"]);
                    header.BillingInfo.TCSPercentage = FCAConvert.ToDouble(dr["TCSPer"]);
                    header.BillingInfo.ClaimedPercentage = FCAConvert.ToDouble(dr["ClaimPer"]);
                    header.BillingInfo.AdvancePercentage = FCAConvert.ToDouble(dr["AdvancePer"]);
                    header.BillingInfo.Retention1Per = FCAConvert.ToDouble(dr["Retention1Per"]);
                    header.BillingInfo.Retention2Per = FCAConvert.ToDouble(dr["Retention2Per"]);
                    header.BillingInfo.RetentionOtherPer = FCAConvert.ToDouble(dr["RetentionOtherPer"]);
                    header.BillingInfo.CessValue = FCAConvert.ToDouble(dr["CessAmountTotal"]);
                }

                extra.AgDocNo = FCAConvert.ToString(dr["AgDocNo"]);
                extra.AgDocDate = FCAConvert.ToDateTimeString(dr["AgDocDate"]);
                extra.AgGENo = FCAConvert.ToString(dr["AgGENo"]);
                extra.AgGEDate = FCAConvert.ToDateTimeString(dr["AgGEDate"]);
                extra.AgAlertNo = FCAConvert.ToString(dr["AgAlertNo"]);
                extra.AgAlertDate = FCAConvert.ToDateTimeString(dr["AgAlertDate"]);
                // The same straight integer-to-enum cast applies to PostingOption and the two Kan
                // enums below.
                extra.PostingOption = (FCAPostingOption)FCAConvert.ToInt32(dr["PostingOption"]);
                extra.AutoExpiryDate = FCAConvert.ToDateTimeString(dr["ExpiredOn"]);
                // These three carry only an ID. Their names are set to empty strings because the
                // row supplies no name columns for them.
                extra.AgAlert.SetValue(FCAConvert.ToString(dr["AgAlertID"]), "");
                extra.AgGE.SetValue(FCAConvert.ToString(dr["AgGEID"]), "");
                extra.DocumentGateEntry.SetValue(FCAConvert.ToString(dr["DocGateEntryID"]), "");
                // Classification comes from the same row as the extra details, but it is written
                // onto the header rather than the returned extra, and it has no null check of its
                // own.
                header.Classification.SetValue(FCAConvert.ToString(dr["ClassificationCodeID"]), FCAConvert.ToString(dr["ClassificationCodeName"]));
                extra.RateList.SetValue(FCAConvert.ToString(dr["RateListID"]), FCAConvert.ToString(dr["RateListName"]));
                extra.DiscountCategory.SetValue(FCAConvert.ToString(dr["DiscountCategoryID"]), FCAConvert.ToString(dr["DiscountCategoryName"]));
                extra.KanTransportationMode = (ZennorexTransportationMode)FCAConvert.ToInt32(dr["KanTransportationMode"]);
                extra.KanVehicleType = (ZennorexVehicleType)FCAConvert.ToInt32(dr["KanVehicleType"]);
                extra.KanDestination.SetValue(FCAConvert.ToString(dr["KanDestination"]), FCAConvert.ToString(dr["KanDestinationName"]));
            }

            // The second query overwrites ds and strErrorInfo. If it fails, the method returns
            // null, but the header values already copied from the first query stay on the header.
            ds = FCAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtOnlineCustomerInfo, apiData.db_name, new object[] { FCAConvert.ToGuid(header.VoucherID) }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            // When no end-customer row exists, PartyEndUserDetail keeps whatever values it had
            // before this call.
            if (!FCAValidateData.IsNotValidDataSet(ds))
            {
                DataRow dr = ds.Tables[0].Rows[0];

                if (header.PartyInfo != null)
                {
                    header.PartyInfo.PartyEndUserDetail.Name = FCAConvert.ToString(dr["Name"]);
                    header.PartyInfo.PartyEndUserDetail.Address1 = FCAConvert.ToString(dr["Address1"]);
                    header.PartyInfo.PartyEndUserDetail.Address2 = FCAConvert.ToString(dr["Address2"]);
                    header.PartyInfo.PartyEndUserDetail.Address3 = FCAConvert.ToString(dr["Address3"]);
                    header.PartyInfo.PartyEndUserDetail.City = FCAConvert.ToString(dr["City"]);
                    // State gets only its ID here. The row has no state name column.
                    header.PartyInfo.PartyEndUserDetail.State.SetValue(FCAConvert.ToString(dr["StateID"]));
                    header.PartyInfo.PartyEndUserDetail.PIN = FCAConvert.ToString(dr["PIN"]);
                }
            }
            return extra;
        }

        #endregion Display Document Extra

        #region Display - Provisinal Expenses

        /// <summary>
        /// Lists the provisional expense rows for one document, one entry per row, in the order the
        /// query returns them. Returns null with strErrorInfo set on a query error, and an empty
        /// list when there are no rows. Callers can therefore tell a failure (null) from a document
        /// that has no entries (empty list).
        /// </summary>
        internal static List<FCAWebProvisionalExpenseInfo> DisplayProvisionalExpenses(APIExtendedData apiData, string Id, out string strErrorInfo)
        {
            strErrorInfo = "";
            // Unlike the extra-details queries above, Id is passed as the string it arrives in,
            // not converted to a Guid.
            DataSet ds = FCAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtProvisionalExpense, apiData.db_name, new object[] { Id }, true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            
            if (FCAValidateData.IsNotValidDataSet(ds))
            {
                return new List<FCAWebProvisionalExpenseInfo>();
            }

            List<FCAWebProvisionalExpenseInfo> provlist = new List<FCAWebProvisionalExpenseInfo>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                FCAWebProvisionalExpenseInfo prov = new FCAWebProvisionalExpenseInfo();
                prov.GL.SetValue(FCAConvert.ToString(dr["GLID"]), FCAConvert.ToString(dr["GLName"]));
                prov.SL.SetValue(FCAConvert.ToString(dr["SLID"]), FCAConvert.ToString(dr["SLName"]));
                prov.Party.SetValue(FCAConvert.ToString(dr["PartyID"]), FCAConvert.ToString(dr["PartyName"]));
                prov.SubParty.SetValue(FCAConvert.ToString(dr["SubPartyID"]), FCAConvert.ToString(dr["SubPartyName"]));
                prov.Narration = FCAConvert.ToString(dr["Narration"]);
                // The column is turned into a string first and then into an Int32 before the cast
                // to the debit/credit enum.
                prov.DebitCredit = (FCADebitCreditMode)FCAConvert.ToInt32(FCAConvert.ToString(dr["DebitCredit"]));
                // The single Amount column goes to only one side. Any mode other than DebitMode,
                // including an undefined value, is treated as credit. For example, an Amount of
                // 500 in debit mode sets DebitAmount to 500 and leaves CreditAmount at its
                // default.
                if(prov.DebitCredit == FCADebitCreditMode.DebitMode)
                {
                    prov.DebitAmount = FCAConvert.ToDouble(dr["Amount"]);
                }
                else
                {
                    prov.CreditAmount = FCAConvert.ToDouble(dr["Amount"]);
                }
                prov.ChequeNo = FCAConvert.ToString(dr["ChequeNo"]);
                // ChequeDate is first converted to a DateTime and then formatted. The other date
                // fields in this file format the raw column value directly.
                prov.ChequeDate = FCAConvert.ToDateTimeString(FCAConvert.ToDateTime(dr["ChequeDate"]));
                prov.BankReference = FCAConvert.ToString(dr["BankReference"]);
                prov.Benificiery = FCAConvert.ToString(dr["Benificiary"]);
                prov.Currency.SetValue(FCAConvert.ToString(dr["CurID"]), FCAConvert.ToString(dr["CurrencyName"]));
                // The conversion rate and the foreign-currency amount are copied as stored.
                // Nothing here recomputes one from the other or from Amount.
                prov.ConvRate = FCAConvert.ToDouble(dr["LocalConvRate"]);
                prov.FCAmount = FCAConvert.ToDouble(dr["CurAmount"]);
                // There are ten GL attribute slots. Each one is filled as an ID and name pair from
                // its numbered column pair.
                prov.GLAttributes.Attribute1.SetValue(FCAConvert.ToString(dr["GLAttribID1"]), FCAConvert.ToString(dr["GLAttribName1"]));
                prov.GLAttributes.Attribute2.SetValue(FCAConvert.ToString(dr["GLAttribID2"]), FCAConvert.ToString(dr["GLAttribName2"]));
                prov.GLAttributes.Attribute3.SetValue(FCAConvert.ToString(dr["GLAttribID3"]), FCAConvert.ToString(dr["GLAttribName3"]));
                prov.GLAttributes.Attribute4.SetValue(FCAConvert.ToString(dr["GLAttribID4"]), FCAConvert.ToString(dr["GLAttribName4"]));
                prov.GLAttributes.Attribute5.SetValue(FCAConvert.ToString(dr["GLAttribID5"]), FCAConvert.ToString(dr["GLAttribName5"]));
                prov.GLAttributes.Attribute6.SetValue(FCAConvert.ToString(dr["GLAttribID6"]), FCAConvert.ToString(dr["GLAttribName6"]));
                prov.GLAttributes.Attribute7.SetValue(FCAConvert.ToString(dr["GLAttribID7"]), FCAConvert.ToString(dr["GLAttribName7"]));
                prov.GLAttributes.Attribute8.SetValue(FCAConvert.ToString(dr["GLAttribID8"]), FCAConvert.ToString(dr["GLAttribName8"]));
                prov.GLAttributes.Attribute9.SetValue(FCAConvert.ToString(dr["GLAttribID9"]), FCAConvert.ToString(dr["GLAttribName9"]));
                prov.GLAttributes.Attribute10.SetValue(FCAConvert.ToString(dr["GLAttribID10"]), FCAConvert.ToString(dr["GLAttribName10"]));

                provlist.Add(prov);
            }
            return provlist;
        }

        #endregion Display - Provisinal Expenses
    }
}
