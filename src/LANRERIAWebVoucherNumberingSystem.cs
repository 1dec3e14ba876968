/*
 * Assigns numbers to vouchers and master records and stores the numbering setup those numbers
 * follow. SetVoucherNumber and SetMasterNumber are the entry points used when a record is saved.
 * Each reads its setup through LANRERIAWebServiceStaticData and takes a stored, given or generated
 * number. It then combines the parts, runs a duplicate query, and copies the accepted parts into
 * the caller's number object. GenerateVoucher_Prefix_VNo_Suffix and GenerateMaster_Prefix_Code
 * only propose a number: they build auto prefixes and suffixes from configured components and take
 * the next value from GenerateVoucherNumber or GenerateMasterNumber. The save methods write the
 * ConDocNumber row and manual prefix/suffix rows, then clear the cached setup for that document;
 * the display methods parse the same stored text back into setup objects.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace SyreZa
{
    /// <summary>
    /// Assigns and checks numbers for vouchers and master records, and saves and reads back the
    /// numbering setup kept in ConDocNumber and in the manual prefix/suffix rows. A voucher number
    /// is a Prefix, a numeric Num and a Suffix, joined into a combined number by
    /// GenerateCombinedVNo or GenerateCombinedCode. Methods report problems through a
    /// LANRERIAServiceRetObject or an out strErrorInfo rather than by throwing.
    /// </summary>
    internal static class LANRERIAWebVoucherNumberingSystem
    {
        #region Get Voucher Number
        /// <summary>
        /// Fills VNo with the number a voucher will be saved under. The number comes from one of
        /// three sources: the row already stored for info.VID when editing, GetVoucherNumber when a
        /// new voucher has Num 0, or a copy of VNo when the caller supplied a number. The chosen
        /// parts are then combined and checked with the duplicate query for the voucher's
        /// reinitialisation period. Failures come back as a result code and message, never as an
        /// exception.
        /// </summary>
        internal static LANRERIAServiceRetObject SetVoucherNumber(APIExtendedData apiData, LANRERIAInputFor_GetVoucherNumber info, LANRERIAWebVoucherNumberInfo VNo)
        {
            string strErrorInfo = "";
            try
            {
                // GetDocumentNumberingSetup may return null. The object built by the true-argument
                // constructor then stands in, so every later step has a setup to read.
                LANRERIAWebDocumentNumberingSetupInfo voucher_number_config = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.VType, out strErrorInfo);
                if (voucher_number_config == null)
                {
                    voucher_number_config = new LANRERIAWebDocumentNumberingSetupInfo(true);
                }

                LANRERIAWebVoucherNumberInfo VoucherNumber = null;
                // Edit mode reads the stored Prefix, VNo and Suffix back rather than generating,
                // so an edited voucher keeps its number. A new voucher with Num 0 gets a built
                // number. Any other new voucher works on a separate copy of the number passed in.
                if (!info.NewMode)
                {
                    VoucherNumber = GetVoucherNumberFromDisplay(apiData, info.VID, info.VType, VNo, out strErrorInfo);
                }else if (info.Num == 0)
                {
                    VoucherNumber = GetVoucherNumber(apiData, info, voucher_number_config, out strErrorInfo);
                }else
                {
                    VoucherNumber = new LANRERIAWebVoucherNumberInfo();
                    VoucherNumber.CopyFrom(VNo);
                }

                // For any setup other than Manual, a zero number is rejected.
                // GenerateVoucherNumber returns 0 when its query fails, so a failed generation
                // also stops here. Manual setups clear prefix and suffix, because their duplicate
                // query matches CombinedVNo against the alphanumeric text alone.
                if (voucher_number_config.CodeAutoMannual != LANRERIACodeAutoMannual.Manual)
                {
                    if (VoucherNumber.Num == 0)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Voucher number cannot be zero");
                    }
                }
                else
                {
                    VoucherNumber.Prefix = "";
                    VoucherNumber.Suffix = "";
                }

                // Combines the parts after the prefix/suffix clearing above and before the
                // duplicate query is built from them.
                VoucherNumber.GenerateCombinedVNo(voucher_number_config, info.NewMode, info.VType, info.VoucherNumberAlphaNumeric);

                string strDBError = "";
                // Looks for another row of this voucher type with the same number inside the same
                // reinitialisation window. The voucher's own ID is excluded, so re-saving an
                // edited voucher does not match itself. The query's own error text goes to
                // strDBError and only appears inside the duplicate message below.
                DataSet dsV1 = LANRERIAWebDataUtility.GetData(GetDuplicateVoucherNumberQuery(apiData, info.VType, LANRERIAConvert.ToGuid(info.VID), info.VDate, VoucherNumber.Prefix, VoucherNumber.Num, VoucherNumber.DirectAlphaNumericNumber, apiData.fin_start_date, apiData.fin_end_date, voucher_number_config), apiData.db_name, new string[] { }, false, out strDBError, true);

                // strErrorInfo still holds what the setup lookup or the number-fetch step
                // reported. Any text there ends the call with ReturnWithNoError, even though the
                // duplicate query has already run.
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, strErrorInfo);
                }

                // A non-empty result means the number is taken. An Auto setup gets a fresh number
                // for the same prefix, recombined without a second duplicate query. Any other
                // setup fails with InvalidInformation, and the message lists mode, prefix, number,
                // financial period and the query's error text.
                if (!LANRERIAValidateData.IsNotValidDataSet(dsV1))
                {
                    if (voucher_number_config.CodeAutoMannual == LANRERIACodeAutoMannual.Auto)
                    {
                        // GenerateVoucherNumber filters by info.Prefix. The caller's input object
                        // is therefore updated first to the prefix actually in use.
                        info.Prefix = VoucherNumber.Prefix;
                        VoucherNumber.Num = GenerateVoucherNumber(apiData, info, voucher_number_config, out strErrorInfo);
                        if (!string.IsNullOrWhiteSpace(strErrorInfo))
                        {
                            return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, strErrorInfo);
                        }
                        VoucherNumber.GenerateCombinedVNo(voucher_number_config, info.NewMode, info.VType, info.VoucherNumberAlphaNumeric);
                    }
                    else
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInformation, "Duplicate Voucher No. NewMode: " + info.NewMode + ", Prefix: " + VoucherNumber.Prefix + ", Num: " + VoucherNumber.Num + ", AcctPeriodFrom: " + apiData.fin_start_date + ", AcctPeriodTo: " + apiData.fin_end_date + ", Error: " + strDBError);
                    }
                }

                // Reached only when no error was returned. When edit mode fell back to the
                // caller's own VNo object, VoucherNumber and VNo are the same object. In that case
                // the clearing and combining steps above have already changed the caller's object
                // before this copy.
                VNo.CopyFrom(VoucherNumber);

                return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            }
            catch (Exception exp)
            {
                // Any exception is reported as ReturnWithNoError carrying its message, so callers
                // only ever see a result object.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, exp.Message);
            }
        }
        /// <summary>
        /// Reads the stored number parts of an existing voucher from the table mapped to VType.
        /// There are three outcomes. A failing query gives null with strErrorInfo set. A type with
        /// no mapped table, or an ID with no row, gives back the caller's VNo object itself rather
        /// than a copy. Otherwise a new object is filled from the row.
        /// </summary>
        private static LANRERIAWebVoucherNumberInfo GetVoucherNumberFromDisplay(APIExtendedData apiData, string VID, LANRERIAMenuMaster VType, LANRERIAWebVoucherNumberInfo VNo, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            string TableName = LANRERIAQueryUtility.GetTableName(VType, LANRERIARetrievalInfoType.Table);

            if (string.IsNullOrWhiteSpace(TableName))
            {
                return VNo;
            }
            else
            {
                // VID is converted with ToGuid before it is placed in the quotes, so the literal
                // is the Guid form of the ID rather than the raw input text.
                var ds = FWDataFunctions.GetMiscData("Select Prefix, VNo, Suffix, CombinedVNo From " + TableName + " Where ID = '" + LANRERIAConvert.ToGuid(VID) + "'", apiData.db_name, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return VNo;
                }
                else
                {
                    var info = new LANRERIAWebVoucherNumberInfo();

                    // Only the first row is read. VNo is the numeric column. CombinedVNo is taken
                    // as stored, though SetVoucherNumber calls GenerateCombinedVNo on the result
                    // afterwards.
                    DataRow row = ds.Tables[0].Rows[0];
                    info.Prefix = LANRERIAConvert.ToString(row["Prefix"]);
                    info.Num = LANRERIAConvert.ToInt32(row["VNo"]);
                    info.Suffix = LANRERIAConvert.ToString(row["Suffix"]);
                    info.CombineVoucherNumber = LANRERIAConvert.ToString(row["CombinedVNo"]);
                    return info;
                }
            }
        }
        /// <summary>
        /// Builds the number for a new voucher from the parts in info. Edit mode, or a setup whose
        /// CodeAutoMannual holds its enum default, only combines the given parts. Otherwise a zero
        /// Num leads to auto prefix/suffix building and generation. A non-zero Num is kept unless
        /// the duplicate query finds it in use, in which case a generated number replaces it. Null
        /// is returned only when that duplicate query reports an error.
        /// </summary>
        private static LANRERIAWebVoucherNumberInfo GetVoucherNumber(APIExtendedData apiData, LANRERIAInputFor_GetVoucherNumber info, LANRERIAWebDocumentNumberingSetupInfo voucher_number_config, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            LANRERIAWebVoucherNumberInfo Code = new LANRERIAWebVoucherNumberInfo();
            Code.Prefix = info.Prefix;
            Code.Suffix = info.Suffix;
            Code.Num = info.Num;

            // Nothing is generated in either case here, even if Num is 0; the parts are combined
            // exactly as given.
            if (!info.NewMode || voucher_number_config.CodeAutoMannual == default(LANRERIACodeAutoMannual))
            {
                Code.GenerateCombinedVNo(voucher_number_config, info.NewMode, info.VType, info.VoucherNumberAlphaNumeric);
                return Code;
            }
            else
            {
                if (info.Num == 0)
                {
                    // Collects the branch, godown, brand, counter, division, date and type that
                    // the prefix/suffix components look up. PartyID, ParentCode and
                    // PrefixDependOnUIIndex are not set here, so they keep whatever the input
                    // object's constructor gives them.
                    LANRERIAWebGetAutoDocumentNumberInputInfo document_no_info = new LANRERIAWebGetAutoDocumentNumberInputInfo();
                    document_no_info.BranchID = info.BranchID;
                    document_no_info.GodownID = info.GodownID;
                    document_no_info.BrandID = info.BrandID;
                    document_no_info.CounterID = info.CounterID;
                    document_no_info.DivisionID = apiData.division_id;
                    document_no_info.VoucherDate = LANRERIAConvert.ToDateTimeString(info.VDate);
                    document_no_info.VoucherType = info.VType;

                    // An auto prefix is built only when the caller supplied none, so a typed
                    // prefix wins over the configured components. The suffix below follows the
                    // same rule.
                    if (voucher_number_config.PrefixReq == LANRERIAAutoManual.Auto && string.IsNullOrWhiteSpace(Code.Prefix))
                    {
                        Code.Prefix = GetDocumentPrefixSuffix(apiData, true, document_no_info, voucher_number_config.AutoPrefixDetail, out strErrorInfo);
                    }

                    if (voucher_number_config.Suffixreq == LANRERIAAutoManual.Auto && string.IsNullOrWhiteSpace(Code.Suffix))
                    {
                        Code.Suffix = GetDocumentPrefixSuffix(apiData, false, document_no_info, voucher_number_config.AutoSuffixDetail, out strErrorInfo);
                    }

                    // The built prefix and suffix are written back into info.
                    // GenerateVoucherNumber filters on info.Prefix, and the caller, holding the
                    // same input object, sees them too.
                    info.Prefix = Code.Prefix;
                    info.Suffix = Code.Suffix;
                    Code.Num = GenerateVoucherNumber(apiData, info, voucher_number_config, out strErrorInfo);
                    Code.GenerateCombinedVNo(voucher_number_config, info.NewMode, info.VType, info.VoucherNumberAlphaNumeric);
                    return Code;
                }
                else
                {
                    // A caller-supplied number goes through the same duplicate query
                    // SetVoucherNumber uses. For non-Manual setups it matches on Prefix and VNo
                    // within the reinitialisation window.
                    var dsV1 = LANRERIAWebDataUtility.GetData(GetDuplicateVoucherNumberQuery(apiData, info.VType, LANRERIAConvert.ToGuid(info.VID), info.VDate, info.Prefix, info.Num, "", apiData.fin_start_date, apiData.fin_end_date, voucher_number_config), apiData.db_name, new string[] { }, false, out strErrorInfo, true);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }

                    // A taken number is swapped for one generated for the same prefix, and a free
                    // one is kept as given. Neither result is checked again inside this method.
                    if (!LANRERIAValidateData.IsNotValidDataSet(dsV1))
                    {
                        Code.Num = GenerateVoucherNumber(apiData, info, voucher_number_config, out strErrorInfo);
                        Code.GenerateCombinedVNo(voucher_number_config, info.NewMode, info.VType, info.VoucherNumberAlphaNumeric);
                        return Code;
                    }
                    else
                    {
                        Code.GenerateCombinedVNo(voucher_number_config, info.NewMode, info.VType, info.VoucherNumberAlphaNumeric);
                        return Code;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the SQL text of the SelectDuplicateVoucherNumber query for the table mapped to
        /// VType. idFilter collects three extra conditions: the voucher's own ID excluded, a date
        /// window matching the reinitialisation type, and the number match. queryFilter names the
        /// number column that is passed to GetQuery with the table, type, division and filter.
        /// </summary>
        private static string GetDuplicateVoucherNumberQuery(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid VoucherID, DateTime VoucherDate, string Prefix, int VoucherNumber, string VoucherNumberAlphaNumeric, string AcctPeriodFrom, string AcctPeriodTo, LANRERIAWebDocumentNumberingSetupInfo voucher_number_config)
        {
            string[] types = null;
            string result = string.Empty;
            LANRERIAReinitializationType reinit_type = voucher_number_config.ReinitializationType;
            string TableName = LANRERIAQueryUtility.GetTableName(VType, LANRERIARetrievalInfoType.Table);
            string idFilter = string.Empty;

            string queryFilter = string.Empty;
            // An empty Guid adds no exclusion. Any other ID keeps the voucher's own row out of the
            // match, so saving it again is not reported as a duplicate.
            if (VoucherID != Guid.Empty)
            {
                idFilter = " And ID <> '" + VoucherID + "'";
            }
            // A number only has to be unique within the span in which numbering restarts. That
            // span is the same date for Daily, the same month and year for Monthly, and the
            // financial period for Yearly; Never spans all dates. Any other enum value also adds
            // no date condition. Dates are written inside LANRERIA_QUERY_FORMATDATE(...) markers
            // using the DateTime's default string form.
            switch (reinit_type)
            {
                case LANRERIAReinitializationType.Daily:
                    idFilter += " And VDate = LANRERIA_QUERY_FORMATDATE(" + VoucherDate + ") ";
                    break;
                case LANRERIAReinitializationType.Monthly:
                    idFilter += " And Month(VDate) = " + VoucherDate.Month + " And Year(VDate) = " + VoucherDate.Year;
                    break;
                case LANRERIAReinitializationType.Yearly:
                    // Yearly rebuilds the financial period from the fin_start_date and
                    // fin_end_date strings and uses its FromDate and ToDate as the bounds.
                    LANRERIAPeriod period = new LANRERIAPeriod(LANRERIAConvert.ToDateTimeFromString(AcctPeriodFrom), LANRERIAConvert.ToDateTimeFromString(AcctPeriodTo));
                    idFilter += " And VDate >= LANRERIA_QUERY_FORMATDATE(" + period.FromDate + ") And VDate <= LANRERIA_QUERY_FORMATDATE(" + period.ToDate + ") ";
                    break;
                case LANRERIAReinitializationType.Never:
                    break;
            }
            // Manual numbers are free text, so the match is on CombinedVNo against the
            // alphanumeric value with quotes doubled. Otherwise Prefix and VNo must both match.
            // Example: prefix INV and number 42 add " And Prefix = 'INV' And VNo = 42 ".
            if(voucher_number_config.CodeAutoMannual == LANRERIACodeAutoMannual.Manual)
            {
                idFilter += " And CombinedVNo = '" + EscapeSqlValue(VoucherNumberAlphaNumeric) + "' ";
                queryFilter = "CombinedVNo";
            }
            else
            {
                idFilter += " And Prefix = '" + EscapeSqlValue(Prefix) + "' And VNo = " + VoucherNumber + " ";
                queryFilter = "VNo";
            }
            result = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectDuplicateVoucherNumber, out types, TableName, (int)VType, apiData.division_id, idFilter, queryFilter);
            return result;
        }
		/// <summary>
		/// Returns, without running it, the UpdateVoucherNumber statement for a voucher being
		/// saved. Its parameters are the alphanumeric number, type, division, prefix and date, plus
		/// a raw filter text that limits it to the voucher's reinitialisation window. A null setup
		/// is handled as Yearly.
		/// </summary>
		internal static SetDataInfo GetUpdateVoucherNumber(APIExtendedData apiData, LANRERIAWebTransactionCommonInfo CommonInfo, LANRERIAWebDocumentNumberingSetupInfo voucher_number_config)
        {
            LANRERIAReinitializationType reinit_type = LANRERIAReinitializationType.Never;
            if (voucher_number_config == null)
            {
                reinit_type = LANRERIAReinitializationType.Yearly;
            }
            else
            {
                reinit_type = voucher_number_config.ReinitializationType;
            }

            string strfilter01 = string.Empty;
            // CommonInfo.VDate is a string. It is parsed here for the Day, Month and Year parts of
            // the filter, while the raw string itself is passed as the DateTimeDB parameter.
            DateTime transactiondate = LANRERIAConvert.ToDateTimeFromString(CommonInfo.VDate);

            switch (reinit_type)
            {
                case LANRERIAReinitializationType.Daily:
                    strfilter01 = " And Day(VDate) = " + transactiondate.Day + " And Month(VDate) = " + transactiondate.Month + " And Year(VDate) = " + transactiondate.Year + "";
                    break;
                case LANRERIAReinitializationType.Monthly:
                    strfilter01 = " And Month(VDate) = " + transactiondate.Month + " And Year(VDate) = " + transactiondate.Year;
                    break;
                case LANRERIAReinitializationType.Yearly:
                    // Yearly writes the financial start and end dates as dd/MM/yyyy text and
                    // converts them in SQL with style 103. That style reads the same day-first
                    // layout, so the two formats must stay paired.
                    strfilter01 = " And VDate >= Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(apiData.fin_start_date).ToString("dd/MM/yyyy") + "', 103) And VDate <= Convert(DateTime, '" + LANRERIAConvert.ToDateTimeFromString(apiData.fin_end_date).ToString("dd/MM/yyyy") + "', 103) ";
                    break;
                case LANRERIAReinitializationType.Never:
                    break;
            }

            // Parameters are positional and must stay in this order. The filter goes last as the
            // _ChangeableQuery-typed parameter, and is an empty string for Never.
            return new SetDataInfo(DatabaseType.APPLICATION, FCADBQueries.LANRERIASetQuerySubType.UpdateVoucherNumber, new QueryParamML[] { new QueryParamML(ParamTypeML.String, CommonInfo.VNo.DirectAlphaNumericNumber), new QueryParamML(ParamTypeML.Int, (int)CommonInfo.VType), new QueryParamML(ParamTypeML.Guid, apiData.division_id), new QueryParamML(ParamTypeML.String, CommonInfo.VNo.Prefix), new QueryParamML(ParamTypeML.DateTimeDB, CommonInfo.VDate), new QueryParamML(ParamTypeML._ChangeableQuery, strfilter01) });
        }
        /// <summary>
        /// Produces the number for a voucher of info.VType and info.Prefix within the current
        /// reinitialisation window. It reads Startfrom from ConDocNumber and the VNo value from
        /// SelectVoucherNumber for type, division, prefix and window, then returns the larger of
        /// the two. A failing SelectVoucherNumber query returns 0 with strErrorInfo set.
        /// </summary>
        internal static int GenerateVoucherNumber(APIExtendedData apiData, LANRERIAInputFor_GetVoucherNumber info, LANRERIAWebDocumentNumberingSetupInfo voucher_number_config, out string strErrorInfo)
        {
            string filter = "";
            strErrorInfo = string.Empty;

            // Uses the same window rules as the duplicate query: the same date, the same month and
            // year, the financial period, or no date condition for Never.
            switch (voucher_number_config.ReinitializationType)
            {
                case LANRERIAReinitializationType.Daily:
                    filter = " And VDate = LANRERIA_QUERY_FORMATDATE(" + info.VDate + ") ";
                    break;
                case LANRERIAReinitializationType.Monthly:
                    filter = " And Month(VDate) = " + info.VDate.Month + " And Year(VDate) = " + info.VDate.Year;
                    break;
                case LANRERIAReinitializationType.Yearly:
                    filter = " And VDate >= LANRERIA_QUERY_FORMATDATE(" + apiData.fin_start_date + ") And VDate <= LANRERIA_QUERY_FORMATDATE(" + apiData.fin_end_date + ") ";
                    break;
                case LANRERIAReinitializationType.Never:
                    filter = "";
                    break;
            }

            int DocumentNumberStart = 1;

            #region Get Document Number Start
            // ObjectID is the integer value of VType. Without a ConDocNumber row the start stays
            // at 1.
            DataSet dsQSNS = FWDataFunctions.GetMiscData("Select Startfrom From ConDocNumber Where ObjectID = " + (int)info.VType, apiData.db_name, out strErrorInfo, true);

            if (!LANRERIAValidateData.IsNotValidDataSet(dsQSNS))
            {
                DocumentNumberStart = LANRERIAConvert.ToInt32(dsQSNS.Tables[0].Rows[0]["Startfrom"]);
            }
            #endregion

            #region Get Document Number Highest
            DataSet dsSVN = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectVoucherNumber, apiData.db_name, new object[] { (int)info.VType, info.DivisonID, info.Prefix, filter }, false, out strErrorInfo, true);
            #endregion
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return 0;
            }

            // No row gives the configured start. Example: with Startfrom 100 and no row the result
            // is 100. A VNo of 7 also gives 100, because values below the start are raised to it.
            // A VNo of 150 gives 150.
            if (LANRERIAValidateData.IsNotValidDataSet(dsSVN))
            {
                return DocumentNumberStart;
            }
            else
            {
                if (LANRERIAValidateData.IsNotValidDataSet(dsSVN))
                {
                    return 0;
                }
                else
                {
                    return LANRERIAConvert.ToInt32(dsSVN.Tables[0].Rows[0]["VNo"]) < DocumentNumberStart ? DocumentNumberStart : LANRERIAConvert.ToInt32(dsSVN.Tables[0].Rows[0]["VNo"]);
                }
            }
        }
        /// <summary>
        /// Builds an auto prefix (ForPrefix true) or suffix text from the configured component
        /// list. A prefix may first get at most one letter chosen by voucher type and
        /// info.PrefixDependOnUIIndex. Then each component, in list order, appends its literal
        /// Prefix text followed by the component's value. If any name lookup reports an error,
        /// everything built so far is dropped and an empty string is returned.
        /// </summary>
        private static string GetDocumentPrefixSuffix(APIExtendedData apiData, bool ForPrefix, LANRERIAWebGetAutoDocumentNumberInputInfo info, List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo> PrefixDetail, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            string result = string.Empty;
            DateTime dtVDate = LANRERIAConvert.ToDateTimeFromString(info.VoucherDate);

            if (ForPrefix)
            {
                // -1 skips the letter step, and suffixes never reach it. The letter is fixed per
                // voucher type and index; for example, on Business_Partner_SO_Base the Estimate
                // index adds D and Order adds E. An index with no listed letter adds nothing.
                if (info.PrefixDependOnUIIndex != -1)
                {
                    if ((LANRERIAMenuMaster)info.VoucherType == LANRERIAMenuMaster.Business_Partner_SO_Base)
                    {
                        if (info.PrefixDependOnUIIndex == (int)SOType.Estimate)
                        {
                            result += "D";
                        }
                        else if (info.PrefixDependOnUIIndex == (int)SOType.Order)
                        {
                            result += "E";
                        }
                    }

                    if((LANRERIAMenuMaster)info.VoucherType == LANRERIAMenuMaster.Material_Purchase_Request)
                    {
                        if (info.PrefixDependOnUIIndex == (int)POType.Indent_Purchase)
                        {
                            result += "C";
                        } else if (info.PrefixDependOnUIIndex == (int)POType.PR)
                        {
                            result += "F";
                        }else if(info.PrefixDependOnUIIndex == (int)POType.Purchase)
                        {
                            result += "L";
                        }
                    }

                    if((LANRERIAMenuMaster)info.VoucherType == LANRERIAMenuMaster.POS_Sale)
                    {
                        if(info.PrefixDependOnUIIndex == (int)FCAPOSSaleMode.POS)
                        {
                            result += "R";
                        }
                    }

                    if((LANRERIAMenuMaster)info.VoucherType == LANRERIAMenuMaster.Material_Purchase_M)
                    {
                        if(info.PrefixDependOnUIIndex == (int)PurchaseGSTType.POS)
                        {
                            result += "R";
                        }
                    }

                    if((LANRERIAMenuMaster)info.VoucherType == LANRERIAMenuMaster.Stock_Entry)
                    {
                        // Stock_Entry letters are added only for one CustomizationFor value of the
                        // company division setup: R for the Raw material type and N for any other
                        // index.
                        FCANCompanyDivisionSetup cDivisionSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strErrorInfo);
                        
                        if (cDivisionSetup.General.CustomizationFor == LANRERIACustomizationFor.ValviZo_Nepal)
                        {
                            if (info.PrefixDependOnUIIndex == (int)LANRERIAMaterialType.Raw)
                            {
                                result += "R";
                            }
                            else
                            {
                                result += "N";
                            }
                        }
                    }
                }
            }

            // Each component adds its literal Prefix text even when it yields no value. A branch,
            // godown, party, division, brand or counter ID that is not a valid GUID therefore adds
            // only that text.
            foreach (LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo setup in PrefixDetail)
            {
                result += setup.Prefix;

                string strQuery = string.Empty;
                string strName = "";
                bool applyNameStyle = true;
                // Master-table components look up a code, name, IDName or description by ID. Date
                // components are formatted from the voucher date. LastPrefix takes
                // info.ParentCode. Any component not listed adds no value. Example: Date_DD on day
                // 5 gives "05", because the D2 format pads to two digits.
                switch (setup.Component)
                {
                    case LANRERIAPrefixDependency.BranchCode:
                        if (LANRERIAValidateData.IsValidGUID(info.BranchID))
                        {
                            strQuery = "Select Code as Name From MstBranchWarehouse Where ID = '" + info.BranchID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.Branch:
                        if (LANRERIAValidateData.IsValidGUID(info.BranchID))
                        {
                            strQuery = "Select Name From MstBranchWarehouse Where ID = '" + info.BranchID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.GodownCode:
                        if (LANRERIAValidateData.IsValidGUID(info.GodownID))
                        {
                            strQuery = "Select Code as Name From MstBranchWarehouse Where ID = '" + info.GodownID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.Godown:
                        if (LANRERIAValidateData.IsValidGUID(info.GodownID))
                        {
                            strQuery = "Select Name From MstBranchWarehouse Where ID = '" + info.GodownID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.PartyCode:
                        if (LANRERIAValidateData.IsValidGUID(info.PartyID))
                        {
                            strQuery = "Select Code as Name From MstBusinessPartner Where ID = '" + info.PartyID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.Party:
                        if (LANRERIAValidateData.IsValidGUID(info.PartyID))
                        {
                            strQuery = "Select Name From MstBusinessPartner Where ID = '" + info.PartyID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.PartyIDName:
                        if (LANRERIAValidateData.IsValidGUID(info.PartyID))
                        {
                            strQuery = "Select IDName as Name From MstBusinessPartner Where ID = '" + info.PartyID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.DivisionCode:
                        if (LANRERIAValidateData.IsValidGUID(info.DivisionID))
                        {
                            strQuery = "Select Code as Name From MstDivision Where ID = '" + info.DivisionID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.Division:
                        if (LANRERIAValidateData.IsValidGUID(info.DivisionID))
                        {
                            strQuery = "Select Name From MstDivision Where ID = '" + info.DivisionID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.BrandCode:
                        if (LANRERIAValidateData.IsValidGUID(info.BrandID))
                        {
                            strQuery = "Select Code as Name From MstCommon Where ID = '" + info.BrandID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.Brand:
                        if (LANRERIAValidateData.IsValidGUID(info.BrandID))
                        {
                            strQuery = "Select Name From MstCommon Where ID = '" + info.BrandID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.CounterDescription:
                        if (LANRERIAValidateData.IsValidGUID(info.CounterID))
                        {
                            strQuery = "Select Description as Name From POSMstCounter Where ID = '" + info.CounterID + "'";
                        }
                        break;
                    case LANRERIAPrefixDependency.Date_DD:
                        strName = dtVDate.Day.ToString("D2");
                        applyNameStyle = false;
                        break;
                    case LANRERIAPrefixDependency.Date_MM:
                        strName = dtVDate.Month.ToString("D2");
                        applyNameStyle = false;
                        break;
                    case LANRERIAPrefixDependency.Date_YYYY:
                        strName = dtVDate.Year.ToString();
                        applyNameStyle = false;
                        break;
                    case LANRERIAPrefixDependency.Year:
                        // Year joins RightString(…, 2) of the financial start year and of the
                        // financial end year with a hyphen. Both are taken from the fin_start_date
                        // and fin_end_date strings, not from the voucher date.
                        strName = LANRERIAConvert.RightString(LANRERIAConvert.ToString(LANRERIAConvert.ToDateTimeFromString(apiData.fin_start_date).Year), 2) + "-" + LANRERIAConvert.RightString(LANRERIAConvert.ToString(LANRERIAConvert.ToDateTimeFromString(apiData.fin_end_date).Year), 2);
                        applyNameStyle = false;
                        break;
                    case LANRERIAPrefixDependency.LastPrefix:
                        strName = info.ParentCode;
                        break;
                }

                // A lookup that runs but returns no row leaves the value empty, so only the
                // component's literal text is kept.
                if (!string.IsNullOrWhiteSpace(strQuery))
                {
                    DataSet dsName = FWDataFunctions.GetMiscData(strQuery, apiData.db_name, out strErrorInfo, true);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return "";
                    }
                    else
                    {
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsName))
                        {
                            strName = LANRERIAConvert.ToString(dsName.Tables[0].Rows[0]["Name"]);
                        }
                    }
                }

                // Date and Year values are appended whole. Looked-up names and LastPrefix are
                // shortened by the component's style. NameCharacter keeps LeftString of
                // NumberOfCharacter characters. Any other style passes GetFirstChOfEachWord
                // through LeftString to the same length.
                if (!string.IsNullOrWhiteSpace(strName))
                {
                    if (applyNameStyle)
                    {
                        if (setup.NameStyle == LANRERIANameStyle.NameCharacter)
                        {
                            result += LANRERIAConvert.LeftString(strName, setup.NumberOfCharacter);
                        }
                        else
                        {
                            result += LANRERIAConvert.LeftString(LANRERIAConvert.GetFirstChOfEachWord(strName, setup.NumberOfCharacter), setup.NumberOfCharacter);
                        }
                    }
                    else
                    {
                        result += strName;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example
        /// A'B becomes A''B. Null stays null, and concatenating null into the query text adds
        /// nothing.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region Save Voucher Number Setup
        /// <summary>
        /// Saves a document's numbering setup as one list of statements passed to a single SetData
        /// call. The list holds the ConDocNumber row, a delete of the document's manual
        /// prefix/suffix rows, and one SaveMstPrefixSuffix row per manual entry. Auto component
        /// lists are flattened into text, manual lists become rows, and each side is written only
        /// for the mode it is set to.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_DocumentNumberingSetup(APIExtendedData apiData, LANRERIAWebDocumentNumberingSetupInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            else
            {
                LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, "Error");

                List<SetDataInfo> Qss = new List<SetDataInfo>();

                string strErrorInfo = string.Empty;

                try
                {
                    #region Save Voucher Setup
                    string strPrefixDetails = string.Empty;
                    string strSuffixDetails = string.Empty;
                    string strTemp = string.Empty;

                    // Each auto entry is written as Prefix,Component,NameStyle,NumberOfCharacter
                    // with enums as integers, and entries are joined by semicolons with the
                    // trailing one cut. Example: entries (INV, 3, 1, 4) and (/, 5, 0, 0) give
                    // "INV,3,1,4;/,5,0,0". A non-Auto prefix or a null list stores an empty
                    // string.
                    if (info.PrefixReq == LANRERIAAutoManual.Auto && info.AutoPrefixDetail != null)
                    {
                        StringBuilder sbPrefix = new StringBuilder(string.Empty);
                        strTemp = string.Empty;

                        foreach (LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo PrefixDetail in info.AutoPrefixDetail)
                        {
                            sbPrefix.Append(PrefixDetail.Prefix + "," + (int)PrefixDetail.Component + "," + (int)PrefixDetail.NameStyle + "," + PrefixDetail.NumberOfCharacter + ";");
                        }

                        strTemp = sbPrefix.ToString();
                        // The whitespace check keeps Substring from being called with length -1 on
                        // an empty builder, which would throw.
                        strTemp = string.IsNullOrWhiteSpace(strTemp) ? string.Empty : strTemp.Substring(0, strTemp.Length - 1);

                        strPrefixDetails += strTemp;
                    }

                    if (info.Suffixreq == LANRERIAAutoManual.Auto && info.AutoSuffixDetail != null)
                    {
                        StringBuilder sbSuffix = new StringBuilder(string.Empty);
                        strTemp = string.Empty;

                        foreach (LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo SuffixDetail in info.AutoSuffixDetail)
                        {
                            sbSuffix.Append(SuffixDetail.Prefix + "," + (int)SuffixDetail.Component + "," + (int)SuffixDetail.NameStyle + "," + SuffixDetail.NumberOfCharacter + ";");
                        }

                        strTemp = sbSuffix.ToString();
                        strTemp = string.IsNullOrWhiteSpace(strTemp) ? string.Empty : strTemp.Substring(0, strTemp.Length - 1);

                        strSuffixDetails += strTemp;
                    }

                    // A new Guid is passed on every save. The parameters are positional: ID,
                    // document, PrefixReq, prefix text, Suffixreq, suffix text, Startfrom,
                    // NoOfDigits, reinitialisation, code mode, series document.
                    Qss.Add(new SetDataInfo(DatabaseType.APPLICATION, FCADBQueries.LANRERIASetQuerySubType.SaveConDocNumber,
                        new QueryParamML[] {
                            new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                            new QueryParamML(ParamTypeML.Int, (int)(info.DocumentID)), 
                            new QueryParamML(ParamTypeML.Int, (int)info.PrefixReq), 
                            new QueryParamML(ParamTypeML.String, strPrefixDetails.Trim()), 
                            new QueryParamML(ParamTypeML.Int, (int)info.Suffixreq), 
                            new QueryParamML(ParamTypeML.String, strSuffixDetails.Trim()), 
                            new QueryParamML(ParamTypeML.Int, info.Startfrom), 
                            new QueryParamML(ParamTypeML.Int, info.NoOfDigits), 
                            new QueryParamML(ParamTypeML.Int, (int)info.ReinitializationType), 
                            new QueryParamML(ParamTypeML.Int, (int)info.CodeAutoMannual),
                            new QueryParamML(ParamTypeML.Int, (int)info.SeriesDocument)
                        }));
                    #endregion
                    #region Delete MstPrefixSuffix
                    // The delete is queued ahead of the inserts. Run in list order, the manual
                    // rows in info replace everything stored for the document. A save whose prefix
                    // or suffix mode is Auto therefore leaves no manual rows for that side.
                    Qss.Add(new SetDataInfo(DatabaseType.APPLICATION, FCADBQueries.LANRERIASetQuerySubType.DeleteMstPrefixSuffixNew,
                        new QueryParamML[] {
                            new QueryParamML(ParamTypeML.Int, (int)(info.DocumentID))
                        }));
                    #endregion
                    #region Save MstPrefixSuffix (Prefix)
                    // Manual prefix rows use MasterType 0 and suffix rows below use 1, the values
                    // Display_DocumentNumberingSetup filters on when reading them back. Each row
                    // keeps its own ID, text, division, branch, godown and default flag.
                    if (info.PrefixReq == LANRERIAAutoManual.Manual && info.MasterPrefixDetail != null)
                    {
                        foreach (LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail PrefixDetail in info.MasterPrefixDetail)
                        {
                            Qss.Add(new SetDataInfo(DatabaseType.APPLICATION, FCADBQueries.LANRERIASetQuerySubType.SaveMstPrefixSuffix,
                                new QueryParamML[] {
                                    new QueryParamML(ParamTypeML.Guid, PrefixDetail.ID), 
                                    new QueryParamML(ParamTypeML.String, PrefixDetail.Prefix), 
                                    new QueryParamML(ParamTypeML.Int, (int)(info.DocumentID)), 
                                    new QueryParamML(ParamTypeML.Int, 0),
                                    new QueryParamML(ParamTypeML.Guid, PrefixDetail.Division.id), 
                                    new QueryParamML(ParamTypeML.Guid, PrefixDetail.Branch.id), 
                                    new QueryParamML(ParamTypeML.Guid, PrefixDetail.Godown.id), 
                                    new QueryParamML(ParamTypeML.Bool, PrefixDetail.IsDefault) }));
                        }
                    }
                    #endregion
                    #region Save MstPrefixSuffix (Suffix)
                    if (info.Suffixreq == LANRERIAAutoManual.Manual && info.MasterSuffixDetail != null)
                    {
                        foreach (LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail SuffixDetail in info.MasterSuffixDetail)
                        {
                            Qss.Add(new SetDataInfo(DatabaseType.APPLICATION, FCADBQueries.LANRERIASetQuerySubType.SaveMstPrefixSuffix,
                                new QueryParamML[] {
                                    new QueryParamML(ParamTypeML.Guid, SuffixDetail.ID), 
                                    new QueryParamML(ParamTypeML.String, SuffixDetail.Prefix), 
                                    new QueryParamML(ParamTypeML.Int, (int)(info.DocumentID)), 
                                    new QueryParamML(ParamTypeML.Int, 1),
                                    new QueryParamML(ParamTypeML.Guid, SuffixDetail.Division.id), 
                                    new QueryParamML(ParamTypeML.Guid, SuffixDetail.Branch.id), 
                                    new QueryParamML(ParamTypeML.Guid, SuffixDetail.Godown.id), 
                                    new QueryParamML(ParamTypeML.Bool, SuffixDetail.IsDefault) }));
                        }
                    }
                    #endregion

                    // On OK the cached setup for the document is cleared through
                    // ClearDocumentNumberingSetup, the counterpart of the
                    // GetDocumentNumberingSetup call used when numbers are assigned.
                    ret = LANRERIAWebDataUtility.SetData(apiData, Qss);
                    if (ret.ReturnCode == LANRERIAServiceError.OK)
                    {
                        LANRERIAWebServiceStaticData.ClearDocumentNumberingSetup(apiData, info.DocumentID);
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                    }
                    else
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, strErrorInfo);
                    }
                }
                catch (Exception exp)
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, exp.Message);
                }
            }
        }
        /// <summary>
        /// Reads a document's numbering setup back into a setup object. Scalar fields come from the
        /// ConDocNumber row, component lists are parsed from ValuePrefix and ValueSuffix, and
        /// manual rows come from DisplayMstPrefixSuffix. Either query reporting an error gives
        /// null. No ConDocNumber row gives an object from the parameterless constructor, and so
        /// does any exception, which leaves strErrorInfo unchanged.
        /// </summary>
        internal static LANRERIAWebDocumentNumberingSetupInfo Display_DocumentNumberingSetup(APIExtendedData apiData, LANRERIAMenuMaster ObjectID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                DataSet dsQSNS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectConDocNumber, apiData.db_name, new object[] { " And ObjectID = " + (int)ObjectID }, false, out strErrorInfo, true);
                
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(dsQSNS))
                {
                    return new LANRERIAWebDocumentNumberingSetupInfo();
                }
                else
                {
                    LANRERIAWebDocumentNumberingSetupInfo info = new LANRERIAWebDocumentNumberingSetupInfo();

                    DataRow row = dsQSNS.Tables[0].Rows[0];
                    // Stored integers are cast straight to their enums. Column names such as
                    // SuffixReq, Reinit, NoofDigits and AutoVno differ from the property names.
                    info.PrefixReq = (LANRERIAAutoManual)LANRERIAConvert.ToInt32(row["PrefixReq"]);
                    info.Suffixreq = (LANRERIAAutoManual)LANRERIAConvert.ToInt32(row["SuffixReq"]);
                    info.SeriesDocument = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(row["SeriesDocument"]);
                    info.ReinitializationType = (LANRERIAReinitializationType)LANRERIAConvert.ToInt32(row["Reinit"]);
                    info.Startfrom = LANRERIAConvert.ToInt32(row["Startfrom"]);
                    info.NoOfDigits = LANRERIAConvert.ToInt32(row["NoofDigits"]);
                    info.CodeAutoMannual = (LANRERIACodeAutoMannual)LANRERIAConvert.ToInt32(row["AutoVno"]);
                    string strPrefix = LANRERIAConvert.ToString(row["ValuePrefix"]);
                    string strSuffix = LANRERIAConvert.ToString(row["ValueSuffix"]);
                    // Reverses the text written by SaveUpdate_DocumentNumberingSetup by splitting
                    // on ';' into entries and on ',' into fields. Missing trailing fields keep the
                    // object's defaults, and a NameStyle field of "0" is skipped so the default
                    // stays. Example: "INV,3" gives Prefix INV and Component 3, with default
                    // NameStyle and NumberOfCharacter.
                    if (!string.IsNullOrWhiteSpace(strPrefix))
                    {
                        string[] strPrefixDetails = strPrefix.Split(';');
                        info.AutoPrefixDetail = new List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo>();
                        foreach (string details in strPrefixDetails)
                        {
                            string[] strPrefixs = details.Split(',');

                            LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo PrefixDetail = new LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo();
                            if (!(strPrefixs.Length < 1))
                            { PrefixDetail.Prefix = strPrefixs[0]; }
                            if (!(strPrefixs.Length < 2))
                            { PrefixDetail.Component = (LANRERIAPrefixDependency)LANRERIAConvert.ToInt32(strPrefixs[1]); }
                            if (strPrefixs.Length >= 3 && strPrefixs[2] != "0")
                            { PrefixDetail.NameStyle = (LANRERIANameStyle)LANRERIAConvert.ToInt32(strPrefixs[2]); }
                            if (!(strPrefixs.Length < 4))
                            { PrefixDetail.NumberOfCharacter = LANRERIAConvert.ToInt32(strPrefixs[3]); }
                            info.AutoPrefixDetail.Add(PrefixDetail);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(strSuffix))
                    {
                        string[] strSuffixDetails = strSuffix.Split(';');
                        info.AutoSuffixDetail = new List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo>();
                        foreach (string details in strSuffixDetails)
                        {
                            string[] strSuffixs = details.Split(',');

                            LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo SuffixDetail = new LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo();
                            if (!(strSuffixs.Length < 1))
                            { SuffixDetail.Prefix = strSuffixs[0]; }
                            if (!(strSuffixs.Length < 2))
                            { SuffixDetail.Component = (LANRERIAPrefixDependency)LANRERIAConvert.ToInt32(strSuffixs[1]); }
                            if (strSuffixs.Length >= 3 && strSuffixs[2] != "0")
                            { SuffixDetail.NameStyle = (LANRERIANameStyle)LANRERIAConvert.ToInt32(strSuffixs[2]); }
                            if (!(strSuffixs.Length < 4))
                            { SuffixDetail.NumberOfCharacter = LANRERIAConvert.ToInt32(strSuffixs[3]); }
                            info.AutoSuffixDetail.Add(SuffixDetail);
                        }
                    }

                    #region MstPrefixSuffix
                    // Manual rows are read only when the ConDocNumber row exists. Name holds the
                    // prefix or suffix text. When any row comes back, both lists are replaced,
                    // even if one side has no rows. When none come back, both lists keep what the
                    // constructor gave them.
                    dsQSNS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.DisplayMstPrefixSuffix, apiData.db_name, new object[] { (int)ObjectID }, false, out strErrorInfo, true);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }
                    else
                    {
                        if (!LANRERIAValidateData.IsNotValidDataSet(dsQSNS))
                        {
                            DataRow[] rows = dsQSNS.Tables[0].Select("MasterType = 0 ");
                            info.MasterPrefixDetail = new List<LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail>();
                            foreach (DataRow row1 in rows)
                            {
                                LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail detail = new LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail();
                                detail.ID = LANRERIAConvert.ToString(row1["ID"]);
                                detail.Prefix = LANRERIAConvert.ToString(row1["Name"]);
                                detail.Division.SetValue(LANRERIAConvert.ToString(row1["DivisionID"]), LANRERIAConvert.ToString(row1["DivisionName"]));
                                detail.Branch.SetValue(LANRERIAConvert.ToString(row1["BranchID"]), LANRERIAConvert.ToString(row1["BranchName"]));
                                detail.Godown.SetValue(LANRERIAConvert.ToString(row1["GodownID"]), LANRERIAConvert.ToString(row1["GodownName"]));
                                detail.IsDefault = LANRERIAConvert.ToBoolean(row1["IsDefault"]);
                                info.MasterPrefixDetail.Add(detail);
                            }
                            rows = dsQSNS.Tables[0].Select("MasterType = 1 ");
                            info.MasterSuffixDetail = new List<LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail>();
                            foreach (DataRow row2 in rows)
                            {
                                LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail detail = new LANRERIAWebDocumentNumberingSetupInfo.PrefixSuffixMannualMasterDetail();
                                detail.ID = LANRERIAConvert.ToString(row2["ID"]);
                                detail.Prefix = LANRERIAConvert.ToString(row2["Name"]);
                                detail.Division.SetValue(LANRERIAConvert.ToString(row2["DivisionID"]), LANRERIAConvert.ToString(row2["DivisionName"]));
                                detail.Branch.SetValue(LANRERIAConvert.ToString(row2["BranchID"]), LANRERIAConvert.ToString(row2["BranchName"]));
                                detail.Godown.SetValue(LANRERIAConvert.ToString(row2["GodownID"]), LANRERIAConvert.ToString(row2["GodownName"]));
                                detail.IsDefault = LANRERIAConvert.ToBoolean(row2["IsDefault"]);
                                info.MasterSuffixDetail.Add(detail);
                            }
                        }
                    }
                    #endregion

                    return info;
                }
            }
            catch
            {
                return new LANRERIAWebDocumentNumberingSetupInfo();
            }
        }
        /// <summary>
        /// Proposes prefix, number and suffix for a new voucher without saving anything or checking
        /// for duplicates. Prefix and suffix are each built from auto components or taken from the
        /// manual input, and stay unset for any other mode. The number is generated when the setup
        /// is Auto or no manual number is given; otherwise the manual number is used. Any exception
        /// returns null.
        /// </summary>
        internal static LANRERIAWebVoucherNumberInfo GenerateVoucher_Prefix_VNo_Suffix(APIExtendedData apiData, LANRERIAWebGetAutoDocumentNumberInputInfo info, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            try
            {
                LANRERIAWebDocumentNumberingSetupInfo VoucherSetup = LANRERIAWebServiceStaticData.GetDocumentNumberingSetup(apiData, info.VoucherType, out strErrorInfo);
                if (VoucherSetup == null)
                {
                    VoucherSetup = new LANRERIAWebDocumentNumberingSetupInfo(true);
                }

                LANRERIAWebVoucherNumberInfo Code = new LANRERIAWebVoucherNumberInfo();
                if (VoucherSetup.PrefixReq == LANRERIAAutoManual.Auto)
                {
                    Code.Prefix = GetDocumentPrefixSuffix(apiData, true, info, VoucherSetup.AutoPrefixDetail, out strErrorInfo);
                }
                else if (VoucherSetup.PrefixReq == LANRERIAAutoManual.Manual)
                {
                    Code.Prefix = info.ManualPrefix;
                }

                if (VoucherSetup.Suffixreq == LANRERIAAutoManual.Auto)
                {
                    Code.Suffix = GetDocumentPrefixSuffix(apiData, false, info, VoucherSetup.AutoSuffixDetail, out strErrorInfo);
                }
                else if (VoucherSetup.Suffixreq == LANRERIAAutoManual.Manual)
                {
                    Code.Suffix = info.ManualSuffix;
                }

                // Only VDate, VType, DivisonID and Prefix are filled, which are the fields
                // GenerateVoucherNumber reads. The built suffix plays no part in the number.
                if (VoucherSetup.CodeAutoMannual == LANRERIACodeAutoMannual.Auto || info.ManualNo == 0)
                {
                    LANRERIAInputFor_GetVoucherNumber getVoucherNumberInfo = new LANRERIAInputFor_GetVoucherNumber();
                    getVoucherNumberInfo.VDate = LANRERIAConvert.ToDateTimeFromString(info.VoucherDate);
                    getVoucherNumberInfo.VType = info.VoucherType;
                    getVoucherNumberInfo.DivisonID = info.DivisionID;
                    getVoucherNumberInfo.Prefix = Code.Prefix;

                    Code.Num = GenerateVoucherNumber(apiData, getVoucherNumberInfo, VoucherSetup, out strErrorInfo);
                }
                else
                {
                    Code.Num = info.ManualNo;
                }
                // CombineVoucherNumber here holds only the zero-padded number, without prefix or
                // suffix. Example: Num 7 with NoOfDigits 4 gives "0007", and NoOfDigits 0 gives
                // "7".
                Code.CombineVoucherNumber = Code.Num.ToString("D" + (VoucherSetup.NoOfDigits));

                return Code;
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region Save/Fill Prefix/Suffix
        /// <summary>
        /// Adds one manual prefix or suffix row (MasterType from PrefixSuffixType) for the current
        /// division, with no branch or godown and not marked as default.
        /// </summary>
        internal static LANRERIAServiceRetObject SavePrefixSuffix(LANRERIAMenuMaster ObjectID, string PrefixSuffix, LANRERIAPrefixSuffixType PrefixSuffixType)
        {
            // Ret starts as a generic error and is handed to GetExtendedData. When no extended
            // data comes back, that same object is the result.
            LANRERIAServiceRetObject Ret = new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, "Error");

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(Ret);

                if (apiData == null)
                {
                    return Ret;
                }

                // The parameter order must match the SaveMstPrefixSuffix order used by
                // SaveUpdate_DocumentNumberingSetup: ID, text, object, MasterType, division,
                // branch, godown, default flag.
                return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.APPLICATION, FCADBQueries.LANRERIASetQuerySubType.SaveMstPrefixSuffix,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.String, PrefixSuffix), 
                        new QueryParamML(ParamTypeML.Int, (int)(ObjectID)), 
                        new QueryParamML(ParamTypeML.Int, (int)(PrefixSuffixType)), 
                        new QueryParamML(ParamTypeML.Guid, apiData.division_id), 
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty), 
                        new QueryParamML(ParamTypeML.Guid, Guid.Empty),
                        new QueryParamML(ParamTypeML.Bool, false)})));
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, exp.Message);
            }
        }
        /// <summary>
        /// Returns the manual prefix or suffix rows for a document type in the current division as
        /// a JSON table on the result. A query error returns ReturnWithNoError with its text. No
        /// rows returns OK with no table. Otherwise the first table is converted and the result is
        /// passed through ReturnOK.
        /// </summary>
        internal static LANRERIAServiceRetObject FillPrefixSuffix(LANRERIAMenuMaster ObjectID, LANRERIAPrefixSuffixType PrefixSuffixType)
        {
            string strErrorInfo = string.Empty;
            LANRERIAServiceRetObject Ret = new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, "Error");

            try
            {
                APIExtendedData apiData = APIExtendedData.GetExtendedData(Ret);

                if (apiData == null)
                {
                    return Ret;
                }

                DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.FillPrefixSuffix, apiData.db_name, new object[] { (int)ObjectID, (int)(PrefixSuffixType), apiData.division_id }, false, out strErrorInfo, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, strErrorInfo);
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                }
                else
                {
                    Ret.JsonDataTable = LANRERIAConvert.DataTableToJSon(ds.Tables[0]);
                }
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, exp.Message);
            }

            return LANRERIAWebGenericFunction.ReturnOK(Ret);
        }
        #endregion

        /// <summary>
        /// Reads part of a document's setup from ConDocNumber: prefix and suffix modes, digit count
        /// and code mode. It adds AutoPrefixChangable, which is true only when the document setup's
        /// AllowChangeInPrefix is Yes. A query error gives null. No row gives an empty config, and
        /// so does an exception, which also puts its message in strErrorInfo.
        /// </summary>
        internal static LANRERIAWebNumberingConfig GetNumberingConfiguration(APIExtendedData apiData, LANRERIAMenuMaster ObjectID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            
            try
            {
                DataSet dsQSNS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectConDocNumber, apiData.db_name, new object[] { " And ObjectID = " + (int)ObjectID }, false, out strErrorInfo, true);
                
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(dsQSNS))
                {
                    return new LANRERIAWebNumberingConfig();
                }
                else
                {
                    LANRERIAWebNumberingConfig info = new LANRERIAWebNumberingConfig();

                    DataRow row = dsQSNS.Tables[0].Rows[0];
                    info.PrefixReq = (LANRERIAAutoManual)LANRERIAConvert.ToInt32(row["PrefixReq"]);
                    info.SuffixReq = (LANRERIAAutoManual)LANRERIAConvert.ToInt32(row["SuffixReq"]);
                    info.NoOfDigits = LANRERIAConvert.ToInt32(row["NoofDigits"]);
                    info.CodeAutoMannual = (LANRERIACodeAutoMannual)LANRERIAConvert.ToInt32(row["AutoVno"]);

                    // An error from the document setup lookup lands in strErrorInfo, but the
                    // config built so far is still returned.
                    FCANDocumentSetupForUse DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, ObjectID, out strErrorInfo);

                    info.AutoPrefixChangable = DocSetup.AllowChangeInPrefix == LANRERIAYesNo.Yes;

                    return info;
                }
            }
            catch(Exception exp)
            {
                strErrorInfo = exp.Message;
                return new LANRERIAWebNumberingConfig();
            }
        }

        #region Get Voucher Number
        /// <summary>
        /// Master-record counterpart of SetVoucherNumber. The setup comes from
        /// GetMasterNumberingSetup, GetMasterNumber supplies the number, and the accepted parts are
        /// copied into Code. Unlike the voucher path, a duplicate found here is never replaced by a
        /// fresh number; the call fails with InvalidInformation instead.
        /// </summary>
        internal static LANRERIAServiceRetObject SetMasterNumber(APIExtendedData apiData, LANRERIAInputFor_GetMasterNumber info, LANRERIAWebVoucherNumberInfo Code)
        {
            string strErrorInfo = "";
            try
            {
                LANRERIAWebMasterNumberingSetupInfo master_number_config = LANRERIAWebServiceStaticData.GetMasterNumberingSetup(apiData, info.MasterType, out strErrorInfo);
                if (master_number_config == null)
                {
                    // As on the voucher path, a null setup is replaced by the true-argument
                    // constructor's object.
                    master_number_config = new LANRERIAWebMasterNumberingSetupInfo(true);
                }

                LANRERIAWebVoucherNumberInfo VoucherNumber = GetMasterNumber(apiData, info, master_number_config, out strErrorInfo);

                if (master_number_config.CodeAutoMannual != LANRERIACodeAutoMannual.Manual)
                {
                    if (VoucherNumber.Num == 0)
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Voucher number cannot be zero");
                    }
                }
                else
                {
                    // Manual master codes drop prefix and suffix, as on the voucher path, so only
                    // the alphanumeric code is matched below.
                    VoucherNumber.Prefix = "";
                    VoucherNumber.Suffix = "";
                }
                    
                string strDBError = "";
                // Manual-mode matching uses Code.DirectAlphaNumericNumber from the caller's object
                // rather than from VoucherNumber. The master query has no date window, so the
                // match spans all dates.
                DataSet dsV1 = LANRERIAWebDataUtility.GetData(GetDuplicateMasterNumberQuery(apiData, info.MasterType, LANRERIAConvert.ToGuid(info.VID), VoucherNumber.Prefix, VoucherNumber.Num, Code.DirectAlphaNumericNumber, master_number_config), apiData.db_name, new string[] { }, false, out strDBError, true);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, strErrorInfo);
                }

                if (!LANRERIAValidateData.IsNotValidDataSet(dsV1))
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInformation, "Duplicate Voucher No.");
                }

                // Code is written only after the zero and duplicate checks have passed.
                Code.CopyFrom(VoucherNumber);

                return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, exp.Message);
            }
        }
        /// <summary>
        /// Edit mode only combines the given prefix and number. A new record with an Auto setup
        /// always gets a generated number. Otherwise the given number goes through the duplicate
        /// master query, and a free number is combined and returned. A taken number is regenerated
        /// when CodeAutoMannual holds its enum default, and otherwise replaced by a fresh empty
        /// number object. Null is returned only when that query reports an error.
        /// </summary>
        private static LANRERIAWebVoucherNumberInfo GetMasterNumber(APIExtendedData apiData, LANRERIAInputFor_GetMasterNumber info, LANRERIAWebMasterNumberingSetupInfo master_number_config, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            LANRERIAWebVoucherNumberInfo Code = new LANRERIAWebVoucherNumberInfo();
            Code.Prefix = info.Prefix;
            Code.Num = info.Num;

            if (!info.NewMode)
            {
                Code.GenerateCombinedCode(master_number_config, info.NewMode, info.MasterType, info.VoucherNumberAlphaNumeric);
                return Code;
            }
            else
            {
                if (master_number_config.CodeAutoMannual == LANRERIACodeAutoMannual.Auto)
                {
                    Code.Num = GenerateMasterNumber(apiData, info, out strErrorInfo);
                    Code.GenerateCombinedCode(master_number_config, info.NewMode, info.MasterType, info.VoucherNumberAlphaNumeric);
                    return Code;
                }
                else
                {
                    var dsV1 = LANRERIAWebDataUtility.GetData(GetDuplicateMasterNumberQuery(apiData, info.MasterType, LANRERIAConvert.ToGuid(info.VID), info.Prefix, info.Num, info.VoucherNumberAlphaNumeric, master_number_config), apiData.db_name, new string[] { }, false, out strErrorInfo, true);

                    if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    {
                        return null;
                    }

                    if (!LANRERIAValidateData.IsNotValidDataSet(dsV1))
                    {
                        // Only the enum-default mode falls back to generation. Any other non-Auto
                        // mode gets a new LANRERIAWebVoucherNumberInfo carrying none of the input
                        // parts.
                        if (master_number_config.CodeAutoMannual == default(LANRERIACodeAutoMannual))
                        {
                            Code.Num = GenerateMasterNumber(apiData, info, out strErrorInfo);
                            Code.GenerateCombinedCode(master_number_config, info.NewMode, info.MasterType, info.VoucherNumberAlphaNumeric);
                            return Code;
                        }
                        else
                        {
                            return new LANRERIAWebVoucherNumberInfo();
                        }
                    }
                    else
                    {
                        Code.GenerateCombinedCode(master_number_config, info.NewMode, info.MasterType, info.VoucherNumberAlphaNumeric);
                        return Code;
                    }
                }
            }
        }
        /// <summary>
        /// Works like GenerateVoucherNumber but with no date window and no division. It reads
        /// Startfrom from ConDocNumber (1 without a row) and the VNo value from
        /// SelectMasterNumberNever for master type and prefix, then returns the larger. A failing
        /// second query returns 0 with strErrorInfo set. Example: Startfrom 1 and VNo 0 give 1.
        /// </summary>
        internal static int GenerateMasterNumber(APIExtendedData apiData, LANRERIAInputFor_GetMasterNumber info, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            int StartFrom = 1;

            DataSet dsQSNS = FWDataFunctions.GetMiscData("Select Startfrom From ConDocNumber Where ObjectID = " + (int)info.MasterType, apiData.db_name, out strErrorInfo, true);
            if (!LANRERIAValidateData.IsNotValidDataSet(dsQSNS))
            {
                StartFrom = LANRERIAConvert.ToInt32(dsQSNS.Tables[0].Rows[0]["Startfrom"]);
            }

            dsQSNS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectMasterNumberNever, apiData.db_name, new object[] { (int)info.MasterType, info.Prefix }, false, out strErrorInfo, true);

            if (!string.IsNullOrWhiteSpace(strErrorInfo))
            {
                return 0;
            }

            if (LANRERIAValidateData.IsNotValidDataSet(dsQSNS))
            {
                return StartFrom;
            }
            else
            {
                int maxNo = LANRERIAConvert.ToInt32(dsQSNS.Tables[0].Rows[0]["VNo"]);
                if (maxNo < StartFrom)
                {
                    return StartFrom;
                }
                else
                {
                    return maxNo;
                }
            }
        }
        /// <summary>
        /// Builds the SelectDuplicateMasterNumberNever query for the master table of VType, with no
        /// date window. Manual setups match Code against the alphanumeric text with quotes doubled.
        /// Other setups match CodePrefix and CodeNo.
        /// </summary>
        internal static string GetDuplicateMasterNumberQuery(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid VoucherID, string Prefix, int VoucherNumber, string VoucherNumberAlphaNumeric, LANRERIAWebMasterNumberingSetupInfo voucher_number_config)
        {
            string[] types = null;
            string result = string.Empty;
            string TableName = LANRERIAQueryUtility.GetTableName(VType, LANRERIARetrievalInfoType.Table);
            string idFilter = string.Empty;

            string queryFilter = string.Empty;
            if (VoucherID != Guid.Empty)
            {
                // PayMstLateRule rows are excluded by MasterID, and every other table by ID, so a
                // record being edited does not match itself.
                if (TableName == "PayMstLateRule")
                {
                    idFilter = " And MasterID <> '" + VoucherID + "'";
                }
                else
                {
                    idFilter = " And ID <> '" + VoucherID + "'";
                }
            }
            if (voucher_number_config.CodeAutoMannual == LANRERIACodeAutoMannual.Manual)
            {
                idFilter += " And Code = '" + EscapeSqlValue(VoucherNumberAlphaNumeric) + "'";
                queryFilter = "Code";
            }
            else
            {
                idFilter += " And CodePrefix = '" + EscapeSqlValue(Prefix) + "' And CodeNo = " + VoucherNumber;
                queryFilter = "CodeNo";
            }
            result = FCADBQueries.GetQuery(FCADBQueries.LANRERIAGetQuerySubType.SelectDuplicateMasterNumberNever, out types, TableName, (int)VType, idFilter, queryFilter);
            return result;
        }
        #endregion

        #region Save Voucher Number Setup
        /// <summary>
        /// Saves a master numbering setup in the same ConDocNumber row layout as documents, through
        /// a single SetData call. Only the prefix side is stored: suffix mode, suffix text and
        /// reinitialisation are written as 0, empty and 0. No manual prefix rows are saved here. On
        /// OK, ClearMasterNumberingSetup is called for the document.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_MasterNumberingSetup(APIExtendedData apiData, LANRERIAWebMasterNumberingSetupInfo info)
        {
            if(info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }
            else{ 
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, "Error");
            string strErrorInfo = string.Empty;

            try
            {
                #region Save Voucher Setup
                string strPrefixDetails = string.Empty;
                string strTemp = string.Empty;

                // The prefix text uses the same comma and semicolon layout as the document setup,
                // so Display_MasterNumberingSetup can split it the same way. Unlike the document
                // save, the text is not trimmed.
                if (info.PrefixReq == LANRERIAAutoManual.Auto && info.AutoPrefixDetail != null)
                {
                    StringBuilder sbPrefix = new StringBuilder(string.Empty);

                    foreach (LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo PrefixDetail in info.AutoPrefixDetail)
                    {
                        sbPrefix.Append(PrefixDetail.Prefix + "," + (int)PrefixDetail.Component + "," + (int)PrefixDetail.NameStyle + "," + PrefixDetail.NumberOfCharacter + ";");
                    }

                    strTemp = sbPrefix.ToString();
                    strTemp = string.IsNullOrWhiteSpace(strTemp) ? string.Empty : strTemp.Substring(0, strTemp.Length - 1);

                    strPrefixDetails += strTemp;

                }

                ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.APPLICATION, FCADBQueries.LANRERIASetQuerySubType.SaveConDocNumber,
                    new QueryParamML[] {
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Int, (int)(info.DocumentID)), 
                        new QueryParamML(ParamTypeML.Int, (int)info.PrefixReq), 
                        new QueryParamML(ParamTypeML.String, strPrefixDetails), 
                        new QueryParamML(ParamTypeML.Int, 0), 
                        new QueryParamML(ParamTypeML.String, string.Empty), 
                        new QueryParamML(ParamTypeML.Int, info.Startfrom), 
                        new QueryParamML(ParamTypeML.Int, info.NoOfDigits), 
                        new QueryParamML(ParamTypeML.Int, 0), 
                        new QueryParamML(ParamTypeML.Int, (int)info.CodeAutoMannual),
                        new QueryParamML(ParamTypeML.Int, (int)info.SeriesDocument)
                    })));

                #endregion
                if (ret.ReturnCode == LANRERIAServiceError.OK)
                {
                    LANRERIAWebServiceStaticData.ClearMasterNumberingSetup(apiData, info.DocumentID);
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "");
                }
                else
                {
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, strErrorInfo);
                }
            }
            catch (Exception exp)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.ReturnWithNoError, exp.Message);
            }
        }
        }
        /// <summary>
        /// Reads a master setup from ConDocNumber, mapping only prefix mode, start, digits, code
        /// mode, series and the prefix component list. A query error gives null. No row gives an
        /// object from the true-argument constructor, and so does any exception, which also sets
        /// strErrorInfo to its message.
        /// </summary>
        internal static LANRERIAWebMasterNumberingSetupInfo Display_MasterNumberingSetup(APIExtendedData apiData, LANRERIAMenuMaster ObjectID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            
            try
            {
                DataSet dsQSNS = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectConDocNumber, apiData.db_name, new object[] { " And ObjectID = " + (int)ObjectID }, false, out strErrorInfo, true);
                
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }
                if (LANRERIAValidateData.IsNotValidDataSet(dsQSNS))
                {
                    return new LANRERIAWebMasterNumberingSetupInfo(true);
                }
                else
                {
                    LANRERIAWebMasterNumberingSetupInfo info = new LANRERIAWebMasterNumberingSetupInfo(true);

                    DataRow row = dsQSNS.Tables[0].Rows[0];
                    info.PrefixReq = (LANRERIAAutoManual)LANRERIAConvert.ToInt32(row["PrefixReq"]);
                    info.Startfrom = LANRERIAConvert.ToInt32(row["Startfrom"]);
                    info.NoOfDigits = LANRERIAConvert.ToInt32(row["NoofDigits"]);
                    info.CodeAutoMannual = (LANRERIACodeAutoMannual)LANRERIAConvert.ToInt32(row["AutoVno"]);
                    info.SeriesDocument = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(row["SeriesDocument"]);
                    string strPrefix = LANRERIAConvert.ToString(row["ValuePrefix"]);
                    if (!string.IsNullOrWhiteSpace(strPrefix))
                    {
                        string[] strPrefixDetails = strPrefix.Split(';');
                        info.AutoPrefixDetail = new List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo>();
                        foreach (string details in strPrefixDetails)
                        {
                            string[] strPrefixs = details.Split(',');

                            LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo PrefixDetail = new LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo();
                            if (!(strPrefixs.Length < 1))
                            { PrefixDetail.Prefix = strPrefixs[0]; }
                            if (!(strPrefixs.Length < 2))
                            { PrefixDetail.Component = (LANRERIAPrefixDependency)LANRERIAConvert.ToInt32(strPrefixs[1]); }
                            // A NameStyle field of "0" is skipped so the default style stays,
                            // matching the document parser.
                            if (strPrefixs.Length >= 3 && strPrefixs[2] != "0")
                            { PrefixDetail.NameStyle = (LANRERIANameStyle)LANRERIAConvert.ToInt32(strPrefixs[2]); }
                            if (!(strPrefixs.Length < 4))
                            { PrefixDetail.NumberOfCharacter = LANRERIAConvert.ToInt32(strPrefixs[3]); }
                            info.AutoPrefixDetail.Add(PrefixDetail);
                        }
                    }
                    return info;
                }
            }
            catch (Exception exp)
            {
                strErrorInfo = exp.Message;
                return new LANRERIAWebMasterNumberingSetupInfo(true);
            }
        }
        /// <summary>
        /// Proposes prefix and number for a new master record. The prefix comes from
        /// GetMasterPrefix in Auto mode or from ManualPrefix in Manual mode, and the suffix is
        /// always empty. The number always comes from GenerateMasterNumber for that prefix, with no
        /// manual-number path. A generation error or any exception returns null with strErrorInfo
        /// set.
        /// </summary>
        internal static LANRERIAWebVoucherNumberInfo GenerateMaster_Prefix_Code(APIExtendedData apiData, LANRERIAWebGetAutoMasterNumberInputInfo info, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            
            try
            {
                LANRERIAWebMasterNumberingSetupInfo MasterSetup = LANRERIAWebServiceStaticData.GetMasterNumberingSetup(apiData, info.MasterType, out strErrorInfo);
                LANRERIAWebVoucherNumberInfo PrefixCode = new LANRERIAWebVoucherNumberInfo();
                if (MasterSetup.PrefixReq == LANRERIAAutoManual.Auto)
                {
                    PrefixCode.Prefix = GetMasterPrefix(apiData, info, MasterSetup.AutoPrefixDetail);
                }
                else if(MasterSetup.PrefixReq == LANRERIAAutoManual.Manual)
                {
                    PrefixCode.Prefix = info.ManualPrefix;
                }
                PrefixCode.Suffix = "";
                    LANRERIAInputFor_GetMasterNumber getMasterNumberInfo = new LANRERIAInputFor_GetMasterNumber();
                    getMasterNumberInfo.MasterType = info.MasterType;
                    getMasterNumberInfo.Prefix = LANRERIAConvert.ToString(PrefixCode.Prefix);
                    PrefixCode.Num = GenerateMasterNumber(apiData, getMasterNumberInfo, out strErrorInfo);

                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                // The same zero-padding as the voucher proposal applies: CombineVoucherNumber
                // holds only the number. Example: Num 12 with NoOfDigits 3 gives "012".
                PrefixCode.CombineVoucherNumber = PrefixCode.Num.ToString("D" + MasterSetup.NoOfDigits);
                return PrefixCode;
            }
            catch(Exception exp)
            {
                strErrorInfo = exp.Message;
                return null;
            }
        }
        /// <summary>
        /// Builds an auto master prefix from input fields rather than database lookups. Each
        /// component appends its literal Prefix text, then Description, the grand-parent code or
        /// name, ParentCode or ParentName, as the component selects. Year and any component not
        /// listed add only the literal text. A null list gives an empty prefix.
        /// </summary>
        private static string GetMasterPrefix(APIExtendedData apiData, LANRERIAWebGetAutoMasterNumberInputInfo info, List<LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo> PrefixDetail)
        {
            if (PrefixDetail == null)
            {
                return string.Empty;
            }

            string result = string.Empty;

            foreach (LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo setup in PrefixDetail)
            {
                result += setup.Prefix ;

                string strName1 = "";
                switch (setup.Component)
                {
                    case LANRERIAPrefixDependency.Description:
                        strName1 = info.Description;
                        break;
                    case LANRERIAPrefixDependency.GrandParentCode:
                        strName1 = info.GrandParentCode;
                        break;
                    case LANRERIAPrefixDependency.GrandParentName:
                        strName1 = info.GrandParentName;
                        break;
                    case LANRERIAPrefixDependency.LastPrefix:
                        strName1 = info.ParentCode;
                        break;
                    case LANRERIAPrefixDependency.ParentName:
                        strName1 = info.ParentName;
                        break;
                    case LANRERIAPrefixDependency.Year:
                        break;
                }


                // NameCharacter keeps LeftString of NumberOfCharacter characters. Other styles use
                // GetFirstChOfEachWord alone, without the extra LeftString that
                // GetDocumentPrefixSuffix applies.
                if (!string.IsNullOrWhiteSpace(strName1))
                {
                    if (setup.NameStyle == LANRERIANameStyle.NameCharacter)
                    {
                        result += LANRERIAConvert.LeftString(strName1, setup.NumberOfCharacter);
                    }
                    else
                    {
                        result += LANRERIAConvert.GetFirstChOfEachWord(strName1, setup.NumberOfCharacter);
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
