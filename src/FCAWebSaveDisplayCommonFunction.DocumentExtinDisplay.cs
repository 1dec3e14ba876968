/*
 * Loads a saved voucher's extended data and its provisional expense lines from the database and
 * maps the result rows onto web model objects. DisplayDocumentExtin runs two queries, both keyed
 * by the header's VoucherID converted to a Guid. The first query fills the UDF, logistics, party
 * and billing sections of the caller's header in place and builds a new extra-info object. The
 * second query fills the party's end-user detail. DisplayProvisionalExpenses queries by a string
 * Id and turns each returned row into one expense entry. Both methods signal a query error by
 * returning null with a non-blank error string.
 */
using FCAIntUtility; using LANRERIAIntUtility;
using System.Collections.Generic;
using System.Data;

namespace SyreZa
{
    internal static partial class LANRERIAWebSaveDisplayCommonFunction
    {
        #region Display Document Extra

        /// <summary>
        /// The caller gets results two ways: the header passed in is changed in place, and the
        /// separate extra object is returned. Only the header sections the caller has already
        /// created are filled. Any section left null is skipped without notice. The nested objects
        /// inside a present section are used without null checks, so they must already exist.
        /// </summary>
        internal static LANRERIAWebDocumentExtraInfo DisplayDocumentExtin(APIExtendedData apiData, LANRERIAWebLinkageHeader header, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Only the first row of the first table is read from this result. If the query returns
            // more rows, they are ignored.
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtDocumentExtin, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(header.VoucherID) }, false, out strErrorInfo, true);
            // When this first query fails, the method returns before the header is touched, so the
            // caller's object stays unchanged.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            
            // The extra object is created before the validity check. A voucher with no extended
            // row therefore returns a default object rather than null.
            LANRERIAWebDocumentExtraInfo extra = new LANRERIAWebDocumentExtraInfo();
            // The negated check means this block runs only when the dataset passes validation.
            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                DataRow dr = ds.Tables[0].Rows[0];
                if (header.DocumentUDF != null)
                {
                    // Each column name must exist in the result set, because the DataRow string
                    // indexer throws when a column is missing. Renaming a column in the query
                    // means changing it here as well.
                    header.DocumentUDF.UDF1 = LANRERIAConvert.ToString(dr["UDF1"]);
                    header.DocumentUDF.UDF2 = LANRERIAConvert.ToString(dr["UDF2"]);
                    header.DocumentUDF.UDF3 = LANRERIAConvert.ToString(dr["UDF3"]);
                    header.DocumentUDF.UDF4 = LANRERIAConvert.ToString(dr["UDF4"]);
                    header.DocumentUDF.UDF5 = LANRERIAConvert.ToString(dr["UDF5"]);
                    header.DocumentUDF.UDF6 = LANRERIAConvert.ToString(dr["UDF6"]);
                    header.DocumentUDF.UDF7 = LANRERIAConvert.ToString(dr["UDF7"]);
                    header.DocumentUDF.UDF8 = LANRERIAConvert.ToString(dr["UDF8"]);
                    header.DocumentUDF.UDF9 = LANRERIAConvert.ToString(dr["UDF9"]);
                    header.DocumentUDF.UDF10 = LANRERIAConvert.ToString(dr["UDF10"]);
                    header.DocumentUDF.UDF11 = LANRERIAConvert.ToString(dr["UDF11"]);
                    header.DocumentUDF.UDF12 = LANRERIAConvert.ToString(dr["UDF12"]);
                    header.DocumentUDF.UDF13 = LANRERIAConvert.ToString(dr["UDF13"]);
                    header.DocumentUDF.UDF14 = LANRERIAConvert.ToString(dr["UDF14"]);
                    header.DocumentUDF.UDF15 = LANRERIAConvert.ToString(dr["UDF15"]);
                    header.DocumentUDF.UDF16 = LANRERIAConvert.ToString(dr["UDF16"]);
                    header.DocumentUDF.UDF17 = LANRERIAConvert.ToString(dr["UDF17"]);
                    header.DocumentUDF.UDF18 = LANRERIAConvert.ToString(dr["UDF18"]);
                    header.DocumentUDF.UDF19 = LANRERIAConvert.ToString(dr["UDF19"]);
                    header.DocumentUDF.UDF20 = LANRERIAConvert.ToString(dr["UDF20"]);
                }

