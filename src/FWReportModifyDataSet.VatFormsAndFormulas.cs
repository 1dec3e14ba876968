/*
 * Fills in computed columns of the first table of the dataset being modified, row by row and in
 * place, with a different path for each report. The payroll path maps setup aliases and fixed
 * codes to a row's values, puts them into a formula string and evaluates it through a computed
 * DataTable column. The stock paths ask the stock valuation function for amounts at report dates,
 * then derive gross profit and its percentage, and can fold item rows into one row per group. The
 * other paths turn stored codes into display text, fill period fields, or copy taxable and tax
 * amounts into form columns chosen by form, tax type and use. Report filter values, the dataset
 * and the API handle come from class state.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SyreZa
{
    internal partial class FWReportModifyDataSet
    {
        #region Customization

        #region CalculatePayroll
        /// <summary>
        /// Returns the formula's value for one payroll row, or 0 when the formula is blank or
        /// cannot be evaluated. strErrorInfo is always empty on return, because StringEvaluation
        /// only ever clears it.
        /// </summary>
        private double CalculatePayroll(string Calculation, DataRow dr, DataSet dsSetup, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;

            // Maps each alias a formula may use to its number. Matching is case-insensitive in
            // practice, because both the keys and the formula are upper-cased at substitution.
            Dictionary<string, double> dicValues = new Dictionary<string, double>();
            // i pairs the n-th setup row with the row's MiscValue n column, so setup row order
            // must match the column numbering. More setup rows than MiscValue columns make the row
            // indexer throw.
            int i = 1;
            gcPayProcess pay;
            foreach (DataRow subrow in dsSetup.Tables[0].Rows)
            {
                if (LANRERIAConvert.ToInt32(subrow["AddDeduct"]) == LANRERIABillSetupAddDeduct.Deduct.GetHashCode())
                    Enum.TryParse("DeductionMisc" + i, out pay);
                else
                    Enum.TryParse("AdditionMisc" + i, out pay);

                // Add throws ArgumentException when an alias appears twice in setup. It also
                // throws at the fixed adds below when an alias equals ES, PF, PT, OT or LW.
                dicValues.Add(LANRERIAConvert.ToString(subrow["Alias"]), LANRERIAConvert.ToDouble(dr["MiscValue" + i]));
                i++;
            }
            // Fixed codes read from the row's statutory columns. OT and LW are always 0 here, so
            // they contribute zero to any formula that uses them.
            dicValues.Add("ES", LANRERIAConvert.ToDouble(dr["ESIValue"]));
            dicValues.Add("PF", LANRERIAConvert.ToDouble(dr["PFValue"]));
            dicValues.Add("PT", LANRERIAConvert.ToDouble(dr["ProfTaxValue"]));
            dicValues.Add("OT", 0);
            dicValues.Add("LW", 0);

            // Example: aliases BA = 10000 and HR = 4000, PF = 1200 and the formula ba+hr-pf become
            // an expression like 10000+4000-1200, which gives 12800.
            double dblGSalary = LANRERIAConvert.ToDouble(StringEvaluation(Calculation, dicValues, out strErrorInfo));
            return dblGSalary;
        }

        /// <summary>
        /// Puts alias values into the formula text and evaluates it, returning the result as a
        /// string. A blank formula and any evaluation failure both yield "0"; a failure is logged
        /// first, together with the substituted formula.
        /// </summary>
        private string StringEvaluation(string formula, Dictionary<string, double> dicValues, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            if (string.IsNullOrWhiteSpace(formula))
                return "0";

            //Converting formula into UpperCase
            formula = formula.ToUpper();

            //Add the Values
            if (dicValues != null && dicValues.Count > 0)
            {
                // Longest aliases are replaced first so that a short alias cannot break a longer
                // one that contains it. With P and PF both defined, replacing P first would turn
                // PF into the P value followed by F. Aliases longer than four characters after
                // trimming are never replaced.
                for (int length = 4; length >= 1; length--)
                {
                    foreach (string sVars in dicValues.Keys)
                    {
                        // Replace works on plain substrings, so an alias is also replaced wherever
                        // its letters appear inside other words or function names in the formula.
                        // Within one length, the order follows the dictionary's key enumeration.
                        if (sVars.ToUpper().Trim().Length == length)
                            formula = formula.Replace(sVars.ToUpper().Trim(), LANRERIAConvert.ToString(dicValues[sVars]));
                    }
                }
            }

            object result = null;
            try
            {
                // Any exception from evaluation lands in the catch, for example a syntax error or
                // a leftover name that matches no alias.
                result = EvalExpression(formula);
            }
            catch
            {
                //Invalid Expression.
                Exception ex = new Exception("Incorrect Formula: " + formula);
                // The logged exception carries the formula after substitution, so the log shows
                // the numbers that were used, not the alias names.
                LANRERIAMessageLogger.LogMessageException("CaltaNiaFunctions.StringEvaluation", ex, true);
                return "0";
            }

            if (result == null)
            {
                return string.Empty;
            }
            else
            {
                return result.ToString();
            }
        }

        /// <summary>
        /// Evaluates an arithmetic expression
        /// </summary>
        private double EvalExpression(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                return 0;

            // The table exists only to host the expression as a computed column. The formula
            // therefore follows DataColumn expression syntax: + - * / %, parentheses, comparisons
            // and functions such as IIF, ISNULL and LEN.
            System.Data.DataTable table = new System.Data.DataTable();

            // A syntax error or a reference to an unknown column throws when the column is added.
            // The double column type converts the expression result to double.
            table.Columns.Add("Expr", typeof(double), expression);
            // A computed column only has a value on a row, so one empty row is added before the
            // value is read.
            table.Rows.Add(table.NewRow());

            // Example: the expression 10000+4000-1200 reads back as 12800.
            return LANRERIAConvert.ToDouble(table.Rows[0]["Expr"]);
        }
        #endregion

        /// <summary>
        /// Customize Business Abstract
        /// </summary>
        /// <param name="strErrorInfo"></param>
        private void Customize_BusinessAbstract(out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataTable dtDataSource = this.m_dsToModify.Tables[0];
            DateTime fromDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.To_Period));
            // Only the first row whose Description is exactly Inventory is updated. The valuation
            // call runs only when such a row exists, and all other rows are left untouched.
            foreach (DataRow subRow in dtDataSource.Rows)
            {
                if (LANRERIAConvert.ToString(subRow["Description"]) != "Inventory")
                    continue;

                // The valuation date is To_Period, and no branch, warehouse, item
                // or category filter is passed.
                StockValuationInfo info = FWReportFunction.GetTotalStockValuation(m_apiData, fromDate.Date, string.Empty, string.Empty, string.Empty, string.Empty, StockValuationLevelinProfitLoss.BranchZero, out strErrorInfo);
                // strErrorInfo keeps whatever the valuation call reported. When there is no
                // Inventory row it stays empty.
                subRow["AsOn_Amount"] = info.Value;
                break;
            }
        }

        /// <summary>
        /// Customize_GrossProfitRatioAnalyses_StockValuation
        /// </summary>
        private void Customize_GrossProfitRatioAnalyses_StockValuation(out string strErrorInfo)
        {
            DataTable dtDataSource = this.m_dsToModify.Tables[0];
            string strBranchID = m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.Branch);
            string strWarehouseID = string.Empty;
            string strItemCategory = string.Empty;
            LANRERIADataReportParameterInfo paramItemCategory = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemCategory);
            LANRERIADataReportParameterInfo paramItem = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.ItemID);
            LANRERIADataReportParameterInfo paramWarehouse = m_Filter.GetParamInfo(LANRERIADataReportParameterNameEnum.Warehouse);
            // A ShowGroupWise value of 1 turns on the per-group roll-up at the end. Any other
            // value leaves the item rows as they are.
            int blnShowGroupWise = LANRERIAConvert.ToInt32(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.ShowGroupWise));
            string strItemID = string.Empty;
            // The item filter is passed only for a visible parameter with at most 1000 selections.
            // Above that, valuation runs without an item filter, and rows are still matched by
            // ItemID further down.
            if (paramItem.Visible && paramItem.SelectedItemCount <= 1000)
                strItemID = paramItem.Value;
            // Hidden warehouse and category parameters pass empty strings.
            if (paramWarehouse.Visible)
                strWarehouseID = paramWarehouse.Value;
            if (paramItemCategory.Visible)
                strItemCategory = paramItemCategory.Value;
            DateTime fromDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.From_Period));
            // Opening stock is valued as at the day before From_Period and closing stock as at
            // To_Period. Both calls write strErrorInfo, so the caller sees only the closing call's
            // text.
            DateTime toDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.To_Period));

            //Opening Stock Valuation
            StockValuationInfo openingInfo = FWReportFunction.GetTotalStockValuation(m_apiData, fromDate.Date.AddDays(-1), strBranchID, strWarehouseID, strItemID, strItemCategory, StockValuationLevelinProfitLoss.BranchZero, out strErrorInfo);
            //Closing Stock Valuation
            StockValuationInfo closingInfo = FWReportFunction.GetTotalStockValuation(m_apiData, toDate, strBranchID, strWarehouseID, strItemID, strItemCategory, StockValuationLevelinProfitLoss.BranchZero, out strErrorInfo);

            foreach (DataRow drRow in dtDataSource.Rows)
            {
                string strItemId = LANRERIAConvert.ToString(drRow["ItemID"]);
                // An item missing from a valuation dictionary keeps the OpeningAmount or
                // ClosingAmount already loaded in the row.
                if (openingInfo.dicStockValuation.ContainsKey(strItemId))
                    drRow["OpeningAmount"] = openingInfo.dicStockValuation[strItemId];
                if (closingInfo.dicStockValuation.ContainsKey(strItemId))
                    drRow["ClosingAmount"] = closingInfo.dicStockValuation[strItemId];

                // GP is closing stock plus sales and issues, minus opening stock plus purchases
                // and receipts. Example: opening 100, purchase 500, closing 200 and sales 600,
                // with the other columns 0, give 200 + 600 - 100 - 500 = 200.
                drRow["GP"] = LANRERIAConvert.ToDouble(drRow["ClosingAmount"]) + LANRERIAConvert.ToDouble(drRow["SalesAmount"]) + LANRERIAConvert.ToDouble(drRow["InterBranchIssueAmount"]) + LANRERIAConvert.ToDouble(drRow["OtherIssueAmount"]) - LANRERIAConvert.ToDouble(drRow["OpeningAmount"]) - LANRERIAConvert.ToDouble(drRow["PurchaseAmount"]) - LANRERIAConvert.ToDouble(drRow["InterBranchReceiptAmount"]) - LANRERIAConvert.ToDouble(drRow["OtherReceiptAmount"]);
                // Zero sales leaves GPPer as loaded, which avoids a division by zero. For the
                // example above, GPPer is 200 / 600 * 100, rounded to 33.33.
                if (LANRERIAConvert.ToDouble(drRow["SalesAmount"]) != 0)
                    drRow["GPPer"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(drRow["GP"]) / LANRERIAConvert.ToDouble(drRow["SalesAmount"]) * 100, 2);
            }

            if (blnShowGroupWise == 1)
            {
                // The copy keeps the loaded rows while the table is emptied and refilled with one
                // row per GroupID. Groups appear in the order of their first row.
                DataTable dtBackUp = dtDataSource.Copy();
                dtDataSource.Rows.Clear();
                Dictionary<Guid, DataRow> dicGroup = new Dictionary<Guid, DataRow>();
                foreach (DataRow drRow in dtBackUp.Rows)
                {
                    Guid groupID = LANRERIAConvert.ToGuid(drRow["GroupID"]);
                    // The first row of a group becomes the group's row, taking all its values with
                    // the item and subgroup fields blanked. Columns that are not summed below,
                    // such as names, keep the first row's values.
                    if (!dicGroup.ContainsKey(groupID))
                    {
                        DataRow r = dtDataSource.NewRow();
                        r.ItemArray = drRow.ItemArray;
                        r["ItemID"] = DBNull.Value;
                        r["ItemName"] = DBNull.Value;
                        r["SubGroupName"] = DBNull.Value;
                        dicGroup.Add(groupID, r);
                        dtDataSource.Rows.Add(r);
                    }
                    else
                    {
                        // Each later row of the group adds its quantities, amounts and GP into the
                        // group row. GPPer is not summed but recomputed below.
                        dicGroup[groupID]["OpeningQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["OpeningQty"]) + LANRERIAConvert.ToDouble(drRow["OpeningQty"]);
                        dicGroup[groupID]["OpeningAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["OpeningAmount"]) + LANRERIAConvert.ToDouble(drRow["OpeningAmount"]);
                        dicGroup[groupID]["PurchaseQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["PurchaseQty"]) + LANRERIAConvert.ToDouble(drRow["PurchaseQty"]);
                        dicGroup[groupID]["PurchaseAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["PurchaseAmount"]) + LANRERIAConvert.ToDouble(drRow["PurchaseAmount"]);
                        dicGroup[groupID]["InterBranchReceiptQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["InterBranchReceiptQty"]) + LANRERIAConvert.ToDouble(drRow["InterBranchReceiptQty"]);
                        dicGroup[groupID]["InterBranchReceiptAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["InterBranchReceiptAmount"]) + LANRERIAConvert.ToDouble(drRow["InterBranchReceiptAmount"]);
                        dicGroup[groupID]["OtherReceiptQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["OtherReceiptQty"]) + LANRERIAConvert.ToDouble(drRow["OtherReceiptQty"]);
                        dicGroup[groupID]["OtherReceiptAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["OtherReceiptAmount"]) + LANRERIAConvert.ToDouble(drRow["OtherReceiptAmount"]);
                        dicGroup[groupID]["SalesQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["SalesQty"]) + LANRERIAConvert.ToDouble(drRow["SalesQty"]);
                        dicGroup[groupID]["SalesAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["SalesAmount"]) + LANRERIAConvert.ToDouble(drRow["SalesAmount"]);
                        dicGroup[groupID]["InterBranchIssueQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["InterBranchIssueQty"]) + LANRERIAConvert.ToDouble(drRow["InterBranchIssueQty"]);
                        dicGroup[groupID]["InterBranchIssueAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["InterBranchIssueAmount"]) + LANRERIAConvert.ToDouble(drRow["InterBranchIssueAmount"]);
                        dicGroup[groupID]["OtherIssueQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["OtherIssueQty"]) + LANRERIAConvert.ToDouble(drRow["OtherIssueQty"]);
                        dicGroup[groupID]["OtherIssueAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["OtherIssueAmount"]) + LANRERIAConvert.ToDouble(drRow["OtherIssueAmount"]);
                        dicGroup[groupID]["ClosingQty"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["ClosingQty"]) + LANRERIAConvert.ToDouble(drRow["ClosingQty"]);
                        dicGroup[groupID]["ClosingAmount"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["ClosingAmount"]) + LANRERIAConvert.ToDouble(drRow["ClosingAmount"]);
                        dicGroup[groupID]["GP"] = LANRERIAConvert.ToDouble(dicGroup[groupID]["GP"]) + LANRERIAConvert.ToDouble(drRow["GP"]);
                    }

                    // GPPer is recomputed after every merged row, so the final value is the
                    // group's total GP over its total sales. If the group's sales total 0, it
                    // keeps the first row's GPPer. Example: GP 200 on sales 600 plus GP 100 on
                    // sales 400 gives 300 / 1000 * 100 = 30.
                    if (LANRERIAConvert.ToDouble(dicGroup[groupID]["SalesAmount"]) != 0)
                        dicGroup[groupID]["GPPer"] = LANRERIAConvert.ToLANRERIARound(LANRERIAConvert.ToDouble(dicGroup[groupID]["GP"]) / LANRERIAConvert.ToDouble(dicGroup[groupID]["SalesAmount"]) * 100, 2);
                }
            }
        }

        /// <summary>
        /// Customize the DocumentProperties
        /// </summary>
        /// <param name="strErrorInfo"></param>
        private void Customize_DocumentProperties(out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            LANRERIADocumentSetupType docSetup = LANRERIADocumentSetupType.BranchName;
            DataTable dt = this.m_dsToModify.Tables[0];
            // Any exception in either branch is swallowed by the catch. Processing stops at that
            // row and setup type, earlier changes are kept, and strErrorInfo holds only what a
            // lookup last left there.
            try
            {
                //For Payroll Slip
                if (string.Equals(this.m_ReportID.ToString(), "C93E7367-F7CE-45B5-A685-76890C29C055", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (DataRow drRow in dt.Rows)
                    {
                        string strValue = string.Empty;
                        foreach (int value in Enum.GetValues(typeof(LANRERIADocumentSetupType)))
                        {
                            docSetup = (LANRERIADocumentSetupType)Convert.ToInt32(value);
                            if (docSetup == LANRERIADocumentSetupType.BranchName || docSetup == LANRERIADocumentSetupType.LeaseTypeName
                                || docSetup == LANRERIADocumentSetupType.NarrationRegEx || docSetup.ToString().StartsWith("UserWise_")
                                || !dt.Columns.Contains(docSetup.ToString()))
                                continue;

                            // The cell text is the stored code or value that the branches below
                            // replace with its display form. A replacement that the column's type
                            // cannot hold throws into the catch.
                            strValue = LANRERIAConvert.ToString(drRow[docSetup.ToString()]);

                            Type addClass = LANRERIAApplicationEnum.GetDocumentSetupAttributeValueEnumType(docSetup);
                            LANRERIATypeOfDocumentSetupType type = LANRERIAApplicationMethod.GetTypeofDocumentSetupType(docSetup);
                            // Types with an attribute enum get the resource text named after the
                            // enum member whose number is stored in the cell. Narration copies
                            // DefaultNarration. Tax code, item and warehouse columns are replaced
                            // by the master record's name, looked up from the stored ID.
                            if (addClass != null)
                                drRow[docSetup.ToString()] = LANRERIAResourceUtility.GetStringValue("LANRERIADataReportDSModification", Enum.GetName(addClass, LANRERIAConvert.ToInt32(strValue)), StringType.Message.ToString());
                            else if (docSetup == LANRERIADocumentSetupType.Narration)
                                drRow[docSetup.ToString()] = drRow["DefaultNarration"];
                            else if (docSetup == LANRERIADocumentSetupType.TAXCodeName || docSetup == LANRERIADocumentSetupType.TAXCodeName2)
                                drRow[docSetup.ToString()] = LANRERIAWebServiceStaticData.GetTaxcodeMasterInfo(m_apiData, strValue, out strErrorInfo).CommonInfo.Name;
                            else if (docSetup == LANRERIADocumentSetupType.ItemName)
                                drRow[docSetup.ToString()] = LANRERIAWebServiceStaticData.GetItemMasterInfo(m_apiData, strValue, out strErrorInfo).CommonInfo.Name;
                            else if (docSetup == LANRERIADocumentSetupType.WarehouseName || docSetup == LANRERIADocumentSetupType.WarehouseName2
                               || docSetup == LANRERIADocumentSetupType.WarehouseName3 || docSetup == LANRERIADocumentSetupType.WarehouseName4)
                                drRow[docSetup.ToString()] = LANRERIAWebServiceStaticData.GetBranchWarehouseMasterInfo(m_apiData, strValue, out strErrorInfo).CommonInfo.Name;
                            else if (type == LANRERIATypeOfDocumentSetupType.Numeric)
                                drRow[docSetup.ToString()] = LANRERIAConvert.ToDouble(strValue);
                            else if (type == LANRERIATypeOfDocumentSetupType.Date)
                                drRow[docSetup.ToString()] = strValue;
                            else
                                drRow[docSetup.ToString()] = strValue;
                        }
                    }
                }
                else
                {
                    // Value holds entries separated by |, each made of an id and a payload joined
                    // by ^, with the payload split on ;. Example: for the entry 7^2;Net, where 7
                    // is the current setup type's number, subVal is [2, Net].
                    foreach (DataRow drRow in dt.Rows)
                    {
                        foreach (int value in Enum.GetValues(typeof(LANRERIADocumentSetupType)))
                        {
                            docSetup = (LANRERIADocumentSetupType)Convert.ToInt32(value);
                            // Value is parsed again for each UserWise_ type. A row only changes
                            // the columns of types whose number appears in its entries, and each
                            // such column must exist or the write throws.
                            if (!docSetup.ToString().StartsWith("UserWise_"))
                                continue;
                            string valueSetup = LANRERIAConvert.ToString(drRow["Value"]);
                            if (string.IsNullOrWhiteSpace(valueSetup))
                                continue;
                            string[] valSetup = valueSetup.Split("|".ToCharArray());
                            foreach (string strValue in valSetup)
                            {
                                string[] values = strValue.Split("^".ToCharArray());
                                // Entries without ^ are skipped.
                                if (values.Length < 2)
                                    continue;
                                if (docSetup != (LANRERIADocumentSetupType)LANRERIAConvert.ToInt32(values[0]))
                                    continue;
                                // With an attribute enum, only subVal[0] is used, as the enum
                                // number for the resource text. Otherwise subVal[1] is written, so
                                // a payload without ; throws there and the catch ends processing.
                                string[] subVal = values[1].Split(";".ToCharArray());
                                Type addClass = LANRERIAApplicationEnum.GetDocumentSetupAttributeValueEnumType(docSetup);
                                if (addClass != null)
                                    drRow[docSetup.ToString()] = LANRERIAResourceUtility.GetStringValue("LANRERIADataReportDSModification", Enum.GetName(addClass, LANRERIAConvert.ToInt32(subVal[0])), StringType.Message.ToString());
                                else
                                    drRow[docSetup.ToString()] = subVal[1];
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Customize_UPVATForm24AnnexAB
        /// </summary>
        /// <param name="strErrorInfo"></param>
        private void Customize_UPVATForm24AnnexAB(out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataTable dtDataSource = this.m_dsToModify.Tables[0];
            int quater = 0;
            DateTime fromDate = LANRERIAConvert.ToDateTimeFromString(m_Filter.GetParamValue(LANRERIADataReportParameterNameEnum.From_Period));
            // Months since the start of the company accounting period are approximated as whole
            // days divided by 30, using integer division. Example: a From_Period 91 days after the
            // period start gives 91 / 30 = 3, which is quarter 2.
            int diffMonths = (fromDate.Subtract(LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(m_apiData, out strErrorInfo).AccountingPeriod.from_period)).Days) / 30;
            // A gap of 360 days or more, or of 30 or more days before the period start, leaves
            // quater at 0. Integer division truncates toward zero, so up to 29 days before the
            // start still counts as quarter 1.
            if (diffMonths >= 0 && diffMonths <= 2)
                quater = 1;
            else if (diffMonths >= 3 && diffMonths <= 5)
                quater = 2;
            else if (diffMonths >= 6 && diffMonths <= 8)
                quater = 3;
            else if (diffMonths >= 9 && diffMonths <= 11)
                quater = 4;

            foreach (DataRow dr in dtDataSource.Rows)
            {
                // FinancialYear is the start year and end year of the accounting period joined by
                // " - ". Company info is fetched again for each row, and strErrorInfo ends with
                // the last fetch's text.
                UpdateColumn(dr, "FinancialYear", LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(m_apiData, out strErrorInfo).AccountingPeriod.from_period).Year + " - " + LANRERIAConvert.ToDateTimeFromString(LANRERIAWebServiceStaticData.GetCompanyInfo(m_apiData, out strErrorInfo).AccountingPeriod.to_period).Year);
                // TaxPeriod is always 2, and BMonth is From_Period's month number, 1 to 12.
                UpdateColumn(dr, "TaxPeriod", 2);
                UpdateColumn(dr, "BMonth", fromDate.Month);
                UpdateColumn(dr, "BQuarter", quater);
            }
        }

        /// <summary>
        /// Customize_FormPNBVat23_24_31
        /// </summary>
        /// <param name="strErrorInfo"></param>
        private void Customize_FormPNBVat23_24_31(LANRERIAMenuMaster menuMaster, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            DataTable dtDataSource = this.m_dsToModify.Tables[0];

            foreach (DataRow subRow in dtDataSource.Rows)
            {
                // TaxType and UsedFor hold the numbers of their enums. menuMaster decides which
                // form columns are filled from TaxableAmt, TaxAmount and TaxRate.
                LANRERIATaxType taxType = (LANRERIATaxType)LANRERIAConvert.ToInt32(subRow["TaxType"]);
                TaxUsedfor usedFor = (TaxUsedfor)LANRERIAConvert.ToInt32(subRow["UsedFor"]);
                string strColumnName = string.Empty;
                // The steps for form 31 run in order and are not exclusive, so one row can fill
                // several groups of columns.
                if (menuMaster == LANRERIAMenuMaster.FormPNBVAT31)
                {
                    if (usedFor == TaxUsedfor.Export)
                    {
                        // Export rows with a nonzero rate fill the invoice value and rate.
                        // Zero-rate exports fill only ExpOutofIndiaValVAT.
                        if (LANRERIAConvert.ToDouble(subRow["TaxRate"]) != 0)
                        {
                            UpdateColumn(subRow, "PNBVat31_InvoiceValue", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            UpdateColumn(subRow, "PNBVat31_ExpOutofIndiaVATPer", LANRERIAConvert.ToDouble(subRow["TaxRate"]));
                        }
                        else
                            UpdateColumn(subRow, "PNBVat31_ExpOutofIndiaValVAT", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                    }

                    // Either condition is enough, so a CST row of any use, Export included, fills
                    // these columns as well as the export columns above.
                    if (usedFor == TaxUsedfor.InterStateSales || taxType == LANRERIATaxType.CST)
                    {
                        UpdateColumn(subRow, "PNBVat31_InterStateSaleValCST", LANRERIAConvert.ToDouble(subRow["TaxRate"]));
                        UpdateColumn(subRow, "PNBVat31_ExpOutofIndia0RateSale", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                    }

                    if (usedFor == TaxUsedfor.StockTransfer)
                    {
                        UpdateColumn(subRow, "PNBVat31_ConOfBrTransferValVAT", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                        // ConOfBrTransferTax starts at TaxableAmt here. The later step sets it to
                        // the row's TaxAmount.
                        UpdateColumn(subRow, "PNBVat31_ConOfBrTransferTax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                    }

                    // Every row's taxable amount goes to OutputTax, whatever its use.
                    UpdateColumn(subRow, "PNBVat31_OutputTax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));

                    // A row with a TIN fills the taxable-person columns, and one without fills the
                    // consumer columns, so exactly one of the two pairs is set.
                    if (LANRERIAValidateData.IsValidString(subRow["TINNo"]))
                    {
                        UpdateColumn(subRow, "PNBVat31_SaleOfTaxablePersonVatPer", LANRERIAConvert.ToDouble(subRow["TaxRate"]));
                        UpdateColumn(subRow, "PNBVat31_SaleOfTaxablePersonValVAT", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                    }
                    else
                    {
                        UpdateColumn(subRow, "PNBVat31_SalesToConsValPer", LANRERIAConvert.ToDouble(subRow["TaxRate"]));
                        UpdateColumn(subRow, "PNBVat31_SalesToConsValVAT", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                     }

                    if (usedFor == TaxUsedfor.InterStateSales || taxType == LANRERIATaxType.CST)
                    {
                        // The total sale is the sale value with its tax. Example: 1000 with a tax of
                        // 20 gives 1020.
                        UpdateColumn(subRow, "PNBVat31_InterStateSaleTotalSale", LANRERIAConvert.ToDouble(subRow["TaxAmount"]) + LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                    }

                    if (usedFor == TaxUsedfor.StockTransfer)
                    {
                        UpdateColumn(subRow, "PNBVat31_ConOfBrTransferTax", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                    }
                }
                else
                {
                    // strColumnName is always set inside this branch. The write is skipped when
                    // the form's table lacks that column.
                    if ((menuMaster == LANRERIAMenuMaster.FormPNBVAT24 || menuMaster == LANRERIAMenuMaster.FormPNBVAT23))
                    {
                        // CST rows go to the purchases-from-other-state columns for both forms,
                        // split only into exempted and taxable.
                        if (taxType == LANRERIATaxType.CST)
                        {
                            if (usedFor == TaxUsedfor.Exempted)
                                strColumnName = "PNBVat24_PurFromOtherStateTaxFree";
                            else
                                strColumnName = "PNBVat24_PurFromOtherStateTaxable";
                        }
                        else
                        {
                            // For form 23, Sales maps to the Exempted column and Exempted to
                            // TaxFree; any other use maps to Taxable.
                            if (menuMaster == LANRERIAMenuMaster.FormPNBVAT23)
                            {
                                if (usedFor == TaxUsedfor.Sales)
                                    strColumnName = "PNBVat23_Exempted";
                                else if (usedFor == TaxUsedfor.Exempted)
                                    strColumnName = "PNBVat23_TaxFree";
                                else
                                    strColumnName = "PNBVat23_Taxable";
                            }
                            else if (menuMaster == LANRERIAMenuMaster.FormPNBVAT24)
                            {
                                // Form 24 adds StockTransfer and maps Export to the Imports
                                // column, then applies the same Sales, Exempted and Taxable split.
                                if (usedFor == TaxUsedfor.StockTransfer)
                                    strColumnName = "PNBVat24_StockTransfer";
                                else if (usedFor == TaxUsedfor.Export)
                                    strColumnName = "PNBVat24_Imports";
                                else if (usedFor == TaxUsedfor.Sales)
                                    strColumnName = "PNBVat24_Exempted";
                                else if (usedFor == TaxUsedfor.Exempted)
                                    strColumnName = "PNBVat24_TaxFree";
                                else
                                    strColumnName = "PNBVat24_Taxable";
                            }
                        }

                        if (dtDataSource.Columns.Contains(strColumnName))
                            subRow[strColumnName] = LANRERIAConvert.ToDouble(subRow["TaxableAmt"]);
                    }
                    else if (menuMaster == LANRERIAMenuMaster.FormAnnexARAJVATForm05 ||
                    menuMaster == LANRERIAMenuMaster.FormRAJVAT08I || menuMaster == LANRERIAMenuMaster.FormRAJVAT08II)
                    {
                        // All three RAJ forms record the taxable amount as the gross amount
                        // excluding VAT.
                        UpdateColumn(subRow, "RAJVAT0809_GrossAmtExclVAT", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                        if (menuMaster == LANRERIAMenuMaster.FormRAJVAT08I)
                        {
                            if (usedFor == TaxUsedfor.Sales)
                                UpdateColumn(subRow, "RAJVAT08_ExemptedSale", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));

                            // Rates are compared exactly, so only 1, 4 and 12.5 reach their
                            // buckets, and any other rate, such as 5, goes to the Other columns.
                            // In each bucket, the Per column receives TaxAmount and the Tax column
                            // receives TaxableAmt.
                            if (LANRERIAConvert.ToDouble(subRow["TaxRate"]) == 1)
                            {
                                UpdateColumn(subRow, "RAJVAT0809_Amt1Per", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                                UpdateColumn(subRow, "RAJVAT0809_Amt1Tax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            }
                            else if (LANRERIAConvert.ToDouble(subRow["TaxRate"]) == 4)
                            {
                                UpdateColumn(subRow, "RAJVAT0809_Amt4Per", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                                UpdateColumn(subRow, "RAJVAT0809_Amt4Tax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            }
                            else if (LANRERIAConvert.ToDouble(subRow["TaxRate"]) == 12.5)
                            {
                                UpdateColumn(subRow, "RAJVAT0809_Amt125Per", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                                UpdateColumn(subRow, "RAJVAT0809_Amt125Tax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            }
                            else
                            {
                                UpdateColumn(subRow, "RAJVAT0809_AmtOtherPer", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                                UpdateColumn(subRow, "RAJVAT0809_AmtOtherTax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            }
                        }
                        else if (menuMaster == LANRERIAMenuMaster.FormRAJVAT08II)
                        {
                            // The Sales and Export or StockTransfer checks are independent of the
                            // rebate form check below. One row can therefore fill an exempt or
                            // export column as well as a taxable-sale column.
                            if (usedFor == TaxUsedfor.Sales)
                                UpdateColumn(subRow, "RAJVAT08II_ExemptSale", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));

                            if (usedFor == TaxUsedfor.Export)
                                UpdateColumn(subRow, "RAJVAT08II_ExportSale", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            else if (usedFor == TaxUsedfor.StockTransfer)
                                UpdateColumn(subRow, "RAJVAT08II_StockTransfer", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));

                            // A non-empty RebateFormNo sends the amounts to the C form columns;
                            // otherwise they go to the without-form columns.
                            if (LANRERIAValidateData.IsValidString(subRow["RebateFormNo"]))
                            {
                                UpdateColumn(subRow, "RAJVAT08II_TaxableSaleCForm", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                                UpdateColumn(subRow, "RAJVAT08II_TaxableSaleCFormTaxAmt", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                            }
                            else
                            {
                                UpdateColumn(subRow, "RAJVAT08II_TaxableSaleWithoutForm", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                                UpdateColumn(subRow, "RAJVAT08II_TaxableSaleWithoutFormTaxAmt", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                            }
                        }
                        else
                        {
                            // The remaining form has no Other bucket, so a rate other than 1, 4 or
                            // 12.5 fills only the gross amount column.
                            if (LANRERIAConvert.ToDouble(subRow["TaxRate"]) == 1)
                            {
                                UpdateColumn(subRow, "RAJVAT0809_Amt1Per", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                                UpdateColumn(subRow, "RAJVAT0809_Amt1Tax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            }
                            else if (LANRERIAConvert.ToDouble(subRow["TaxRate"]) == 4)
                            {
                                UpdateColumn(subRow, "RAJVAT0809_Amt4Per", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                                UpdateColumn(subRow, "RAJVAT0809_Amt4Tax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            }
                            else if (LANRERIAConvert.ToDouble(subRow["TaxRate"]) == 12.5)
                            {
                                UpdateColumn(subRow, "RAJVAT0809_Amt125Per", LANRERIAConvert.ToDouble(subRow["TaxAmount"]));
                                UpdateColumn(subRow, "RAJVAT0809_Amt125Tax", LANRERIAConvert.ToDouble(subRow["TaxableAmt"]));
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
