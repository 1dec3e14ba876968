/*
 * Builds balanced debit and credit ledger postings for asset depreciation into a caller-owned
 * dictionary, and projects one employee's annual tax to set the monthly tax deduction. The
 * depreciation routine merges rows whose ledger, branch, employee and attribute values match into
 * a single PayPosting, so one dictionary can collect postings from several calls. The tax routine
 * reads slab, limit and claim columns from one DataRow and writes every intermediate figure onto
 * the passed LANRERIATDSProcessDetail. It also changes the row itself, adding provident fund
 * amounts into Deduction80CCC before that column feeds the 80C cap. The two GetDeduction overloads
 * cap each claim at its allowed limit.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Data;
using LANRERIAIntUtility;

using LANRERIAPayrollCacheEntry = System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<string, object>>;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        /// <summary>
        /// Plain holder for a leave count, its rate and the resulting amount; every field starts at
        /// zero.
        /// </summary>
        private class LeaveRate
        {
            internal double Leaves = 0;
            internal double Rate = 0;
            internal double Amount = 0;
        }

        /// <summary>
        /// Plain holder pairing a leave count and rate with a payable figure and a final amount;
        /// every field starts at zero.
        /// </summary>
        private class IndemnityRate
        {
            internal double Leaves = 0;
            internal double Rate = 0;
            internal double Payable = 0;
            internal double Amount = 0;
        }

        /// <summary>
        /// One merged posting line: the IDName fields identify where it posts, and DrAmount and
        /// CrAmount grow as matching source rows are added to it.
        /// </summary>
        private class PayPosting
        {
            internal LANRERIAIntUtility.IDName Division;
            internal LANRERIAIntUtility.IDName Branch;
            internal LANRERIAIntUtility.IDName Employee;
            internal LANRERIAIntUtility.IDName Ledger;
            internal LANRERIAIntUtility.IDName SubLedger;
            internal LANRERIAIntUtility.IDName Attribute1;
            internal LANRERIAIntUtility.IDName Attribute2;
            internal LANRERIAIntUtility.IDName Attribute3;
            internal LANRERIAIntUtility.IDName Attribute4;
            internal LANRERIAIntUtility.IDName Attribute5;
            internal LANRERIAIntUtility.IDName Attribute6;
            internal LANRERIAIntUtility.IDName Attribute7;
            internal LANRERIAIntUtility.IDName Attribute8;
            internal LANRERIAIntUtility.IDName Attribute9;
            internal LANRERIAIntUtility.IDName Attribute10;

            internal double DrAmount = 0;
            internal double CrAmount = 0;
            internal double Percent = 0;
            internal string Error = string.Empty;

            /// <summary>
            /// Every dimension gets its own empty IDName, so callers can call SetValue on any of
            /// them straight after construction.
            /// </summary>
            public PayPosting()
            {
                Division = new LANRERIAIntUtility.IDName();
                Branch = new LANRERIAIntUtility.IDName();
                Employee = new LANRERIAIntUtility.IDName();
                Ledger = new LANRERIAIntUtility.IDName();
                SubLedger = new LANRERIAIntUtility.IDName();
                Attribute1 = new LANRERIAIntUtility.IDName();
                Attribute2 = new LANRERIAIntUtility.IDName();
                Attribute3 = new LANRERIAIntUtility.IDName();
                Attribute4 = new LANRERIAIntUtility.IDName();
                Attribute5 = new LANRERIAIntUtility.IDName();
                Attribute6 = new LANRERIAIntUtility.IDName();
                Attribute7 = new LANRERIAIntUtility.IDName();
                Attribute8 = new LANRERIAIntUtility.IDName();
                Attribute9 = new LANRERIAIntUtility.IDName();
                Attribute10 = new LANRERIAIntUtility.IDName();
            }

            /// <summary>
            /// Index is 1-based, so 1 sets Attribute1 and 10 sets Attribute10; any other index
            /// falls through the switch and changes nothing.
            /// </summary>
            public void SetAttribute(int Index, LANRERIAIntUtility.IDName Value)
            {
                switch (Index)
                {
                    case 1: Attribute1.SetValue(Value); break;
                    case 2: Attribute2.SetValue(Value); break;
                    case 3: Attribute3.SetValue(Value); break;
                    case 4: Attribute4.SetValue(Value); break;
                    case 5: Attribute5.SetValue(Value); break;
                    case 6: Attribute6.SetValue(Value); break;
                    case 7: Attribute7.SetValue(Value); break;
                    case 8: Attribute8.SetValue(Value); break;
                    case 9: Attribute9.SetValue(Value); break;
                    case 10: Attribute10.SetValue(Value); break;
                }
            }
        }

        /// <summary>
        /// Reads the depreciation rows for the payroll month's date range and adds two postings per
        /// row into dicPayPosting. If the query gives no valid data set, the method returns at once
        /// and leaves the dictionary untouched. strErrorInfo is reassigned by each lookup, so on
        /// return it holds the message from the last call made.
        /// </summary>
        private static void AddInDictionaryPayrollPosting_Depreciation(APIExtendedData apiData, int Month, int Year, Dictionary<string, PayPosting> dicPayPosting, out string strErrorInfo)
        {
            LANRERIAPeriod drPeriod = GetPayrollMonthPeriod(apiData, Month, Year, true);
            DataSet dsDepr = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectDepericiationInfo, apiData.db_name, new object[] { drPeriod.FromDate, drPeriod.ToDate }, false, out strErrorInfo, true);
            if (LANRERIAValidateData.IsNotValidDataSet(dsDepr))
                return;

            foreach (DataRow drdpr in dsDepr.Tables[0].Rows)
            {
                // Pass 1 posts the row's amount to the accumulated depreciation ledger, and pass 2
                // posts the same amount to the depreciation ledger.
                for (int IsDepreciation = 1; IsDepreciation <= 2; IsDepreciation++)
                {
                    // Placeholders that are never replaced stay in the key as literal text, such
                    // as "{A3}". Two rows with the same IDs and the same applicable attributes
                    // therefore still produce identical keys.
                    string strKey = "{DivisionID}|{BranchID}|{LedgerID}|{SubLedgerID}|{EmpID}|{A1}|{A2}|{A3}|{A4}|{A5}|{A6}|{A7}|{A8}|{A9}|{A10}";
                    IDName glName = new IDName();
                    IDName slName = new IDName();

                    if (IsDepreciation == 1)
                    {
                        glName.SetValue(LANRERIAConvert.ToString(drdpr["AccumulatedDepreciationGL"]), LANRERIAConvert.ToString(drdpr["AccumulatedDepreciationGLName"]));
                        slName.SetValue(LANRERIAConvert.ToString(drdpr["AccumulatedDepreciationSL"]), LANRERIAConvert.ToString(drdpr["AccumulatedDepreciationSLName"]));
                    }
                    else
                    {
                        glName.SetValue(LANRERIAConvert.ToString(drdpr["DepreciationGL"]), LANRERIAConvert.ToString(drdpr["DepreciationGLName"]));
                        slName.SetValue(LANRERIAConvert.ToString(drdpr["DepreciationSL"]), LANRERIAConvert.ToString(drdpr["DepreciationSLName"]));
                    }

                    strKey = strKey.Replace("{LedgerID}", LANRERIAConvert.ToString(glName.id));
                    strKey = strKey.Replace("{SubLedgerID}", LANRERIAConvert.ToString(slName.id));
                    strKey = strKey.Replace("{DivisionID}", LANRERIAConvert.ToGuid(drdpr["DivisionID"]).ToString());
                    strKey = strKey.Replace("{BranchID}", LANRERIAConvert.ToGuid(drdpr["BranchID"]).ToString());
                    strKey = strKey.Replace("{EmpID}", LANRERIAConvert.ToGuid(drdpr["EmpID"]).ToString());

                    // Both lookups run again on every pass of every row, because the ledger can
                    // differ between the two passes.
                    LANRERIAWebLedgerMasterInfo ledInfo = LANRERIAWebServiceStaticData.GetLedgerMasterInfo(apiData, glName.id, out strErrorInfo);
                    List<LANRERIAWebGLAttributeSetupInfo> glAttrSetup = LANRERIAWebServiceStaticData.GetLedgerAttributeSetup(apiData, out strErrorInfo);
                    System.Collections.Generic.Dictionary<int, System.Guid> DicAttrForKey = new Dictionary<int, System.Guid>();
                    if (ledInfo != null)
                    {
                        // AttributeApplicable is indexed 0 to 9, while setup Sequence runs 1 to
                        // 10, hence the i + 1 match below. When no setup entry matches, the type
                        // stays NONE and the slot adds nothing to the key.
                        for (int i = 0; i < 10; i++)
                        {
                            if (ledInfo.AttributeApplicable[i] == true)
                            {
                                LANRERIADocumentBased currAttrType = LANRERIADocumentBased.NONE;
                                foreach (LANRERIAWebGLAttributeSetupInfo attrInfo in glAttrSetup)
                                {
                                    if (attrInfo.Sequence == i + 1)
                                    {
                                        currAttrType = attrInfo.DocumentType;
                                        break;
                                    }
                                }

                                // Each attribute type takes its value from a fixed column:
                                // DEPARTMENT reads BranchID, COSTCENTER reads DeptID, DEPTSECTION
                                // reads DeptSectionID, EMPLOYEE reads EmpID and PROJECT reads
                                // ProjectID. Any other type leaves the slot out.
                                if (currAttrType == LANRERIADocumentBased.DEPARTMENT)
                                    DicAttrForKey.Add(i, LANRERIAConvert.ToGuid(drdpr["BranchID"]));
                                else if (currAttrType == LANRERIADocumentBased.COSTCENTER)
                                    DicAttrForKey.Add(i, LANRERIAConvert.ToGuid(drdpr["DeptID"]));
                                else if (currAttrType == LANRERIADocumentBased.DEPTSECTION)
                                    DicAttrForKey.Add(i, LANRERIAConvert.ToGuid(drdpr["DeptSectionID"]));
                                else if (currAttrType == LANRERIADocumentBased.EMPLOYEE)
                                    DicAttrForKey.Add(i, LANRERIAConvert.ToGuid(drdpr["EmpID"]));
                                else if (currAttrType == LANRERIADocumentBased.PROJECT)
                                    DicAttrForKey.Add(i, LANRERIAConvert.ToGuid(drdpr["ProjectID"]));
                            }
                        }
                    }

                    // Dictionary slot i fills placeholder {A(i+1)}, so slot 0 replaces {A1}.
                    foreach (int iKey in DicAttrForKey.Keys)
                    {
                        strKey = strKey.Replace("{A" + (iKey + 1).ToString() + "}", LANRERIAConvert.ToString(DicAttrForKey[iKey]));
                    }


                    // Only the first row with a given key sets the names and attributes. Later
                    // rows with the same key only add to the amounts, so the names from that first
                    // row are the ones kept.
                    if (dicPayPosting.ContainsKey(strKey) == false)
                    {
                        dicPayPosting.Add(strKey, new PayPosting());
                        dicPayPosting[strKey].Ledger.SetValue(glName);
                        dicPayPosting[strKey].SubLedger.SetValue(slName);

                        dicPayPosting[strKey].Division.SetValue(LANRERIAConvert.ToString(drdpr["DivisionID"]), LANRERIAConvert.ToString(drdpr["DivisionName"]));
                        dicPayPosting[strKey].Branch.SetValue(LANRERIAConvert.ToString(drdpr["BranchID"]), LANRERIAConvert.ToString(drdpr["BranchName"]));
                        dicPayPosting[strKey].Employee.SetValue(LANRERIAConvert.ToString(drdpr["EmpID"]), LANRERIAConvert.ToString(drdpr["EmpName"]));
                        // Attributes get only the GUID text as their id. The row's Guid is
                        // formatted here, while the key used LANRERIAConvert.ToString.
                        if (DicAttrForKey.ContainsKey(0)) dicPayPosting[strKey].Attribute1.SetValue(DicAttrForKey[0].ToString());
                        if (DicAttrForKey.ContainsKey(1)) dicPayPosting[strKey].Attribute2.SetValue(DicAttrForKey[1].ToString());
                        if (DicAttrForKey.ContainsKey(2)) dicPayPosting[strKey].Attribute3.SetValue(DicAttrForKey[2].ToString());
                        if (DicAttrForKey.ContainsKey(3)) dicPayPosting[strKey].Attribute4.SetValue(DicAttrForKey[3].ToString());
                        if (DicAttrForKey.ContainsKey(4)) dicPayPosting[strKey].Attribute5.SetValue(DicAttrForKey[4].ToString());
                        if (DicAttrForKey.ContainsKey(5)) dicPayPosting[strKey].Attribute6.SetValue(DicAttrForKey[5].ToString());
                        if (DicAttrForKey.ContainsKey(6)) dicPayPosting[strKey].Attribute7.SetValue(DicAttrForKey[6].ToString());
                        if (DicAttrForKey.ContainsKey(7)) dicPayPosting[strKey].Attribute8.SetValue(DicAttrForKey[7].ToString());
                        if (DicAttrForKey.ContainsKey(8)) dicPayPosting[strKey].Attribute9.SetValue(DicAttrForKey[8].ToString());
                        if (DicAttrForKey.ContainsKey(9)) dicPayPosting[strKey].Attribute10.SetValue(DicAttrForKey[9].ToString());
                    }

                    // Each source row credits the accumulated ledger and debits the depreciation
                    // ledger by the same DepAmount. Across the dictionary, total debits therefore
                    // equal total credits.
                    if (IsDepreciation == 1)
                        dicPayPosting[strKey].CrAmount += LANRERIAConvert.ToDouble(drdpr["DepAmount"]);
                    else
                        dicPayPosting[strKey].DrAmount += LANRERIAConvert.ToDouble(drdpr["DepAmount"]);
                }
            }
        }

        /// <summary>
        /// Projects taxable income for the financial year from earned salary, future monthly
        /// provisions and the previous employer's income. It then subtracts exemptions and capped
        /// deductions, applies a three-slab tax with rebate, cess and surcharge, and spreads the
        /// net tax still due over the remaining months. Fields on det that this method does not
        /// assign, such as ExempMedical and Surcharge below the limit, keep whatever value det
        /// arrived with.
        /// </summary>
        internal static void CalculateTDSProcess(APIExtendedData apiData, int Month, int Year, LANRERIATDSProcessDetail det, DataRow dr, bool blnProcess, double perquisiteProvision, FCANCompanyPayrollSetup CompanyPayrollSetup)
        {
            DateTime JoiningDate = LANRERIAConvert.ToDateTime(dr["JoiningDate"]);

            double PayFactor = 1;
            LANRERIAPeriod drFinPeriod = GetFinPeriod(apiData, Month, Year);

            if (JoiningDate != LANRERIAConvert.DBMinimumDate && drFinPeriod.FromDate < JoiningDate)
            {
                int DayOfWork = LANRERIAConvert.ToInt32(drFinPeriod.ToDate.Subtract(JoiningDate).TotalDays);
                if (DayOfWork > 0)
                    PayFactor = DayOfWork / 365;
            }

            #region Get Deductions

            double Deduction87ALimit = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Deduction87ALimit"]);
            double Deduction87AAmount = LANRERIAIntUtility.LANRERIAConvert.ToDouble(dr["Deduction87AAmount"]);

            // A Sex value of 0 selects the "_Male" slab columns; any other value selects
            // "_Female". Only the slab thresholds differ by gender, while the three rates are
            // shared.
            string strGender = LANRERIAConvert.ToInt32(dr["Sex"]) == 0 ? "Male" : "Female";
            double Exempted = LANRERIAConvert.ToDouble(dr["Exempted_" + strGender]);
            double Slab1 = LANRERIAConvert.ToDouble(dr["Slab1_" + strGender]);
            // Percentages are turned into fractions here, so a stored 20 becomes 0.2.
            double Slab1TaxRate = LANRERIAConvert.ToDouble(dr["Slab1_TaxRate"]) / 100;
            double Slab2 = LANRERIAConvert.ToDouble(dr["Slab2_" + strGender]);
            double Slab2TaxRate = LANRERIAConvert.ToDouble(dr["Slab2_TaxRate"]) / 100;
            double Slab3TaxRate = LANRERIAConvert.ToDouble(dr["Slab3_TaxRate"]) / 100;

            #endregion

            #region Calculation

            string strError = string.Empty;
            FCANCompanyInfo compInfo = LANRERIAWebServiceStaticData.GetCompanyInfo(apiData, out strError);
            LANRERIAPeriod drCurr = GetPayrollMonthPeriod(apiData, Month, Year, true);
            int ProvisionMonths = 0;
            LANRERIAPeriod finPeriod = new LANRERIAPeriod(compInfo.AccountingPeriod);

            // Counts the months from the payroll month's start to the financial period's end,
            // inclusive. For example, a payroll month starting 1 October and a period ending 31
            // March gives Oct, Nov, Dec, Jan, Feb and Mar, which is 6.
            for (DateTime dtProv = drCurr.FromDate; dtProv <= drFinPeriod.ToDate; dtProv = dtProv.AddMonths(1))
            {
                ProvisionMonths++;
            }

            // A non-zero Basic for the current month removes it from the count, 6 becomes 5 in the
            // example above, so provisions cover only the months after it. In the last month this
            // can reach 0.
            if (LANRERIAConvert.ToDouble(dr["Basic" + LANRERIAConvert.GetMonthName(Month, true)]) != 0)
                ProvisionMonths--;

            double ExempLTAEarned = 0, ExempGratuityEarned = 0;

            // The counter matches the position of each salary structure entry to the Misc{n}Paid
            // and Misc{n}Provision columns. The order of SalaryStructure must therefore follow
            // that column numbering.
            int iComponentCnt = 1;
            double GrossSalaryEarned = 0, GrossSalaryProvision = 0;
            foreach (LANRERIAIntUtility.FCANCompanyPayrollSetup.LANRERIASalarySetupRow dr1 in CompanyPayrollSetup.SalaryStructure)
            {
                double EarnedAmount = LANRERIAConvert.ToDouble(dr["Misc" + iComponentCnt + "Paid"]);
                // The column holds a monthly provision, which is scaled to the remaining months;
                // for example, 2000 × 5 gives 10000.
                double ProvisionAmount = LANRERIAConvert.ToDouble(dr["Misc" + iComponentCnt + "Provision"]) * ProvisionMonths;
                // Only taxable components enter gross salary. Deduct-type components reduce both
                // the earned and the provision totals.
                if (dr1.Taxable == LANRERIAYesNo.Yes)
                {
                    if (dr1.AddDeduct == LANRERIABillSetupAddDeduct.Addition)
                    {
                        GrossSalaryEarned += EarnedAmount;
                        GrossSalaryProvision += ProvisionAmount;
                    }
                    else
                    {
                        GrossSalaryEarned -= EarnedAmount;
                        GrossSalaryProvision -= ProvisionAmount;
                    }
                }

                // LTA and gratuity amounts are collected from paid figures whether or not the
                // component is marked taxable.
                if (dr1.ComoponentType == LANRERIASalaryComoponentType.LTA)
                {
                    ExempLTAEarned += EarnedAmount;
                }
                else if (dr1.ComoponentType == LANRERIASalaryComoponentType.Gratuity)
                {
                    ExempGratuityEarned += EarnedAmount;
                }

                iComponentCnt++;
            }

            det.GrossSalaryEarned = GrossSalaryEarned;
            det.GrossSalaryProvision = GrossSalaryProvision;

            det.GrossSalaryPrevEmployer = LANRERIAConvert.ToDouble(dr["PrevEmplGrossSalary"]);
            // The total is earned salary plus projected salary plus the previous employer's gross
            // for the year.
            det.GrossSalaryTotal = GrossSalaryEarned + GrossSalaryProvision + LANRERIAConvert.ToDouble(dr["PrevEmplGrossSalary"]);
            // This writes back into dr, so Deduction80CCC must be updated before the 80C cap is
            // applied below. Running this method twice on the same row would add the PF amounts
            // twice.
            dr["Deduction80CCC"] = LANRERIAConvert.ToDouble(dr["Deduction80CCC"]) + LANRERIAConvert.ToDouble(dr["PFActual"]) + LANRERIAConvert.ToDouble(dr["PFProvision"]) * ProvisionMonths;

            det.ExempPT = LANRERIAConvert.ToDouble(dr["PTActual"]) + LANRERIAConvert.ToDouble(dr["PTProvision"]) * ProvisionMonths;

            det.ExempLTA = ExempLTAEarned;
            det.ExempGraduity = ExempGratuityEarned;

            // Conveyance uses the company's accounting period, not the drFinPeriod that sets the
            // month count.
            det.ExempConveyance = GetConveyance(dr, finPeriod.FromDate, finPeriod.ToDate);

            det.ExempHRA = GetHRA(dr);

            // Each deduction is the claimed amount capped at its allowed amount; for example, a
            // 180000 claim against a 150000 allowance gives 150000.
            det.DedChapter24 = GetDeduction(LANRERIAConvert.ToDouble(dr["Section24Deduction"]), LANRERIAConvert.ToDouble(dr["DeductionChapter24"]));
            det.Ded80C = GetDeduction(LANRERIAConvert.ToDouble(dr["Deduction80CAllowed"]), LANRERIAConvert.ToDouble(dr["Deduction80CCC"]));
            det.Ded80CCD = GetDeduction(LANRERIAConvert.ToDouble(dr["Deduction80CCDAllowed"]), LANRERIAConvert.ToDouble(dr["Deduction80CCD"]));
            det.Ded80TTA = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80TTA"]), LANRERIAConvert.ToDouble(dr["Deduction80TTA"]));
            det.Ded80CCG = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80CCG"]), LANRERIAConvert.ToDouble(dr["Deduction80CCG"]));
            det.Ded80E = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80E"]), LANRERIAConvert.ToDouble(dr["Deduction80E"]));
            // A non-zero claim for severe disability takes precedence, and its own limit column
            // applies. Otherwise the ordinary disability claim and limit are used.
            if (LANRERIAConvert.ToDouble(dr["Deduction80USelfSeverelyDisabled"]) != 0)
                det.Ded80U = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80U_SeverelyDisabled"]), LANRERIAConvert.ToDouble(dr["Deduction80USelfSeverelyDisabled"]));
            else
                det.Ded80U = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80U_Disabled"]), LANRERIAConvert.ToDouble(dr["Deduction80USelfDisabled"]));

            // Claims are checked in a fixed order: very senior first, then senior, then below 60.
            // The first non-zero claim chooses the limit column.
            if (LANRERIAConvert.ToDouble(dr["Deduction80DDB_SpeDiseaseVerySenior"]) != 0)
                det.Ded80DDB = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80DDB_SpDisVerySenior"]), LANRERIAConvert.ToDouble(dr["Deduction80DDB_SpeDiseaseVerySenior"]));
            else if (LANRERIAConvert.ToDouble(dr["Deduction80DDB_SpeDiseaseSenior"]) != 0)
                det.Ded80DDB = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80DDB_SpDisSenior"]), LANRERIAConvert.ToDouble(dr["Deduction80DDB_SpeDiseaseSenior"]));
            else
                det.Ded80DDB = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80DDB_SpDisBelow60"]), LANRERIAConvert.ToDouble(dr["Deduction80DDB_SpeDiseaseBelow60"]));

            // The senior column set is used whenever its premium and check-up together are
            // non-zero; otherwise the non-senior set is used. The same rule applies to parents
            // below.
            if (LANRERIAConvert.ToDouble(dr["Ded80D_SelfSenior_Premium"]) + LANRERIAConvert.ToDouble(dr["Ded80D_SelfSenior_Checkup"]) != 0)
                det.Ded80D = GetDeduction(dr, "Ded80D_SelfSenior");
            else
                det.Ded80D = GetDeduction(dr, "Ded80D_Self");

            if (LANRERIAConvert.ToDouble(dr["Ded80D_ParentSenior_Premium"]) + LANRERIAConvert.ToDouble(dr["Ded80D_ParentSenior_Checkup"]) != 0)
                det.Ded80D_Parent = GetDeduction(dr, "Ded80D_ParentSenior");
            else
                det.Ded80D_Parent = GetDeduction(dr, "Ded80D_Parent");

            det.Ded80GWithoutCap = LANRERIAConvert.ToDouble(dr["Deduction80G_WithoutCaping"]);

            // The cap is 10% of earned gross only, without provisions; for example, earned 400000
            // caps this claim at 40000.
            det.Ded80G10PerGross = GetDeduction(GrossSalaryEarned * 0.1, LANRERIAConvert.ToDouble(dr["Deduction80G_10PerOfGrossIncome"]));

            if (LANRERIAConvert.ToDouble(dr["Deduction80DD_DependentSeverelyDisabled"]) != 0)
                det.Ded80DD = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80DD_DepSeverelyDisabled"]), LANRERIAConvert.ToDouble(dr["Deduction80DD_DependentSeverelyDisabled"]));
            else
                det.Ded80DD = GetDeduction(LANRERIAConvert.ToDouble(dr["Ded80DD_DepDisabled"]), LANRERIAConvert.ToDouble(dr["Deduction80DD_DependentDisabled"]));

            det.OtherIncome = LANRERIAConvert.ToDouble(dr["OtherIncome"]);

            // Perquisites count only when the flag is exactly 1, and the caller's
            // perquisiteProvision is then added on top.
            if (LANRERIAConvert.ToInt32(dr["PerquisiteApplicable"]) == 1)
                det.PerquisiteTaxable = LANRERIAConvert.ToDouble(dr["PerquisiteTaxable"]) + perquisiteProvision;
            else
                det.PerquisiteTaxable = 0;

            det.NetSalary = det.GrossSalaryTotal
                    - det.ExempPT
                    - det.ExempGraduity
                    - det.ExempMedical
                    - det.ExempConveyance
                    - det.ExempHRA;

            // Standard deduction comes straight from the row, while other income and taxable
            // perquisites are added back. The result may be negative.
            double Taxable = det.NetSalary - det.DedChapter24 - det.Ded80C - det.Ded80D - det.Ded80E
                - det.Ded80GWithoutCap - det.Ded80DD - det.Ded80CCD - det.Ded80DDB - det.Ded80D_Parent - det.Ded80U
                - LANRERIAConvert.ToDouble(dr["StandardDeduction"]) + det.OtherIncome + det.PerquisiteTaxable;

            det.Taxable = Taxable;

            double Tax = 0;

            // Each slab taxes only the part of income inside it. For example, with Exempted
            // 200000, Slab1 400000, Slab2 800000, rates of 10%, 20% and 30%, and Taxable 900000,
            // tax is 100000×0.3 + 400000×0.2 + 200000×0.1 = 130000. Income at or below Exempted
            // pays 0.
            if (Taxable > Slab2)
            {
                Tax = (Taxable - Slab2) * Slab3TaxRate + (Slab2 - Slab1) * Slab2TaxRate + (Slab1 - Exempted) * Slab1TaxRate;
            }
            else if (Taxable > Slab1)
            {
                Tax = (Taxable - Slab1) * Slab2TaxRate + (Slab1 - Exempted) * Slab1TaxRate;
            }
            else if (Taxable > Exempted)
            {
                Tax = (Taxable - Exempted) * Slab1TaxRate;
            }
            else
            {
            }

            // Below the limit, the rebate is capped at the tax itself; for example, tax 8000 with
            // a rebate of 12500 gives a rebate of 8000. At or above the limit, the rebate is 0.
            if (Taxable < Deduction87ALimit)
            {
                if (Deduction87AAmount > Tax)
                    Deduction87AAmount = Tax;

                det.Ded87A = Deduction87AAmount;
            }
            else
            {
                det.Ded87A = 0;
            }


            det.Tax = Tax;
            // Cess is charged on tax after the rebate; for example, (8000 − 8000) × 4% = 0.
            det.EduCess = (Tax - det.Ded87A) * LANRERIAConvert.ToDouble(dr["EduCess"]) / 100;

            // Surcharge is worked out on tax before the rebate, and only when Taxable exceeds the
            // row's surcharge limit.
            if (Taxable > LANRERIAConvert.ToDouble(dr["SurchargeLimit"]))
                det.Surcharge = Tax * LANRERIAConvert.ToDouble(dr["SurchargePer"]) / 100;

            det.TotalTax = Tax - det.Ded87A + det.EduCess + det.Surcharge;

            det.TDSByPrevEmp = LANRERIAConvert.ToDouble(dr["TDSByPrevEmployer"]);
            det.TDSAlreadyDeducted = LANRERIAConvert.ToDouble(dr["TDSDeduction"]);

            // Tax deducted by the previous employer and tax already deducted this year are
            // subtracted, and any negative result is floored to 0.
            det.NetTax = det.TotalTax - det.TDSByPrevEmp - det.TDSAlreadyDeducted;


            if (det.NetTax < 0)
                det.NetTax = 0;

            double MonthlyTax = 0;
            // The remaining tax is spread evenly; for example, 60000 over 5 months gives 12000.
            // With 0 months left, the whole remainder falls in this month.
            if (ProvisionMonths != 0)
            {
                MonthlyTax = det.NetTax / ProvisionMonths;
            }
            else
            {
                MonthlyTax = det.NetTax;
            }

            if (MonthlyTax < 0) MonthlyTax = 0;

            // When blnProcess is false, the computed figures are still stored on det, but the
            // deduction comes from the row's existing TDSAmount. In both cases the company's TDS
            // rounding rule is applied.
            if (blnProcess)
            {
                det.Deduct = LANRERIAConvert.ToRoundOff(MonthlyTax, CompanyPayrollSetup.Statutory.TDSRoundOff);
            }
            else
            {
                det.Deduct = LANRERIAConvert.ToRoundOff(LANRERIAConvert.ToDouble(dr["TDSAmount"]), CompanyPayrollSetup.Statutory.TDSRoundOff);
            }

            det.ProvisionMonths = ProvisionMonths;

            #endregion

        }

        /// <summary>
        /// Caps the premium and the check-up at their own limits, then caps their sum at the
        /// combined limit. For example, premium 30000 against 25000 gives 25000, check-up 6000
        /// against 5000 gives 5000, and the sum 30000 against a combined 25000 gives 25000.
        /// </summary>
        private static double GetDeduction(DataRow dr, string ColumnPrefix)
        {
            double Deduction = GetDeduction(LANRERIAConvert.ToDouble(dr[ColumnPrefix + "_Premium_Limit"]), LANRERIAConvert.ToDouble(dr[ColumnPrefix + "_Premium"]));
            Deduction += GetDeduction(LANRERIAConvert.ToDouble(dr[ColumnPrefix + "_Checkup_Limit"]), LANRERIAConvert.ToDouble(dr[ColumnPrefix + "_Checkup"]));

            return GetDeduction(LANRERIAConvert.ToDouble(dr[ColumnPrefix + "_Combined_Limit"]), Deduction);
        }

        /// <summary>
        /// Returns the smaller of the two values, so a used amount above the allowance is cut down
        /// to the allowance; equal values return either one.
        /// </summary>
        private static double GetDeduction(double Allowed, double Used)
        {
            return Used > Allowed ? Allowed : Used;
        }

    }
}