                if (header.LogisticInfo != null)
                {
                    header.LogisticInfo.BillOfEntryNo = LANRERIAConvert.ToString(dr["BillOfEntryNo"]);
                    header.LogisticInfo.BillOfEntryDate = LANRERIAConvert.ToDateTimeString(dr["BillOfEntryDate"]);
                    header.LogisticInfo.BillOfEntryValue = LANRERIAConvert.ToDouble(dr["BillOfEntryValue"]);
                    // These property names differ from their columns: TimeOfInvoice is read from
                    // DTTimePreparation, and TimeOfRemoval from DtTimeRemoval.
                    header.LogisticInfo.TimeOfInvoice = LANRERIAConvert.ToDateTimeString(dr["DTTimePreparation"]);
                    header.LogisticInfo.TimeOfRemoval = LANRERIAConvert.ToDateTimeString(dr["DtTimeRemoval"]);
                    // The transporter receipt number and date come from the ShipDocNo and
                    // ShipDocDate columns.
                    header.LogisticInfo.TransporterRecpNo = LANRERIAConvert.ToString(dr["ShipDocNo"]);
                    header.LogisticInfo.TransporterRecpDate = LANRERIAConvert.ToDateTimeString(dr["ShipDocDate"]);
                    // Each SetValue lookup takes an ID column and its matching Name column as a
                    // pair.
                    header.LogisticInfo.Transporter.SetValue(LANRERIAConvert.ToString(dr["ShipCompID"]), LANRERIAConvert.ToString(dr["ShipCompName"]));
                    header.LogisticInfo.TelrerexVehicleEntry.SetValue(LANRERIAConvert.ToString(dr["TelrerexVehicleGateEntryID"]), LANRERIAConvert.ToString(dr["TelrerexVehicleGateEntryName"]));
                    header.LogisticInfo.VehicleCategory.SetValue(LANRERIAConvert.ToString(dr["VehicleCategoryID"]), LANRERIAConvert.ToString(dr["VehicleCategoryName"]));
                    header.LogisticInfo.DeliveryPriority.SetValue(LANRERIAConvert.ToString(dr["DeliveryPriorityID"]), LANRERIAConvert.ToString(dr["DeliveryPriorityName"]));
                    header.LogisticInfo.ExportLicense.SetValue(LANRERIAConvert.ToString(dr["ExportLicenseID"]), LANRERIAConvert.ToString(dr["ExportLicenseName"]));
                    header.LogisticInfo.Vehicle = LANRERIAConvert.ToString(dr["VehicleNo"]);
                    header.LogisticInfo.DocumentThrough = LANRERIAConvert.ToString(dr["DocumentThrough"]);
                    header.LogisticInfo.Destination = LANRERIAConvert.ToString(dr["Destination"]);
                    // The stored integer is cast straight to the enum. C# does not check the cast,
                    // so a number with no matching member is kept as an unnamed enum value.
                    header.LogisticInfo.TransportationChargesType = (LANRERIATransportationCharges)LANRERIAConvert.ToInt32(dr["TransportationCharges"]);
                    // The transportation amount comes from the generic Amount column.
                    header.LogisticInfo.TransportationAmount = LANRERIAConvert.ToDouble(dr["Amount"]);
                    header.LogisticInfo.NoOfBoxes_Packets = LANRERIAConvert.ToDouble(dr["NoOfBoxes_Packets"]);
                    header.LogisticInfo.TotalGrossWt = LANRERIAConvert.ToDouble(dr["TotalGrossWt"]);
                    header.LogisticInfo.FocusLicenseValue = LANRERIAConvert.ToDouble(dr["FocusLicenseValue"]);
                    header.LogisticInfo.DispatchMode = LANRERIAConvert.ToString(dr["DispatchMode"]);
                    header.LogisticInfo.PortOfDischarge = LANRERIAConvert.ToString(dr["PortOfDischarge"]);
                }

                if (header.PartyInfo != null)
                {
                    // The PartyInfo section is filled from the same first-query row that was used
                    // for logistics.
                    header.PartyInfo.PartyBank.SetValue(LANRERIAConvert.ToString(dr["BankRefID"]), LANRERIAConvert.ToString(dr["BankRefName"]));
                    header.PartyInfo.PrintFormat.SetValue(LANRERIAConvert.ToString(dr["PrintFormatID"]), LANRERIAConvert.ToString(dr["PrintFormatName"]));
                    header.PartyInfo.PayTerms = LANRERIAConvert.ToString(dr["PayTerms"]);
                    header.PartyInfo.PartyUDF.UDF1 = LANRERIAConvert.ToString(dr["PartyUDF1"]);
                    header.PartyInfo.PartyUDF.UDF2 = LANRERIAConvert.ToString(dr["PartyUDF2"]);
                    header.PartyInfo.PartyUDF.UDF3 = LANRERIAConvert.ToString(dr["PartyUDF3"]);
                    header.PartyInfo.PartyUDF.UDF4 = LANRERIAConvert.ToString(dr["PartyUDF4"]);
                    header.PartyInfo.PartyUDF.UDF5 = LANRERIAConvert.ToString(dr["PartyUDF5"]);
                    header.PartyInfo.PartyUDF.UDF6 = LANRERIAConvert.ToString(dr["PartyUDF6"]);
                    header.PartyInfo.PartyUDF.UDF7 = LANRERIAConvert.ToString(dr["PartyUDF7"]);
                    header.PartyInfo.PartyUDF.UDF8 = LANRERIAConvert.ToString(dr["PartyUDF8"]);
                    header.PartyInfo.PartyUDF.UDF9 = LANRERIAConvert.ToString(dr["PartyUDF9"]);
                    header.PartyInfo.PartyUDF.UDF10 = LANRERIAConvert.ToString(dr["PartyUDF10"]);
                    header.PartyInfo.Address = LANRERIAConvert.ToString(dr["Address"]);
                    header.PartyInfo.PaymentMode = LANRERIAConvert.ToString(dr["PaymentMode"]);
                    header.PartyInfo.DeliveryAddress = LANRERIAConvert.ToString(dr["DeliveryAddress"]);
                    // Credit days are set for all five multi-part payment terms, but due days are
                    // set only for the three retention parts. Advance and Progressive keep
                    // whatever due days they already had.
                    header.PartyInfo.MultiPartPayTerms.Advance.CreditDays = LANRERIAConvert.ToInt32(dr["AdvanceCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.Progressive.CreditDays = LANRERIAConvert.ToInt32(dr["ProgressiveCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionPAC.CreditDays = LANRERIAConvert.ToInt32(dr["RetentionPACCreditDays"]);
                    // RetentionOthers reads its credit days from RetentionOtherCreditDays but its
                    // due days from RetentionOthersDueDays, so the two column spellings differ.
                    header.PartyInfo.MultiPartPayTerms.RetentionOthers.CreditDays = LANRERIAConvert.ToInt32(dr["RetentionOtherCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionFAC.CreditDays = LANRERIAConvert.ToInt32(dr["RetentionFACCreditDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionPAC.RetDueDays = LANRERIAConvert.ToInt32(dr["RetentionPACDueDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionFAC.RetDueDays = LANRERIAConvert.ToInt32(dr["RetentionFACDueDays"]);
                    header.PartyInfo.MultiPartPayTerms.RetentionOthers.RetDueDays = LANRERIAConvert.ToInt32(dr["RetentionOthersDueDays"]);
                    header.PartyInfo.Guarantor.SetValue(LANRERIAConvert.ToString(dr["GuarantorID"]), LANRERIAConvert.ToString(dr["GuarantorName"]));
                    header.PartyInfo.SubGuarantor.SetValue(LANRERIAConvert.ToString(dr["SubGuarantorID"]), LANRERIAConvert.ToString(dr["SubGuarantorName"]));
                    // Only the letter-of-credit ID is set here, with no name. Its date is stored
                    // in the separate LCDate property.
                    header.PartyInfo.LC.id = LANRERIAConvert.ToString(dr["LCID"]);
                    header.PartyInfo.LCDate = LANRERIAConvert.ToDateTimeString(dr["LCDate"]);
                    header.PartyInfo.ContactPerson.SetValue(LANRERIAConvert.ToString(dr["ContactPersonID"]), LANRERIAConvert.ToString(dr["ContactPersonName"]));
                    // Place of supply is read from the delivery-state ID and name columns.
                    header.PartyInfo.PlaceOfSupply.SetValue(LANRERIAConvert.ToString(dr["DeliveryStateID"]), LANRERIAConvert.ToString(dr["DeliveryStateName"]));
                }

                if (header.BillingInfo != null)
                {
                    // The billing percentages are copied as stored, and nothing here recalculates
                    // them.
                    header.BillingInfo.TaxRate = LANRERIAConvert.ToDouble(dr["TaxPer"]); ;
                    header.BillingInfo.Misc1Percent = LANRERIAConvert.ToDouble(dr["MiscPer1"]);
                    header.BillingInfo.Misc2Percent = LANRERIAConvert.ToDouble(dr["MiscPer2"]);
                    header.BillingInfo.Misc3Percent = LANRERIAConvert.ToDouble(dr["MiscPer3"]);
                    header.BillingInfo.Misc4Percent = LANRERIAConvert.ToDouble(dr["MiscPer4"]);
                    header.BillingInfo.Misc5Percent =LANRERIAConvert.ToDouble(dr["MiscPer5"]);
                    header.BillingInfo.Misc6Percent = LANRERIAConvert.ToDouble(dr["MiscPer6"]);
                    header.BillingInfo.Misc7Percent = LANRERIAConvert.ToDouble(dr["MiscPer7"]);
                    header.BillingInfo.Misc8Percent = LANRERIAConvert.ToDouble(dr["MiscPer8"]);
                    header.BillingInfo.Misc9Percent = LANRERIAConvert.ToDouble(dr["MiscPer9"]);
                    header.BillingInfo.Misc10Percent = LANRERIAConvert.ToDouble(dr["MiscPer10"]);
                    header.BillingInfo.Discount1Percent = LANRERIAConvert.ToDouble(dr["Disc1Per"]);
                    header.BillingInfo.Discount2Percent = LANRERIAConvert.ToDouble(dr["Disc2Per"]);
                    header.BillingInfo.PromDiscount1Percent = LANRERIAConvert.ToDouble(dr["PromDisc1Per"]);
                    // The card discount percentage is read from the PromDisc2Per column.
                    header.BillingInfo.CardDiscountPercentage = LANRERIAConvert.ToDouble(dr["PromDisc2Per"]);
                    header.BillingInfo.TCSPercentage = LANRERIAConvert.ToDouble(dr["TCSPer"]);
                    header.BillingInfo.ClaimedPercentage = LANRERIAConvert.ToDouble(dr["ClaimPer"]);
                    header.BillingInfo.AdvancePercentage = LANRERIAConvert.ToDouble(dr["AdvancePer"]);
                    header.BillingInfo.Retention1Per = LANRERIAConvert.ToDouble(dr["Retention1Per"]);
                    header.BillingInfo.Retention2Per = LANRERIAConvert.ToDouble(dr["Retention2Per"]);
                    header.BillingInfo.RetentionOtherPer = LANRERIAConvert.ToDouble(dr["RetentionOtherPer"]);
                    // CessValue takes the total cess amount, not a percentage as the neighbouring
                    // fields do.
                    header.BillingInfo.CessValue = LANRERIAConvert.ToDouble(dr["CessAmountTotal"]);
                }

                // From here on, the fields go onto the returned extra object. The one exception is
                // Classification, which goes onto the header.
                extra.AgDocNo = LANRERIAConvert.ToString(dr["AgDocNo"]);
                extra.AgDocDate = LANRERIAConvert.ToDateTimeString(dr["AgDocDate"]);
                extra.AgGENo = LANRERIAConvert.ToString(dr["AgGENo"]);
                extra.AgGEDate = LANRERIAConvert.ToDateTimeString(dr["AgGEDate"]);
                extra.AgAlertNo = LANRERIAConvert.ToString(dr["AgAlertNo"]);
                extra.AgAlertDate = LANRERIAConvert.ToDateTimeString(dr["AgAlertDate"]);
                extra.PostingOption = (LANRERIAPostingOption)LANRERIAConvert.ToInt32(dr["PostingOption"]);
                extra.AutoExpiryDate = LANRERIAConvert.ToDateTimeString(dr["ExpiredOn"]);
                // These three lookups store only an ID, and the name is set to an empty string.
                extra.AgAlert.SetValue(LANRERIAConvert.ToString(dr["AgAlertID"]), "");
                extra.AgGE.SetValue(LANRERIAConvert.ToString(dr["AgGEID"]), "");
                extra.DocumentGateEntry.SetValue(LANRERIAConvert.ToString(dr["DocGateEntryID"]), "");
                // Classification is written without a null check, so the header must always carry
                // a Classification object when a valid row comes back.
                header.Classification.SetValue(LANRERIAConvert.ToString(dr["ClassificationCodeID"]), LANRERIAConvert.ToString(dr["ClassificationCodeName"]));
                extra.RateList.SetValue(LANRERIAConvert.ToString(dr["RateListID"]), LANRERIAConvert.ToString(dr["RateListName"]));
                extra.DiscountCategory.SetValue(LANRERIAConvert.ToString(dr["DiscountCategoryID"]), LANRERIAConvert.ToString(dr["DiscountCategoryName"]));
                // These integers are cast to enums without validation, in the same way as the
                // other enum fields.
                extra.KanTransportationMode = (ZennorexTransportationMode)LANRERIAConvert.ToInt32(dr["KanTransportationMode"]);
                extra.KanVehicleType = (ZennorexVehicleType)LANRERIAConvert.ToInt32(dr["KanVehicleType"]);
                extra.KanDestination.SetValue(LANRERIAConvert.ToString(dr["KanDestination"]), LANRERIAConvert.ToString(dr["KanDestinationName"]));
            }

            // The second query reuses the same Guid, dataset variable and error string. It runs
            // whether or not the first query returned a valid row.
            ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtOnlineCustomerInfo, apiData.db_name, new object[] { LANRERIAConvert.ToGuid(header.VoucherID) }, false, out strErrorInfo, true);
            // A failure here returns null and drops the extra object. Any header changes already
            // made from the first query stay in place.
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }

            if (!LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                DataRow dr = ds.Tables[0].Rows[0];

                // The end-user detail is kept only when PartyInfo exists. Otherwise this row is
                // read and thrown away.
                if (header.PartyInfo != null)
                {
                    header.PartyInfo.PartyEndUserDetail.Name = LANRERIAConvert.ToString(dr["Name"]);
                    header.PartyInfo.PartyEndUserDetail.Address1 = LANRERIAConvert.ToString(dr["Address1"]);
                    header.PartyInfo.PartyEndUserDetail.Address2 = LANRERIAConvert.ToString(dr["Address2"]);
                    header.PartyInfo.PartyEndUserDetail.Address3 = LANRERIAConvert.ToString(dr["Address3"]);
                    header.PartyInfo.PartyEndUserDetail.City = LANRERIAConvert.ToString(dr["City"]);
                    // The state is set from its ID alone, with no name column.
                    header.PartyInfo.PartyEndUserDetail.State.SetValue(LANRERIAConvert.ToString(dr["StateID"]));
                    header.PartyInfo.PartyEndUserDetail.PIN = LANRERIAConvert.ToString(dr["PIN"]);
                }
            }
            // The returned object is default-valued when the first query yielded no valid row.
            return extra;
        }

        #endregion Display Document Extra

        #region Display - Provisinal Expenses

        /// <summary>
        /// This method can end in three ways. A query error gives null plus the error text, a
        /// dataset that fails validation gives an empty list, and otherwise every row becomes one
        /// entry. Callers can tell a failure from a voucher with no expenses by checking for null.
        /// The Id is passed to the query as the string given, without the Guid conversion used
        /// above.
        /// </summary>
        internal static List<LANRERIAWebProvisionalExpenseInfo> DisplayProvisionalExpenses(APIExtendedData apiData, string Id, out string strErrorInfo)
        {
            strErrorInfo = "";
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayEtProvisionalExpense, apiData.db_name, new object[] { Id }, true, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return null;
            }
            
            // Returning an empty list here, rather than null, keeps "nothing saved" apart from
            // "query failed".
            if (LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return new List<LANRERIAWebProvisionalExpenseInfo>();
            }

            List<LANRERIAWebProvisionalExpenseInfo> provlist = new List<LANRERIAWebProvisionalExpenseInfo>();
            // Entries are added in the order the rows come back from the query.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                LANRERIAWebProvisionalExpenseInfo prov = new LANRERIAWebProvisionalExpenseInfo();
                prov.GL.SetValue(LANRERIAConvert.ToString(dr["GLID"]), LANRERIAConvert.ToString(dr["GLName"]));
                prov.SL.SetValue(LANRERIAConvert.ToString(dr["SLID"]), LANRERIAConvert.ToString(dr["SLName"]));
                prov.Party.SetValue(LANRERIAConvert.ToString(dr["PartyID"]), LANRERIAConvert.ToString(dr["PartyName"]));
                prov.SubParty.SetValue(LANRERIAConvert.ToString(dr["SubPartyID"]), LANRERIAConvert.ToString(dr["SubPartyName"]));
                prov.Narration = LANRERIAConvert.ToString(dr["Narration"]);
                // The column is turned into a string and then into an integer before the enum
                // cast. For example, a row holding the debit-mode value puts Amount into
                // DebitAmount. A row with any other value, including one with no matching enum
                // member, puts it into CreditAmount. The opposite amount keeps its default.
                prov.DebitCredit = (LANRERIADebitCreditMode)LANRERIAConvert.ToInt32(LANRERIAConvert.ToString(dr["DebitCredit"]));
                if(prov.DebitCredit == LANRERIADebitCreditMode.DebitMode)
                {
                    prov.DebitAmount = LANRERIAConvert.ToDouble(dr["Amount"]);
                }
                else
                {
                    prov.CreditAmount = LANRERIAConvert.ToDouble(dr["Amount"]);
                }
                prov.ChequeNo = LANRERIAConvert.ToString(dr["ChequeNo"]);
                // The cheque date goes through a DateTime conversion first and is then formatted
                // as a string, unlike the direct string conversions used in the other method.
                prov.ChequeDate = LANRERIAConvert.ToDateTimeString(LANRERIAConvert.ToDateTime(dr["ChequeDate"]));
                prov.BankReference = LANRERIAConvert.ToString(dr["BankReference"]);
                // The property spelling Benificiery differs from the column name Benificiary.
                prov.Benificiery = LANRERIAConvert.ToString(dr["Benificiary"]);
                prov.Currency.SetValue(LANRERIAConvert.ToString(dr["CurID"]), LANRERIAConvert.ToString(dr["CurrencyName"]));
                // The conversion rate comes from LocalConvRate and the foreign-currency amount
                // from CurAmount.
                prov.ConvRate = LANRERIAConvert.ToDouble(dr["LocalConvRate"]);
                prov.FCAmount = LANRERIAConvert.ToDouble(dr["CurAmount"]);
                // The ten GL attributes map by suffix, so AttributeN reads GLAttribIDN and
                // GLAttribNameN.
                prov.GLAttributes.Attribute1.SetValue(LANRERIAConvert.ToString(dr["GLAttribID1"]), LANRERIAConvert.ToString(dr["GLAttribName1"]));
                prov.GLAttributes.Attribute2.SetValue(LANRERIAConvert.ToString(dr["GLAttribID2"]), LANRERIAConvert.ToString(dr["GLAttribName2"]));
                prov.GLAttributes.Attribute3.SetValue(LANRERIAConvert.ToString(dr["GLAttribID3"]), LANRERIAConvert.ToString(dr["GLAttribName3"]));
                prov.GLAttributes.Attribute4.SetValue(LANRERIAConvert.ToString(dr["GLAttribID4"]), LANRERIAConvert.ToString(dr["GLAttribName4"]));
                prov.GLAttributes.Attribute5.SetValue(LANRERIAConvert.ToString(dr["GLAttribID5"]), LANRERIAConvert.ToString(dr["GLAttribName5"]));
                prov.GLAttributes.Attribute6.SetValue(LANRERIAConvert.ToString(dr["GLAttribID6"]), LANRERIAConvert.ToString(dr["GLAttribName6"]));
                prov.GLAttributes.Attribute7.SetValue(LANRERIAConvert.ToString(dr["GLAttribID7"]), LANRERIAConvert.ToString(dr["GLAttribName7"]));
                prov.GLAttributes.Attribute8.SetValue(LANRERIAConvert.ToString(dr["GLAttribID8"]), LANRERIAConvert.ToString(dr["GLAttribName8"]));
                prov.GLAttributes.Attribute9.SetValue(LANRERIAConvert.ToString(dr["GLAttribID9"]), LANRERIAConvert.ToString(dr["GLAttribName9"]));
                prov.GLAttributes.Attribute10.SetValue(LANRERIAConvert.ToString(dr["GLAttribID10"]), LANRERIAConvert.ToString(dr["GLAttribName10"]));

                // Each row gets its own new entry object, so no list entries share state.
                provlist.Add(prov);
            }
            return provlist;
        }

        #endregion Display - Provisinal Expenses
    }
}
