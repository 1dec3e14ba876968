/*
 * Works out payroll figures, posts them to ledgers, processes monthly attendance and leave, and
 * saves or reads the HR documents. Reads go through LANRERIAWebDataUtility.GetData with a query
 * subtype and an argument array. Writes are queued as SetDataInfo rows and sent in a single
 * SetData or SaveVoucher call. The posting helpers add every debit and credit of a run into one
 * PayPosting dictionary keyed by division, branch, ledger, sub-ledger, employee and timesheet
 * attributes. Each HR document is validated, numbered, given its authorisation and saved as JSON,
 * then written with its lines.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Data;
using static SyreZa.FCADBQueries;

namespace SyreZa
{
    internal static partial class FWPayrollFunction
    {
        #region Payroll calculation helpers

        /// <summary>
        /// The values a formula may name after the payroll is worked out: each salary-structure
        /// row's alias with its slot's value (row N is AdditionMiscN or DeductionMiscN), and the
        /// fixed keys GR, OT, EL, CL, SL, IN, ES, PF, NPS, PT, LW and LWE. A repeated alias keeps
        /// its first value.
        /// </summary>
        private static Dictionary<string, double> GetAliasListFromPayrollComponent(FCANCompanyPayrollSetup CompanyPayrollSetup, PayRollComponents Component)
        {
            // The dictionary uses the default comparer, so alias lookup is case-sensitive: "gr"
            // and "GR" are different keys. Salary-structure aliases go in before the fixed keys. A
            // row aliased "GR" therefore shadows the gross salary, and the later fixed "GR" entry
            // is skipped.
            Dictionary<string, double> dicAlias = new Dictionary<string, double>();

            // serialNo counts every row, with or without an alias, so the slot name follows the
            // row's position in SalaryStructure. Example: rows addition, deduction, deduction give
            // AdditionMisc1, DeductionMisc2 and DeductionMisc3. An increment that skipped rows
            // without an alias would make later aliases read the wrong slot.
            int serialNo = 1;
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow row in CompanyPayrollSetup.SalaryStructure)
            {
                // The prefix depends only on AddDeduct. A Deduction row reads a DeductionMisc slot
                // and every other value reads an AdditionMisc slot, with the same running number
                // in both cases.
                string slot = (row.AddDeduct == LANRERIABillSetupAddDeduct.Deduction ? "DeductionMisc" : "AdditionMisc") + serialNo;
                // Blank or whitespace aliases are left out. A later row whose alias is already
                // present is passed over without error, so the earlier row's value stands.
                if (!string.IsNullOrWhiteSpace(row.Alias) && !dicAlias.ContainsKey(row.Alias))
                {
                    // The slot is looked up by name and its double value is copied into the
                    // dictionary. Later changes to the component are therefore not seen, and the
                    // dictionary has to be built once the payroll figures are final.
                    dicAlias.Add(row.Alias, Component.GetComponent(slot).Value);
                }
                serialNo++;
            }

            // Each fixed short name maps to one of the component's own properties. Only the Value
            // of each PayRollComponent is copied below.
            Dictionary<string, PayRollComponent> fixedKeys = new Dictionary<string, PayRollComponent>
            {
                { "GR", Component.GrossSalary }, { "OT", Component.OverTime }, { "EL", Component.LeaveEL }, { "CL", Component.LeaveCL },
                { "SL", Component.LeaveSL }, { "IN", Component.Incentive }, { "ES", Component.ESI }, { "PF", Component.PF },
                { "NPS", Component.NPS }, { "PT", Component.ProfessionalTax }, { "LW", Component.LWF }, { "LWE", Component.LWFEmployer }
            };

            foreach (KeyValuePair<string, PayRollComponent> item in fixedKeys)
            {
                // A fixed key is added only when no salary-structure alias has already taken that
                // name.
                if (!dicAlias.ContainsKey(item.Key))
                {
                    dicAlias.Add(item.Key, item.Value.Value);
                }
            }

            return dicAlias;
        }

        /// <summary>
        /// Kuwaiti dinar amounts are paid to the fils, in steps of five: 12.347 becomes 12.345 and
        /// 12.348 becomes 12.350. The amount is first taken to three places.
        /// </summary>
        private static double CalculateAmountAsPerKD(double Amount)
        {
            // Step one takes the amount to whole fils (thousandths), rounding halves away from
            // zero. Example: 4.0004 gives 4000 and 4.0006 gives 4001.
            double fils = Math.Round(Amount * 1000, MidpointRounding.AwayFromZero);
            // Step two divides the whole fils by five, rounds, multiplies by five and returns to
            // dinars. Whole fils divided by five leave only .0, .2, .4, .6 or .8, so this rounding
            // never meets a midpoint. Example: 4001 / 5 = 800.2 gives 800, so 4.001 becomes 4.000;
            // 4003 / 5 = 800.6 gives 801, so 4.003 becomes 4.005. Negative amounts round the same
            // way with the sign kept.
            return Math.Round(fils / 5, MidpointRounding.AwayFromZero) * 5 / 1000;
        }

        /// <summary>
        /// The tax already fixed for the employee's month by the TDS process (PayEtEmpTDS), 0 when
        /// the process has not run for that month.
        /// </summary>
        private static double GetTDSAmount(APIExtendedData apiData, Guid EmployeeID, int Month, int Year)
        {
            string strError = string.Empty;
            // The employee ID goes in as a string together with the month and year. A query error
            // and an empty result both give 0 rather than an error.
            DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectTDSDeduction, apiData.db_name, new object[] { EmployeeID.ToString(), Month, Year }, false, out strError, true);
            if (!string.IsNullOrWhiteSpace(strError) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return 0;
            }

            // Only the first row's Amount is read; any further rows are ignored.
            return LANRERIAConvert.ToDouble(ds.Tables[0].Rows[0]["Amount"]);
        }

        /// <summary>
        /// The pay for a leave taken in the period: the leave days (GetLeaveInPeriod) times the
        /// employee's daily rate for that leave (GetLeavePaymentRateFactor). An empty leave ID pays
        /// nothing. OnlyApproved leaves out leave applications still pending approval.
        /// </summary>
        private static double GetLeaveAmountInPeriod(APIExtendedData apiData, Guid EmployeeID, Guid LeaveID, LANRERIAPeriod Period, bool OnlyApproved, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // An empty leave or employee ID runs no query and pays nothing, and strErrorInfo stays
            // empty.
            if (LeaveID == Guid.Empty || EmployeeID == Guid.Empty)
            {
                return 0;
            }

            // The filter is raw SQL text, passed as the leave query's single argument. It limits
            // the rows to this leave and this employee.
            string strFilter = " And PayEtLeaveDetail.LeaveID = LANRERIA_QUERY_FORMATUNIQUEID(" + LeaveID + ") And PayEtLeave.EmpID = LANRERIA_QUERY_FORMATUNIQUEID(" + EmployeeID + ") ";
            if (OnlyApproved)
            {
                // ISNULL turns a missing approval status into 0 before it is compared with the
                // pending status's integer value.
                strFilter += " And ISNULL(PayEtLeave.ApprovalStatus, 0) <> " + LANRERIAApprovalStatus.Pending.GetHashCode() + " ";
            }

            DataSet dsLeave = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectLeaveForEmployee, apiData.db_name, new object[] { strFilter }, false, out strErrorInfo);
            // With no leave rows for this employee and leave, nothing is paid. GetData's error
            // text stays in strErrorInfo but does not change the result.
            if (LANRERIAValidateData.IsNotValidDataSet(dsLeave))
            {
                return 0;
            }

            // The leave rows just read are passed to GetLeaveInPeriod, which counts the days that
            // fall in Period. This call overwrites strErrorInfo, so only its message remains
            // afterwards.
            double days = GetLeaveInPeriod(apiData, EmployeeID.ToString(), LeaveID.ToString(), Guid.Empty.ToString(), Period, dsLeave, out strErrorInfo);
            // Zero days returns before the employee master and the rate are looked up, which saves
            // two more reads.
            if (days == 0)
            {
                return 0;
            }

            // The rate lookup takes the employee's StateID from the employee master, together with
            // the leave and the period, so the rate depends on the state. Example: 2.5 leave days
            // at a rate factor of 400 pay 1000.
            Guid stateID = LANRERIAConvert.ToGuid(FWDataFunctions.GetMasterName(apiData, LANRERIAMenuMaster.mnuHRMEmployee, EmployeeID.ToString(), "StateID", out strErrorInfo));
            return days * GetLeavePaymentRateFactor(apiData, EmployeeID, stateID, LeaveID, Period, out strErrorInfo);
        }

        #endregion

        #region Payroll posting helpers

        /// <summary>
        /// Side of earned allowance N in the posting: its salary-structure row N decides, a
        /// deduction is credited (1) and an addition debited (0).
        /// </summary>
        private static int GetDrCrPayrollPosting(FCANCompanyPayrollSetup CompanyPayrollSetup, int Index)
        {
            // Index is 1-based and counts rows in SalaryStructure order. This is the same
            // numbering GetAliasListFromPayrollComponent uses for the AdditionMiscN and
            // DeductionMiscN slots. Example: with rows addition, deduction, Index 2 returns 1, the
            // credit side.
            int serialNo = 1;
            foreach (FCANCompanyPayrollSetup.LANRERIASalarySetupRow row in CompanyPayrollSetup.SalaryStructure)
            {
                if (serialNo == Index)
                {
                    return row.AddDeduct == LANRERIABillSetupAddDeduct.Deduction ? 1 : 0;
                }
                serialNo++;
            }

            // An Index of zero, a negative one or one past the last row matches nothing and falls
            // back to 0, the debit side.
            return 0;
        }

        /// <summary>
        /// Adds one amount of an employee to the posting lines. The key gets the ledger, the
        /// sub-ledger and, with WithEmpDetail, the employee. When the employee's timesheet
        /// distribution has rows, the amount is split by their Percentage over the attribute
        /// combinations they name; otherwise it goes in whole. DrCr 0 adds to the debit side,
        /// 1 to the credit side.
        /// </summary>
        private static void AllocateAmountAsPerTimeSheet(APIExtendedData apiData, bool WithEmpDetail, Guid EmpID, LANRERIALedger ledger, DataTable dtDistribution, DataRow dr,
                                                         string key, double amount, Dictionary<string, PayPosting> dicPayPosting, int DrCr, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // A zero amount adds no posting line, so a zero component never leaves an empty entry
            // in dicPayPosting.
            if (amount == 0)
            {
                return;
            }

            // The caller has already filled in division and branch; here the remaining
            // placeholders are replaced. Without WithEmpDetail the employee part becomes empty.
            // The amounts of all employees with the same division, branch, ledger and sub-ledger
            // then share one key and are summed into one line.
            key = key.Replace("{LedgerID}", LANRERIAConvert.ToString(ledger.Ledger.id));
            key = key.Replace("{SubLedgerID}", LANRERIAConvert.ToString(ledger.Party_SubLedger.id));
            key = key.Replace("{EmpID}", WithEmpDetail ? EmpID.ToString() : string.Empty);

            // Each entry pairs a timesheet row with its share of the amount. A null row stands for
            // the whole, undivided amount.
            List<KeyValuePair<DataRow, double>> parts = new List<KeyValuePair<DataRow, double>>();
            // The amount is split only when the table has rows and a Percentage column. A null
            // table, an empty one or one without Percentage posts the whole amount under the plain
            // key.
            if (dtDistribution != null && dtDistribution.Rows.Count > 0 && dtDistribution.Columns.Contains("Percentage"))
            {
                // The percentages are totalled first so that the shares are normalised and need
                // not add up to 100. Example: amount 1000 over rows of 60 and 40 gives 600 and
                // 400; over rows of 30 and 30 it gives 500 and 500.
                double totalPercent = 0;
                foreach (DataRow row in dtDistribution.Rows)
                {
                    totalPercent += LANRERIAConvert.ToDouble(row["Percentage"]);
                }

                foreach (DataRow row in dtDistribution.Rows)
                {
                    // When the percentages total zero every share is 0, which avoids dividing by
                    // zero. The rows still get posting entries, with zero amounts. The shares are
                    // not rounded here.
                    double share = totalPercent == 0 ? 0 : LANRERIAConvert.ToDouble(row["Percentage"]) / totalPercent;
                    parts.Add(new KeyValuePair<DataRow, double>(row, amount * share));
                }
            }
            else
            {
                parts.Add(new KeyValuePair<DataRow, double>(null, amount));
            }

            foreach (KeyValuePair<DataRow, double> part in parts)
            {
                string partKey = key;
                // A split part always gets ten "|"-separated attribute fields appended, left empty
                // where a GLAttribIDn column is absent. A split part's key therefore never equals
                // the plain key of an undivided amount, even when every attribute is empty, and
                // the two stay separate lines.
                if (part.Key != null)
                {
                    for (int i = 1; i <= 10; i++)
                    {
                        partKey += "|" + (dtDistribution.Columns.Contains("GLAttribID" + i) ? LANRERIAConvert.ToString(part.Key["GLAttribID" + i]) : string.Empty);
                    }
                }

                // The first amount for a key creates the posting. It fixes the division, branch,
                // employee, ledger, sub-ledger, attributes and Percent from the current dr and
                // timesheet row. Later amounts under the same key only add to the totals and
                // change none of these fields.
                if (!dicPayPosting.ContainsKey(partKey))
                {
                    PayPosting posting = new PayPosting();
                    posting.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]), LANRERIAConvert.ToString(dr["DivisionName"]));
                    posting.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]), LANRERIAConvert.ToString(dr["BranchName"]));
                    if (WithEmpDetail)
                    {
                        posting.Employee.SetValue(EmpID.ToString(), LANRERIAConvert.ToString(dr["EmpName"]));
                    }
                    posting.Ledger.SetValue(ledger.Ledger);
                    posting.SubLedger.SetValue(ledger.Party_SubLedger);
                    // Attributes and Percent are set only for timesheet parts. Percent keeps the
                    // row's raw percentage, not the normalised share used for the amount.
                    if (part.Key != null)
                    {
                        for (int i = 1; i <= 10; i++)
                        {
                            // Only attribute columns that exist in the table are set, each as an
                            // ID with an empty name.
                            if (dtDistribution.Columns.Contains("GLAttribID" + i))
                            {
                                posting.SetAttribute(i, new IDName(LANRERIAConvert.ToString(part.Key["GLAttribID" + i]), string.Empty));
                            }
                        }
                        posting.Percent = LANRERIAConvert.ToDouble(part.Key["Percentage"]);
                    }
                    dicPayPosting.Add(partKey, posting);
                }

                // Any DrCr other than 0 goes to the credit side, so 1 and every other value behave
                // alike.
                if (DrCr == 0)
                {
                    dicPayPosting[partKey].DrAmount += part.Value;
                }
                else
                {
                    dicPayPosting[partKey].CrAmount += part.Value;
                }
            }
        }

        /// <summary>
        /// Leave provision of one leave for one employee: the month's accrued leave amount is
        /// debited to the component's payroll ledger (split as the timesheet says) and credited to
        /// the ledger of the leave master. Nothing is posted without both ledgers.
        /// </summary>
        private static void AddInDictionaryPayrollPosting_LeaveProvision(APIExtendedData apiData, int Month, int Year, bool WithEmpDetail, LANRERIAPayExtraComponent CompIndex, Guid LeaveID,
                                                                         DataRow dr, DataTable dtLeave, Dictionary<string, PayPosting> dicPayPosting, DataTable dtPosting, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // Without a leave ID or a leave table nothing is posted, and strErrorInfo stays empty.
            if (LeaveID == Guid.Empty || dtLeave == null)
            {
                return;
            }

            double amount = 0;
            LANRERIALedger provisionLedger = new LANRERIALedger();
            // dtLeave may hold several leaves, and only rows for LeaveID count. Their AdjustAmount
            // values are summed, while each match overwrites the ledger and sub-ledger, so the
            // last matching row sets them. Example: rows of 120 and 80 for this leave give an
            // amount of 200.
            foreach (DataRow row in dtLeave.Rows)
            {
                if (LANRERIAConvert.ToGuid(row["LeaveID"]) != LeaveID)
                {
                    continue;
                }
                amount += LANRERIAConvert.ToDouble(row["AdjustAmount"]);
                provisionLedger.Ledger.SetValue(LANRERIAConvert.ToString(row["GLID"]), string.Empty);
                provisionLedger.Party_SubLedger.SetValue(LANRERIAConvert.ToString(row["SLID"]), string.Empty);
            }

            // A zero total stops before the payroll ledger lookup, so no ledger is read for a
            // leave with nothing accrued.
            if (amount == 0)
            {
                return;
            }

            // The debit ledger comes from the payroll posting setup for CompIndex. It is chosen by
            // the employee's branch, division, department and SalaryWages value.
            LANRERIALedger expenseLedger = GetPayrollPostingGL(apiData, CompIndex, LANRERIAConvert.ToGuid(dr["BranchID"]), LANRERIAConvert.ToGuid(dr["DivisionID"]),
                                                               LANRERIAConvert.ToGuid(dr["DeptID"]), LANRERIAConvert.ToInt32(dr["SalaryWages"]), out strErrorInfo);
            // Both ledgers must be valid GUIDs. If either is missing, neither side is posted, so
            // no one-sided entry is left in the dictionary.
            if (!LANRERIAValidateData.IsValidGUID(expenseLedger.Ledger.id) || !LANRERIAValidateData.IsValidGUID(provisionLedger.Ledger.id))
            {
                return;
            }

            // An empty-GUID division or branch becomes an empty key part, so it groups with rows
            // that have no division or branch value at all.
            string key = "{DivisionID}|{BranchID}|{LedgerID}|{SubLedgerID}|{EmpID}";
            key = key.Replace("{DivisionID}", LANRERIAConvert.ToGuid(dr["DivisionID"]) == Guid.Empty ? "" : LANRERIAConvert.ToString(dr["DivisionID"]));
            key = key.Replace("{BranchID}", LANRERIAConvert.ToGuid(dr["BranchID"]) == Guid.Empty ? "" : LANRERIAConvert.ToString(dr["BranchID"]));
            Guid empID = LANRERIAConvert.ToGuid(dr["EmpID"]);

            // One amount, two calls. The debit is split over the timesheet table dtPosting. The
            // credit gets a null table, so it goes whole to the provision ledger under the plain
            // key.
            AllocateAmountAsPerTimeSheet(apiData, WithEmpDetail, empID, expenseLedger, dtPosting, dr, key, amount, dicPayPosting, 0, out strErrorInfo);
            AllocateAmountAsPerTimeSheet(apiData, WithEmpDetail, empID, provisionLedger, null, dr, key, amount, dicPayPosting, 1, out strErrorInfo);
        }

        /// <summary>
        /// Perquisites of the month for one employee: each perquisite row with a ledger is
        /// debited there (split as the timesheet says) and the total is credited to the
        /// employee's net-salary ledger, where the payment process pays it.
        /// </summary>
        private static void AddInDictionaryPayrollPosting_Perquisite(APIExtendedData apiData, bool WithEmpDetail, DataRow dr, DataTable dtPerquisite, Dictionary<string, PayPosting> dicPayPosting,
                                                                     DataTable dtPosting, LANRERIAPayrollPostingType PostingType, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // With no perquisite rows there is nothing to post, and no ledger is read.
            if (dtPerquisite == null || dtPerquisite.Rows.Count == 0)
            {
                return;
            }

            // The key is built once per employee and shared by every perquisite debit and by the
            // net-salary credit. Each AllocateAmountAsPerTimeSheet call fills in its own ledger
            // parts.
            string key = "{DivisionID}|{BranchID}|{LedgerID}|{SubLedgerID}|{EmpID}";
            key = key.Replace("{DivisionID}", LANRERIAConvert.ToGuid(dr["DivisionID"]) == Guid.Empty ? "" : LANRERIAConvert.ToString(dr["DivisionID"]));
            key = key.Replace("{BranchID}", LANRERIAConvert.ToGuid(dr["BranchID"]) == Guid.Empty ? "" : LANRERIAConvert.ToString(dr["BranchID"]));
            Guid empID = LANRERIAConvert.ToGuid(dr["EmpID"]);

            double total = 0;
            foreach (DataRow row in dtPerquisite.Rows)
            {
                double amount = LANRERIAConvert.ToDouble(row["AdjustAmount"]);
                // Rows with no amount or without a valid ledger GUID are skipped and left out of
                // the total, so the credit equals the debits actually posted.
                if (amount == 0 || !LANRERIAValidateData.IsValidGUID(row["GLID"]))
                {
                    continue;
                }

                LANRERIALedger ledger = new LANRERIALedger();
                ledger.Ledger.SetValue(LANRERIAConvert.ToString(row["GLID"]), string.Empty);
                ledger.Party_SubLedger.SetValue(LANRERIAConvert.ToString(row["SLID"]), string.Empty);
                // Each perquisite is debited to its own GL and SL, split over the timesheet rows
                // when dtPosting has them.
                AllocateAmountAsPerTimeSheet(apiData, WithEmpDetail, empID, ledger, dtPosting, dr, key, amount, dicPayPosting, 0, out strErrorInfo);
                // Example: perquisites of 500 and 300 with ledgers and one of 200 without a ledger
                // give a total of 800.
                total += amount;
            }

            if (total == 0)
            {
                return;
            }

            // The credit ledger is the NetSalary posting ledger for the employee's branch,
            // division, department and SalaryWages.
            LANRERIALedger payable = GetPayrollPostingGL(apiData, LANRERIAPayExtraComponent.NetSalary, LANRERIAConvert.ToGuid(dr["BranchID"]), LANRERIAConvert.ToGuid(dr["DivisionID"]),
                                                         LANRERIAConvert.ToGuid(dr["DeptID"]), LANRERIAConvert.ToInt32(dr["SalaryWages"]), out strErrorInfo);
            if (LANRERIAValidateData.IsValidGUID(payable.Ledger.id))
            {
                // The total is credited whole, with a null distribution table, as one line per
                // key.
                AllocateAmountAsPerTimeSheet(apiData, WithEmpDetail, empID, payable, null, dr, key, total, dicPayPosting, 1, out strErrorInfo);
            }
        }

        #endregion

        #region Leave events

        /// <summary>
        /// Records unpaid leave for an event outside a leave application (a resignation's notice
        /// short-fall and the like) at once, not in the caller's batch: a leave header for the
        /// employee, its one unpaid detail line from FromDate to ToDate and the leave
        /// transaction. IsTemporary marks the line as one a later event may replace.
        /// </summary>
        private static void SaveUnpaidLeaveOnExtraEvent(APIExtendedData apiData, LANRERIAMenuMaster VType, Guid EmpID, LANRERIALeavePeriodType PeriodType,
                                                        DateTime FromDate, DateTime ToDate, bool IsTemporary)
        {
            // An empty employee or a range that ends before it starts writes nothing. FromDate
            // equal to ToDate is one day.
            if (EmpID == Guid.Empty || ToDate < FromDate)
            {
                return;
            }

            // One new ID links the leave header, its detail line and the leave transaction written
            // below.
            Guid leaveApplicationID = Guid.NewGuid();
            // Days are counted inclusively. Example: FromDate on the 10th and ToDate on the 12th
            // give 2 + 1 = 3 days.
            int noofdays = ToDate.Subtract(FromDate).Days + 1;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            // The header is written already approved. It carries the employee, the division from
            // apiData, FromDate and the day after ToDate, with the period type stored both as its
            // name and as its integer value.
            lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtLeave,
                new QueryParamML(ParamTypeML.Guid, leaveApplicationID),
                new QueryParamML(ParamTypeML.Guid, null),
                new QueryParamML(ParamTypeML.Guid, apiData.division_id),
                new QueryParamML(ParamTypeML.String, string.Empty),
                new QueryParamML(ParamTypeML.Int, 0),
                new QueryParamML(ParamTypeML.String, string.Empty),
                new QueryParamML(ParamTypeML.Date, FromDate),
                new QueryParamML(ParamTypeML.Int, VType.GetHashCode()),
                new QueryParamML(ParamTypeML.Int, 0),
                new QueryParamML(ParamTypeML.Int, LANRERIAApprovalStatus.Approved.GetHashCode()),
                new QueryParamML(ParamTypeML.String, string.Empty),
                new QueryParamML(ParamTypeML.Guid, EmpID),
                new QueryParamML(ParamTypeML.Date, ToDate.AddDays(1)),
                new QueryParamML(ParamTypeML.String, PeriodType.ToString()),
                new QueryParamML(ParamTypeML.Int, 0),
                new QueryParamML(ParamTypeML.Int, PeriodType.GetHashCode()),
                new QueryParamML(ParamTypeML.String, string.Empty)));

            // The detail line uses the default unpaid leave over the whole FromDate–ToDate range
            // with noofdays, marked as whole days, and stores IsTemporary as 1 or 0.
            lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayETLeaveDetail,
                new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                new QueryParamML(ParamTypeML.Guid, leaveApplicationID),
                new QueryParamML(ParamTypeML.Guid, LANRERIAGuidConstants.DefUnpaidLeaveID),
                new QueryParamML(ParamTypeML.Date, FromDate),
                new QueryParamML(ParamTypeML.Date, ToDate),
                new QueryParamML(ParamTypeML.Int, noofdays),
                new QueryParamML(ParamTypeML.String, PeriodType.ToString()),
                new QueryParamML(ParamTypeML.Int, (int)LANRERIAWhole_Half.Whole),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Guid, EmpID),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Int, PeriodType.GetHashCode()),
                new QueryParamML(ParamTypeML.Int, IsTemporary ? 1 : 0)));

            // The leave transaction debits noofdays of the default unpaid leave against the new
            // header, records VType and is dated FromDate.
            lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtLeaveTransaction,
                new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                new QueryParamML(ParamTypeML.Guid, EmpID),
                new QueryParamML(ParamTypeML.Guid, LANRERIAGuidConstants.DefUnpaidLeaveID),
                new QueryParamML(ParamTypeML.Guid, leaveApplicationID),
                new QueryParamML(ParamTypeML.String, string.Empty),
                new QueryParamML(ParamTypeML.Int, LANRERIADebitCreditMode.Debit.GetHashCode()),
                new QueryParamML(ParamTypeML.Double, noofdays),
                new QueryParamML(ParamTypeML.Double, 1),
                new QueryParamML(ParamTypeML.Double, 0),
                new QueryParamML(ParamTypeML.Int, VType.GetHashCode()),
                new QueryParamML(ParamTypeML.Date, FromDate),
                new QueryParamML(ParamTypeML.Int, 0)));

            // All three rows go to the database in one SetData call made here, not left in a
            // caller's batch.
            LANRERIAWebDataUtility.SetData(apiData, lstSetData);
        }

        #endregion

        #region Leave master

        /// <summary>
        /// Reads one leave master with its division mapping. The provision text written by
        /// SaveUpdate_LeaveMaster ("Numbers|SOPYears,BeforeSOP,AfterSOP|From,Upto,Percent;...")
        /// and the indemnity and resignation slabs ("[Upto][Percent]|...") are read back into
        /// their lists. Null when the ID names no leave.
        /// </summary>
        internal static LANRERIAWebLeaveMasterInfo Display_LeaveMaster(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            // The ID goes to the query as given. A read error or no row gives null, with any error
            // in strErrorInfo.
            DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPayMstLeave, apiData.db_name, new object[] { ID }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return null;
            }

            // Only the first row is read.
            DataRow dr = ds.Tables[0].Rows[0];
            LANRERIAWebLeaveMasterInfo info = new LANRERIAWebLeaveMasterInfo();
            info.CommonInfo.ID = LANRERIAConvert.ToString(dr["ID"]);
            info.CommonInfo.Name = LANRERIAConvert.ToString(dr["Name"]);
            // The code fields are filled by Code.Display from the row's own columns.
            info.CommonInfo.Code.Display(dr);
            info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(dr["Inactive"]);
            // Stored integers are cast straight to the enum types. An integer that matches no
            // member stays in the enum as that number.
            info.LeaveIndemnity = (LANRERIALeaveIndemnity)LANRERIAConvert.ToInt32(dr["LeaveIndemnity"]);
            info.LeaveApplicable = (LANRERIALeaveApplicable)LANRERIAConvert.ToInt32(dr["Applicable"]);
            info.Transferable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["BalTrans"]);
            info.Cashable = (LANRERIAYesNo)LANRERIAConvert.ToInt32(dr["Cashable"]);
            info.Calculation = LANRERIAConvert.ToString(dr["Calculation"]);
            info.EncashCalculation = LANRERIAConvert.ToString(dr["EncashCalculation"]);
            info.FullFinalCalculation = LANRERIAConvert.ToString(dr["FullFinalCalculation"]);
            info.LeaveType = (LANRERIALeaveType)LANRERIAConvert.ToInt32(dr["LeaveType"]);
            info.DeductionBasedOn = (LANRERIALeaveDeductionBasedOn)LANRERIAConvert.ToInt32(dr["DeductionBasedOn"]);
            info.ContinueLeave = LANRERIAConvert.ToInt32(dr["ContinueLeave"]);
            info.Ledger.SetValue(LANRERIAConvert.ToString(dr["GLID"]), LANRERIAConvert.ToString(dr["GLName"]));
            info.SubLedger.SetValue(LANRERIAConvert.ToString(dr["SLID"]), LANRERIAConvert.ToString(dr["SLName"]));

            // AdditionProvision is split on "|" into up to three parts: the yearly number, the
            // service-period settings and the slabs. Example: "24|5,18,30|0,5,50;5,10,100" gives
            // Numbers 24; SOPYears 5, BeforeSOP 18 and AfterSOP 30; and slabs 0–5 at 50 and 5–10
            // at 100.
            string[] provision = LANRERIAConvert.ToString(dr["AdditionProvision"]).Split('|');
            info.Numbers = LANRERIAConvert.ToDouble(provision[0]);
            // Missing parts keep their defaults, so a text with only the number sets no
            // service-period values and no slabs.
            if (provision.Length > 1)
            {
                string[] sop = provision[1].Split(',');
                info.SOPYears = LANRERIAConvert.ToInt32(sop[0]);
                // Missing entries in the service-period part become 0. Example: "5" alone gives
                // SOPYears 5 with BeforeSOP and AfterSOP at 0.
                info.BeforeSOP = sop.Length > 1 ? LANRERIAConvert.ToDouble(sop[1]) : 0;
                info.AfterSOP = sop.Length > 2 ? LANRERIAConvert.ToDouble(sop[2]) : 0;
            }
            if (provision.Length > 2)
            {
                // Empty entries are dropped, so a trailing ";" adds no blank slab. A slab's
                // missing Upto or Percentage becomes 0.
                foreach (string slab in provision[2].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] part = slab.Split(',');
                    LANRERIALeaveSlabBenefitDetail detail = new LANRERIALeaveSlabBenefitDetail();
                    detail.From = LANRERIAConvert.ToDouble(part[0]);
                    detail.Upto = part.Length > 1 ? LANRERIAConvert.ToDouble(part[1]) : 0;
                    detail.Percentage = part.Length > 2 ? LANRERIAConvert.ToDouble(part[2]) : 0;
                    info.SlabBenefitDetail.Add(detail);
                }
            }

            // The indemnity and resignation slabs use the bracketed form and are read by
            // ReadUptoPercentSlabs.
            info.IndemnitySlabBenefitDetail = ReadUptoPercentSlabs(LANRERIAConvert.ToString(dr["IndemnityDetails"]));
            info.ResignationSlabBenefitDetail = ReadUptoPercentSlabs(LANRERIAConvert.ToString(dr["ResignationDetails"]));
            // The divisions the leave is mapped to come back as one string from the common
            // mapping. strErrorInfo now holds this call's message.
            info.DivisionIDs = FWDataFunctions.GetCommonMappingString(apiData, ID, LANRERIAMappingType.PayMasterLeaveToDivision, out strErrorInfo);

            return info;
        }

        /// <summary>
        /// "[Upto][Percent]|[Upto][Percent]" back into slab rows; an empty text gives none.
        /// </summary>
        private static List<LANRERIALeaveSlabBenefitDetail> ReadUptoPercentSlabs(string Text)
        {
            List<LANRERIALeaveSlabBenefitDetail> lstSlab = new List<LANRERIALeaveSlabBenefitDetail>();
            // Empty pieces between "|" are dropped, so doubled or trailing separators add no rows.
            foreach (string slab in Text.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Splitting on both brackets with empty entries removed leaves only the values.
                // Example: "[5][50]|[10][100]" gives Upto 5 at 50 and Upto 10 at 100, and "[5]"
                // alone gives Upto 5 at 0. From is never set for these slabs.
                string[] part = slab.Split(new[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                LANRERIALeaveSlabBenefitDetail detail = new LANRERIALeaveSlabBenefitDetail();
                detail.Upto = part.Length > 0 ? LANRERIAConvert.ToDouble(part[0]) : 0;
                detail.Percentage = part.Length > 1 ? LANRERIAConvert.ToDouble(part[1]) : 0;
                lstSlab.Add(detail);
            }
            return lstSlab;
        }

        #endregion

        #region Monthly attendance

        /// <summary>
        /// Credits the month's leave accrual of one employee's monthly attendance: each leave he
        /// is entitled to that accrues month by month (Monthly, On completion of month) earns a
        /// twelfth of its yearly number (BeforeSOP or AfterSOP once a service period applies),
        /// scaled by the month's paid factor for accrual. The credits carry the monthly
        /// attendance row as their voucher, so processing the month again replaces them.
        /// </summary>
        internal static void AccuralLeaveOnMonthlyAttandanceProcess(APIExtendedData apiData, int Month, int Year, LANRERIAMonthlyAttendanceProcessDetail item, DataSet dsLeaveApplicable, List<SetDataInfo> lstInfo)
        {
            // The delete keyed on the monthly attendance row is queued first, even when no leave
            // applies. Reprocessing therefore removes credits that no longer hold before new ones
            // are added.
            lstInfo.Add(new SetDataInfo(DatabaseType.Mysql, LANRERIASetQuerySubType.DeletePayEtLeaveTransaction, new QueryParamML(ParamTypeML.String, item.ID)));

            // A null leave table returns here, but the delete above is still queued, so the
            // month's earlier credits are cleared.
            if (dsLeaveApplicable == null)
            {
                return;
            }

            // The period's ToDate is both the cut-off for the service-period test and the date of
            // every credit.
            LANRERIAPeriod period = GetPayrollMonthPeriod(apiData, Month, Year, true);
            DateTime joiningDate = LANRERIAConvert.ToDateTimeFromString(item.EmpInfo.JoiningDate);
            // A zero PaidFactorForLeaveAccrual falls back to PaidFactor. Example: PaidFactor 0.9
            // with no accrual factor scales every credit by 0.9.
            double factor = item.PaidFactorForLeaveAccrual != 0 ? item.PaidFactorForLeaveAccrual : item.PaidFactor;

            // Rows are picked from the first table by EmpID with a DataTable.Select filter, so one
            // applicable-leave set can serve many employees.
            foreach (DataRow row in dsLeaveApplicable.Tables[0].Select("EmpID = '" + item.EmpInfo.ID + "'"))
            {
                LANRERIALeaveApplicable applicable = (LANRERIALeaveApplicable)LANRERIAConvert.ToInt32(row["Applicable"]);
                // Any other Applicable value is skipped; only the two month-by-month modes accrue
                // here.
                if (applicable != LANRERIALeaveApplicable.Monthly && applicable != LANRERIALeaveApplicable.OnCompletionOfMonth)
                {
                    continue;
                }

                double yearly = LANRERIAConvert.ToDouble(row["Numbers"]);
                int sopYears = LANRERIAConvert.ToInt32(row["SOPYears"]);
                // The service period applies only when SOPYears is positive and the joining date
                // is known; otherwise Numbers stands. AfterSOP is used once joining date plus
                // SOPYears falls on or before the period's end, and BeforeSOP before that.
                // Example: SOPYears 5, BeforeSOP 18, AfterSOP 30 and six years of service give 30.
                if (sopYears > 0 && joiningDate != LANRERIAConvert.DBMinimumDate)
                {
                    yearly = joiningDate.AddYears(sopYears) <= period.ToDate ? LANRERIAConvert.ToDouble(row["AfterSOP"]) : LANRERIAConvert.ToDouble(row["BeforeSOP"]);
                }

                // The credit is a twelfth of the yearly figure times the factor, rounded to two
                // places with Math.Round's default midpoint rule. Example: 30 / 12 * 1 = 2.5 days;
                // 18 / 12 * 0.9 = 1.35 days.
                double accrued = Math.Round(yearly / 12 * factor, 2);
                // A zero credit, such as in a month with a zero factor, writes no transaction.
                if (accrued == 0)
                {
                    continue;
                }

                // Each credit's voucher is the monthly attendance row item.ID, the same key the
                // delete above uses. The reference text is the two-digit month, "/" and the year,
                // so month 3 gives "03/" followed by the year.
                lstInfo.Add(new SetDataInfo(DatabaseType.Mysql, LANRERIASetQuerySubType.SavePayEtLeaveTransaction,
                    new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                    new QueryParamML(ParamTypeML.Guid, item.EmpInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, LANRERIAConvert.ToString(row["LeaveID"])),
                    new QueryParamML(ParamTypeML.Guid, item.ID),
                    new QueryParamML(ParamTypeML.String, Month.ToString("D2") + "/" + Year),
                    new QueryParamML(ParamTypeML.Int, LANRERIADebitCreditMode.Credit.GetHashCode()),
                    new QueryParamML(ParamTypeML.Double, accrued),
                    new QueryParamML(ParamTypeML.Double, 0),
                    new QueryParamML(ParamTypeML.Double, 0),
                    new QueryParamML(ParamTypeML.Int, LANRERIAMenuMaster.PayAttendanceMonthly.GetHashCode()),
                    new QueryParamML(ParamTypeML.Date, period.ToDate),
                    new QueryParamML(ParamTypeML.Int, 0)));
            }
        }

        /// <summary>
        /// Works the daily punches of the attendance period into the figures the monthly
        /// attendance sums: overtime beyond the shift's length, an extra day for work on the
        /// weekly off, and a late-in/early-out deduction in days from the employee's late-in and
        /// early-out rules (points by minutes, a day's deduction per PointValue points beyond the
        /// allowed points). The results are written back on each daily row.
        /// </summary>
        internal static void ProcessMonthlyAttendance(APIExtendedData apiData, DataSet DS, int Month, int Year)
        {
            // With no employee rows there is nothing to process and nothing is written.
            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return;
            }

            string strError = string.Empty;
            // The payroll period's FromDate and ToDate bound the daily rows read for each
            // employee.
            LANRERIAPeriod period = GetPayrollMonthPeriod(apiData, Month, Year, false);
            // Every daily update of every employee is queued here and written in one SetData call
            // at the end.
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();

            foreach (DataRow emp in DS.Tables[0].Rows)
            {
                // Each employee needs one read. A read error or no daily rows skips that employee,
                // and his daily rows stay as they were.
                DataSet dsDaily = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectDailyAttendanceForMonth, apiData.db_name,
                                                                 new object[] { LANRERIAConvert.ToString(emp["EmpID"]), period.FromDate, period.ToDate }, false, out strError, true);
                if (!string.IsNullOrWhiteSpace(strError) || LANRERIAValidateData.IsNotValidDataSet(dsDaily))
                {
                    continue;
                }

                // Shift times are read with ReadTime, so a missing or unreadable value counts as
                // midnight.
                TimeSpan shiftIn = ReadTime(emp["ShiftInTime"]);
                TimeSpan shiftOut = ReadTime(emp["ShiftOutTime"]);
                // An out time at or before the in time marks a shift across midnight, and 24 hours
                // are added. Example: 22:00 to 06:00 gives -16 + 24 = 8 hours; equal times give
                // 24.
                double shiftHours = (shiftOut - shiftIn).TotalHours;
                if (shiftHours <= 0)
                {
                    shiftHours += 24;
                }

                // Weekly offs are stored as integers and compared with DayOfWeek, where Sunday is
                // 0 and Saturday is 6.
                int weeklyOff = LANRERIAConvert.ToInt32(emp["WeeklyOff"]);
                int secondWeeklyOff = LANRERIAConvert.ToInt32(emp["SweeklyOff"]);
                // The late-in and early-out rules are read once per employee. A null table means
                // no points and no deduction on that side.
                DataTable lateRule = ReadLateRule(apiData, LANRERIAConvert.ToGuid(emp["LateInID"]));
                DataTable earlyRule = ReadLateRule(apiData, LANRERIAConvert.ToGuid(emp["EarlyOutID"]));
                // Points gather over the whole period before being turned into days, so the
                // allowance in the rule applies per period, not per day.
                double latePoints = 0, earlyPoints = 0;
                List<string> dailyIDs = new List<string>();

                foreach (DataRow day in dsDaily.Tables[0].Rows)
                {
                    DateTime forDate = LANRERIAConvert.ToDateTime(day["ForDate"]);
                    DateTime inTime = LANRERIAConvert.ToDateTime(day["InDateTime"]);
                    DateTime outTime = LANRERIAConvert.ToDateTime(day["OutDateTime"]);
                    double overTime = 0, extraDay = 0;

                    // A day counts only when it has an in time and an out time after it. Otherwise
                    // it is written with zero overtime and no extra day, so a rerun clears old
                    // figures.
                    if (inTime != LANRERIAConvert.DBMinimumDate && outTime > inTime)
                    {
                        double worked = (outTime - inTime).TotalHours;
                        int dayOfWeek = (int)forDate.DayOfWeek;
                        // Work on either weekly off earns one extra day whatever the hours. Such a
                        // day earns no overtime and no late or early points.
                        if (dayOfWeek == weeklyOff || dayOfWeek == secondWeeklyOff)
                        {
                            extraDay = 1;
                        }
                        else
                        {
                            // Overtime is the hours worked beyond the shift length, to two places
                            // and never negative. Example: in at 09:00 and out at 19:30 on a
                            // 9-hour shift gives 10.5 - 9 = 1.5.
                            overTime = Math.Max(0, Math.Round(worked - shiftHours, 2));
                            // Late minutes compare the in time's time of day with the shift start,
                            // and early minutes compare the shift end with the out time. Example:
                            // shift 09:30–18:00, in at 09:42 and out at 17:30 give 12 late and 30
                            // early minutes. Arriving early gives negative minutes, and PointsFor
                            // returns 0.
                            latePoints += PointsFor(lateRule, (inTime.TimeOfDay - shiftIn).TotalMinutes);
                            earlyPoints += PointsFor(earlyRule, (shiftOut - outTime.TimeOfDay).TotalMinutes);
                        }
                    }

                    // dailyIDs counts this employee's queued rows so the deduction step can tell
                    // that at least one update of his was queued.
                    dailyIDs.Add(LANRERIAConvert.ToString(day["ID"]));
                    // Each update carries the daily row's ID, overtime, extra day and a deduction
                    // of 0. The deduction, the fourth parameter, is set below for the last row
                    // only.
                    lstSetData.Add(new SetDataInfo(DatabaseType.Mysql, LANRERIASetQuerySubType.SaveInsertInDailyAttendance,
                        new QueryParamML(ParamTypeML.Guid, day["ID"]),
                        new QueryParamML(ParamTypeML.Double, overTime),
                        new QueryParamML(ParamTypeML.Double, extraDay),
                        new QueryParamML(ParamTypeML.Double, 0)));
                }

                // The period's deduction is carried on its last daily row, so the monthly sum
                // reads it once.
                double deduction = DeductionDays(lateRule, latePoints) + DeductionDays(earlyRule, earlyPoints);
                // This employee's rows were the last ones queued, so the final entry of lstSetData
                // is his last daily row, and its deduction parameter is replaced in place.
                // Example: a late rule of 4 points to a day with 3 allowed, and 11 points
                // gathered, gives 2 days.
                if (deduction > 0 && dailyIDs.Count > 0)
                {
                    SetDataInfo last = lstSetData[lstSetData.Count - 1];
                    last.objParameters[3].m_ParamValue = deduction;
                }
            }

            // Nothing is written when no employee had daily rows.
            if (lstSetData.Count > 0)
            {
                LANRERIAWebDataUtility.SetData(apiData, lstSetData);
            }
        }

        /// <summary>
        /// A late-in/early-out rule's lines (LateUpto minutes, Nos_Point points) in order, with
        /// its point value and allowed points; empty for an empty ID.
        /// </summary>
        private static DataTable ReadLateRule(APIExtendedData apiData, Guid RuleID)
        {
            string strError = string.Empty;
            // An empty rule ID returns null without a read. PointsFor and DeductionDays treat null
            // as no rule.
            if (RuleID == Guid.Empty)
            {
                return null;
            }

            DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPayMstLateRule, apiData.db_name, new object[] { RuleID.ToString() }, false, out strError, true);
            // An empty result also gives null. Otherwise the first table is returned with its
            // lines in the order the query gives them.
            return LANRERIAValidateData.IsNotValidDataSet(ds) ? null : ds.Tables[0];
        }

        /// <summary>
        /// Points for a delay: the first line whose LateUpto covers the minutes gives its points;
        /// beyond the last line its points apply. No delay, no points.
        /// </summary>
        private static double PointsFor(DataTable Rule, double Minutes)
        {
            // No rule, being on time, or arriving early or leaving late earns no points.
            if (Rule == null || Minutes <= 0)
            {
                return 0;
            }

            double points = 0;
            // The lines are walked in table order, and each line's points are kept until one
            // line's LateUpto covers the minutes; the limit is inclusive. Example: with lines (10,
            // 1), (30, 2), (60, 3), 10 minutes give 1, 25 give 2, and 90 give 3 from the last
            // line. A rule with no lines gives 0.
            foreach (DataRow line in Rule.Rows)
            {
                points = LANRERIAConvert.ToDouble(line["Nos_Point"]);
                if (Minutes <= LANRERIAConvert.ToDouble(line["LateUpto"]))
                {
                    break;
                }
            }
            return points;
        }

        /// <summary>
        /// Days deducted for the points gathered in the period: every PointValue points beyond
        /// the allowed points make one day.
        /// </summary>
        private static double DeductionDays(DataTable Rule, double Points)
        {
            // No rule or no points means no deduction.
            if (Rule == null || Points <= 0)
            {
                return 0;
            }

            // Only the first line's PointValue and AllowedPoints are used.
            double pointValue = LANRERIAConvert.ToDouble(Rule.Rows[0]["PointValue"]);
            double allowed = LANRERIAConvert.ToDouble(Rule.Rows[0]["AllowedPoints"]);
            // A PointValue of zero or less means no deduction, which also prevents dividing by
            // zero. Points within the allowance cost nothing.
            if (pointValue <= 0 || Points <= allowed)
            {
                return 0;
            }
            // Only whole days are deducted. Example: with PointValue 4 and AllowedPoints 3, 11
            // points give floor(8 / 4) = 2 days and 10 points give floor(7 / 4) = 1 day.
            return Math.Floor((Points - allowed) / pointValue);
        }

        /// <summary>
        /// "09:30", "09:30:00" or a date-time as a time of day; anything else is midnight.
        /// </summary>
        private static TimeSpan ReadTime(object Value)
        {
            TimeSpan time;
            string text = LANRERIAConvert.ToString(Value);
            // A time-span text is tried first. When that fails, the text is parsed as a date-time
            // and only its time of day is kept, so a full date with 14:15 gives 14:15.
            if (TimeSpan.TryParse(text, out time))
            {
                return time;
            }
            DateTime dateTime;
            // DateTime.TryParse here uses the current culture's formats.
            return DateTime.TryParse(text, out dateTime) ? dateTime.TimeOfDay : TimeSpan.Zero;
        }

        /// <summary>
        /// Employees whose leave ended inside the attendance period and who have not reported
        /// back (no resume date on the leave) are absent without pay from the day after the leave
        /// up to the period's end. The days go in as temporary unpaid leave, replacing the ones an
        /// earlier run put in; reporting back later settles them with the real resume date.
        /// </summary>
        internal static void InsertUnpaidLeaveForNotResumingEmployees(APIExtendedData apiData, DataSet DS, int Month, int Year)
        {
            // With no employee rows nothing is deleted or inserted.
            if (LANRERIAValidateData.IsNotValidDataSet(DS))
            {
                return;
            }

            string strError = string.Empty;
            LANRERIAPeriod period = GetPayrollMonthPeriod(apiData, Month, Year, false);

            foreach (DataRow emp in DS.Tables[0].Rows)
            {
                Guid empID = LANRERIAConvert.ToGuid(emp["EmpID"]);

                // The employee's temporary leaves from the period's start are deleted first, in
                // their own SetData call. Each run therefore starts clean, even when nothing new
                // is inserted afterwards.
                LANRERIAWebDataUtility.SetData(apiData, new List<SetDataInfo> { new SetDataInfo(DatabaseType.Mysql, LANRERIASetQuerySubType.DeleteTempLeavesInMonthlyAttProcess,
                    new QueryParamML(ParamTypeML.Guid, empID), new QueryParamML(ParamTypeML.Date, period.FromDate)) });

                // The not-resuming query checks this employee's leaves against the period, and
                // only its first row is used.
                DataSet dsLeave = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.SelectNotResumingDetail, apiData.db_name,
                                                                 new object[] { empID.ToString(), period.FromDate, period.ToDate }, false, out strError, true);
                // No row, or a leave without an end date, means there is nothing to insert for
                // this employee.
                if (LANRERIAValidateData.IsNotValidDataSet(dsLeave) || LANRERIAConvert.ToDateTime(dsLeave.Tables[0].Rows[0]["ToDate"]) == LANRERIAConvert.DBMinimumDate)
                {
                    continue;
                }

                DateTime leaveEnd = LANRERIAConvert.ToDateTime(dsLeave.Tables[0].Rows[0]["ToDate"]);
                // The unpaid range runs from the day after the leave ends to the period's end,
                // marked temporary. Example: a leave ending on the 20th in a period ending on the
                // 31st gives the 21st to the 31st, 11 days. A leave ending on the period's last
                // day gives a start after the end, which SaveUnpaidLeaveOnExtraEvent ignores.
                SaveUnpaidLeaveOnExtraEvent(apiData, LANRERIAMenuMaster.PayAttendanceMonthly, empID, LANRERIALeavePeriodType.FromDateToDate, leaveEnd.AddDays(1), period.ToDate, true);
            }
        }

        #endregion

        #region Perquisite accrual

        /// <summary>
        /// The month's perquisite accrual for the employees in a payroll process: a twelfth of
        /// each yearly perquisite limit, scaled by the days paid in the month, dated the month's
        /// end. Earlier accruals of the month are replaced. The accrual counts as taxable until
        /// claimed.
        /// </summary>
        internal static void AccruedPerquisite(APIExtendedData apiData, int Month, int Year, List<LANRERIAPayrollProcessDetail> lstDetail, List<SetDataInfo> lstData, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            // The month's length is counted inclusively, so a period from the 1st to the 30th
            // gives 30.
            LANRERIAPeriod period = GetPayrollMonthPeriod(apiData, Month, Year, true);
            double monthDays = period.ToDate.Subtract(period.FromDate).Days + 1;

            foreach (LANRERIAPayrollProcessDetail detail in lstDetail)
            {
                // The delete for the employee's month is queued before the limits are read. An
                // employee whose read fails or returns nothing ends the month with no accrual.
                lstData.Add(new SetDataInfo(DatabaseType.PayDB, LANRERIASetQuerySubType.DeleteEtAccruedPerquisite,
                    new QueryParamML(ParamTypeML.Guid, detail.EmpInfo.ID),
                    new QueryParamML(ParamTypeML.Integer, Month),
                    new QueryParamML(ParamTypeML.Integer, Year)));

                // The limit query takes the employee, the period's end, the month and year, an
                // empty-GUID text and the period bounds.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.GetPerquisiteLimit, apiData.db_name,
                    new object[] { detail.EmpInfo.ID, period.ToDate, Month, Year, Guid.Empty.ToString(), period.FromDate, period.ToDate }, false, out strErrorInfo);
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    continue;
                }

                // The paid share is capped at 1, so paid days beyond the month's length do not
                // raise the accrual. A zero-length period gives 0.
                double paidShare = monthDays == 0 ? 0 : Math.Min(1, detail.PaidDays / monthDays);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // Example: a yearly limit of 12000 with 27 paid days out of 30 gives 12000 /
                    // 12 * 0.9 = 900. Amounts are rounded to two places, and a zero amount writes
                    // no row.
                    double amount = Math.Round(LANRERIAConvert.ToDouble(row["Limit"]) / 12 * paidShare, 2);
                    if (amount == 0)
                    {
                        continue;
                    }

                    // Each row carries the perquisite index from the limit row, the month, the
                    // year, the period's end, and the amount twice, in two separate amount
                    // columns.
                    lstData.Add(new SetDataInfo(DatabaseType.PayDB, LANRERIASetQuerySubType.SaveEtAccruedPerquisite,
                        new QueryParamML(ParamTypeML.Guid, Guid.NewGuid()),
                        new QueryParamML(ParamTypeML.Guid, detail.EmpInfo.ID),
                        new QueryParamML(ParamTypeML.Integer, LANRERIAConvert.ToInt32(row["PerqIndex"])),
                        new QueryParamML(ParamTypeML.Integer, Month),
                        new QueryParamML(ParamTypeML.Integer, Year),
                        new QueryParamML(ParamTypeML.Date, period.ToDate),
                        new QueryParamML(ParamTypeML.Double, amount),
                        new QueryParamML(ParamTypeML.Double, amount)));
                }
            }
        }

        #endregion

        #region Recruitment, evaluation, appointment and gate pass

        /// <summary>
        /// Saves a recruitment vacancy: the post asked for (department, designation, grade and the rest), how many and who raised it: checked, numbered and given its authorisation like the other payroll
        /// documents, then the header is written and the voucher saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayRecruitmentVacancy(APIExtendedData apiData, LANRERIAPayRecruitmentVacancyInfo info)
        {
            // A null document is refused as invalid input before the try block.
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // Validation runs first. Any non-success result is returned unchanged, before a
                // voucher number is taken.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidatePayRecruitmentVacancy(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                // The number is set on info.CommonInfo.VNo, whose prefix, number, suffix and
                // combined text are written with the header below. A failure here stops the save.
                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                // Authorisation requirements and exceptions are set on authInfo and the common
                // info. Any error message here stops the save.
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                // The JSON is taken after numbering, so it holds the number just assigned.
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The voucher fields, from ID through the combined number, come in the same order
                // for every document in this file. The vacancy's own fields follow, with Closed as
                // 1 or 0.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtRecruitVacancy,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.RaisedBy.id),
                    new QueryParamML(ParamTypeML.Guid, info.Department.id),
                    new QueryParamML(ParamTypeML.Guid, info.Designation.id),
                    new QueryParamML(ParamTypeML.Guid, info.Category.id),
                    new QueryParamML(ParamTypeML.Guid, info.Grade.id),
                    new QueryParamML(ParamTypeML.Guid, info.Circle.id),
                    new QueryParamML(ParamTypeML.Guid, info.Zone.id),
                    new QueryParamML(ParamTypeML.Guid, info.Location.id),
                    new QueryParamML(ParamTypeML.Int, info.Nos),
                    new QueryParamML(ParamTypeML.String, info.JobDescription),
                    new QueryParamML(ParamTypeML.Int, (info.Closed ? 1 : 0)),
                    new QueryParamML(ParamTypeML.String, info.Remark)));

                // SaveVoucher receives the queued header with the common info and authorisation,
                // and its result goes straight back to the caller.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                // Any exception becomes an Error result that carries only its message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads a recruitment vacancy back by ID (as a new one in copy mode); null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAPayRecruitmentVacancyInfo Display_PayRecruitmentVacancy(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // The query takes the ID and the voucher type's integer code.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPayEtRecruitVacancy, apiData.db_name, new object[] { ID, Vtype.GetHashCode() }, false, out strErrorInfo, true);
                // A query error returns null with that error; an empty result returns null with
                // "Data Not Exist".
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAPayRecruitmentVacancyInfo info = new LANRERIAPayRecruitmentVacancyInfo();
                // In copy mode the ID is the empty GUID, so the copy keeps no link to the document
                // it was read from. The type comes from the caller, not from the row.
                info.CommonInfo.ID = CopyDocumentMode ? Guid.Empty.ToString() : ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.CommonInfo.VNo.Display(dr);
                info.RaisedBy.SetValue(LANRERIAConvert.ToString(dr["RaisedBy"]), LANRERIAConvert.ToString(dr["RaisedByName"]));
                info.Department.SetValue(LANRERIAConvert.ToString(dr["DeptID"]), LANRERIAConvert.ToString(dr["DepartmentName"]));
                info.Designation.SetValue(LANRERIAConvert.ToString(dr["DesigID"]), LANRERIAConvert.ToString(dr["DesignationName"]));
                info.Category.SetValue(LANRERIAConvert.ToString(dr["CategoryID"]), LANRERIAConvert.ToString(dr["CategoryName"]));
                info.Grade.SetValue(LANRERIAConvert.ToString(dr["GradeID"]), LANRERIAConvert.ToString(dr["GradeName"]));
                info.Circle.SetValue(LANRERIAConvert.ToString(dr["CircleID"]), LANRERIAConvert.ToString(dr["CircleName"]));
                info.Zone.SetValue(LANRERIAConvert.ToString(dr["ZoneID"]), LANRERIAConvert.ToString(dr["ZoneName"]));
                info.Location.SetValue(LANRERIAConvert.ToString(dr["LocationID"]), LANRERIAConvert.ToString(dr["LocationName"]));
                info.Nos = LANRERIAConvert.ToInt32(dr["Nos"]);
                info.JobDescription = LANRERIAConvert.ToString(dr["JobDescription"]);
                // Closed is true only for a stored 1, which is how the save writes it.
                info.Closed = LANRERIAConvert.ToInt32(dr["Closed"]) == 1;
                info.Remark = LANRERIAConvert.ToString(dr["Remark"]);

                // DisplayVoucherCommon completes the common and authorisation fields. An error
                // there discards the whole result.
                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return info;
            }
            catch (Exception ex)
            {
                // Exceptions return null with their message.
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves an applicant (candidate) for a vacancy with his contact and profile: checked, numbered and given its authorisation like the other payroll
        /// documents, then the header is written and the voucher saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayRecruitmentApplicant(APIExtendedData apiData, LANRERIAWebRecruitmentApplicantInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // The same order applies as for the vacancy: validate, number, authorise, save as
                // JSON, then write.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidatePayRecruitmentApplicant(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // After the common voucher fields, the header stores the vacancy link, the contact
                // details, experience years, expected salary and remark.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SaveRecruitCandidate,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Vacancy.id),
                    new QueryParamML(ParamTypeML.String, info.Name),
                    new QueryParamML(ParamTypeML.String, info.PhoneNo),
                    new QueryParamML(ParamTypeML.String, info.EMailID),
                    new QueryParamML(ParamTypeML.String, info.Address),
                    new QueryParamML(ParamTypeML.String, info.Qualification),
                    new QueryParamML(ParamTypeML.Double, info.ExperienceYears),
                    new QueryParamML(ParamTypeML.Double, info.ExpectedSalary),
                    new QueryParamML(ParamTypeML.String, info.Remark)));

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads an applicant (candidate) for a vacancy with his contact and profile back by ID; null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAWebRecruitmentApplicantInfo Display_PayRecruitmentApplicant(APIExtendedData apiData, string ID, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // The applicant query gets 0 in place of a voucher type, and the type is then read
                // back from the row.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayRecruitCandidate, apiData.db_name, new object[] { ID, 0 }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAWebRecruitmentApplicantInfo info = new LANRERIAWebRecruitmentApplicantInfo();
                // There is no copy mode here, so the ID read is the ID kept.
                info.CommonInfo.ID = ID;
                info.CommonInfo.VType = (LANRERIAMenuMaster)LANRERIAConvert.ToInt32(dr["VType"]);
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.CommonInfo.VNo.Display(dr);
                info.Vacancy.SetValue(LANRERIAConvert.ToString(dr["VacancyID"]), LANRERIAConvert.ToString(dr["VacancyName"]));
                info.Name = LANRERIAConvert.ToString(dr["Name"]);
                info.PhoneNo = LANRERIAConvert.ToString(dr["PhoneNo"]);
                info.EMailID = LANRERIAConvert.ToString(dr["EMailID"]);
                info.Address = LANRERIAConvert.ToString(dr["Address"]);
                info.Qualification = LANRERIAConvert.ToString(dr["Qualification"]);
                info.ExperienceYears = LANRERIAConvert.ToDouble(dr["ExperienceYears"]);
                info.ExpectedSalary = LANRERIAConvert.ToDouble(dr["ExpectedSalary"]);
                info.Remark = LANRERIAConvert.ToString(dr["Remark"]);

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves an action taken on a candidate of a vacancy (call, interview, offer ...) and when: checked, numbered and given its authorisation like the other payroll
        /// documents, then the header is written and the voucher saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayRecruitmentAction(APIExtendedData apiData, LANRERIAPayRecruitmentActionInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // The action document follows the same validate, number, authorise and save order
                // as the vacancy.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidatePayRecruitmentAction(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The vacancy and candidate links are written first, then the action text, its
                // date and the remark.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtRecruitAction,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Vacancy.id),
                    new QueryParamML(ParamTypeML.Guid, info.Candidate.id),
                    new QueryParamML(ParamTypeML.String, info.Action),
                    new QueryParamML(ParamTypeML.Date, info.ActionDate),
                    new QueryParamML(ParamTypeML.String, info.Remark)));

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads an action taken on a candidate of a vacancy (call, interview, offer ...) and when back by ID (as a new one in copy mode); null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAPayRecruitmentActionInfo Display_PayRecruitmentAction(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPayEtRecruitAction, apiData.db_name, new object[] { ID, Vtype.GetHashCode() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAPayRecruitmentActionInfo info = new LANRERIAPayRecruitmentActionInfo();
                // In copy mode the ID is the empty GUID, and the type comes from the caller.
                info.CommonInfo.ID = CopyDocumentMode ? Guid.Empty.ToString() : ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.CommonInfo.VNo.Display(dr);
                info.Vacancy.SetValue(LANRERIAConvert.ToString(dr["VacancyID"]), LANRERIAConvert.ToString(dr["VacancyName"]));
                // Candidate and vacancy come back with their display names from the query.
                info.Candidate.SetValue(LANRERIAConvert.ToString(dr["CandidateID"]), LANRERIAConvert.ToString(dr["CandidateName"]));
                info.Action = LANRERIAConvert.ToString(dr["Action"]);
                info.ActionDate = LANRERIAConvert.ToDateTimeString(dr["ActionDate"]);
                info.Remark = LANRERIAConvert.ToString(dr["Remark"]);

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves a candidate's evaluation at one review level: the result, the salary offered and the score per criterion: checked, numbered and given its authorisation like the other payroll
        /// documents, then the header and its lines is written and the voucher saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayRecruitEvaluation(APIExtendedData apiData, LANRERIAPayRecruitEvaluationInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // The evaluation follows the same validate, number, authorise and save order as
                // the other documents.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidatePayRecruitEvaluation(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // Result is written as its enum's integer value and read back below with a cast.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtRecruitEvaluation,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Vacancy.id),
                    new QueryParamML(ParamTypeML.Guid, info.Candidate.id),
                    new QueryParamML(ParamTypeML.Int, info.ReviewLevel),
                    new QueryParamML(ParamTypeML.Int, info.Result.GetHashCode()),
                    new QueryParamML(ParamTypeML.Guid, info.Reviewby.id),
                    new QueryParamML(ParamTypeML.String, info.InPresence),
                    new QueryParamML(ParamTypeML.Double, info.OfferedSalary),
                    new QueryParamML(ParamTypeML.String, info.Remark)));

                // The document's existing score lines are deleted in the same batch before the
                // current ones are added. Removed lines disappear, and the rest are written again.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.DeletePayEtRecruitEvaluationDetail, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));
                // A line keeps its ID when that is a valid GUID. New lines, and lines from a copy
                // with an empty ID, get a fresh GUID.
                foreach (LANRERIAPayEvaluationScoreDetail item in info.lstDetail)
                {
                    lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtRecruitEvaluationDetail,
                        new QueryParamML(ParamTypeML.Guid, LANRERIAValidateData.IsValidGUID(item.ID) ? item.ID : Guid.NewGuid().ToString()),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, item.Criteria.id),
                        new QueryParamML(ParamTypeML.Double, item.Score),
                        new QueryParamML(ParamTypeML.String, item.Remark)));
                }

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads a candidate's evaluation at one review level back by ID (as a new one in copy mode); null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAPayRecruitEvaluationInfo Display_PayRecruitEvaluation(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // The display query takes the ID and the type's integer code.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayPayEtRecruitEvaluation, apiData.db_name, new object[] { ID, Vtype.GetHashCode() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAPayRecruitEvaluationInfo info = new LANRERIAPayRecruitEvaluationInfo();
                info.CommonInfo.ID = CopyDocumentMode ? Guid.Empty.ToString() : ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.CommonInfo.VNo.Display(dr);
                info.Vacancy.SetValue(LANRERIAConvert.ToString(dr["VacancyID"]), LANRERIAConvert.ToString(dr["VacancyName"]));
                info.Candidate.SetValue(LANRERIAConvert.ToString(dr["CandidateID"]), LANRERIAConvert.ToString(dr["CandidateName"]));
                info.ReviewLevel = LANRERIAConvert.ToInt32(dr["ReviewLevel"]);
                info.Result = (RecruitResultStatus)LANRERIAConvert.ToInt32(dr["Result"]);
                info.Reviewby.SetValue(LANRERIAConvert.ToString(dr["Reviewby"]), LANRERIAConvert.ToString(dr["ReviewbyName"]));
                info.InPresence = LANRERIAConvert.ToString(dr["InPresence"]);
                info.OfferedSalary = LANRERIAConvert.ToDouble(dr["OfferedSalary"]);
                info.Remark = LANRERIAConvert.ToString(dr["Remark"]);

                // The header fields were read from the first row; every row is then walked for
                // score lines. Rows without a valid DetailID are skipped, so a header with no
                // lines gives an empty lstDetail.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!LANRERIAValidateData.IsValidGUID(row["DetailID"]))
                    {
                        continue;
                    }
                    LANRERIAPayEvaluationScoreDetail detail = new LANRERIAPayEvaluationScoreDetail();
                    // In copy mode the line IDs are emptied too, so the save gives them new GUIDs.
                    detail.ID = CopyDocumentMode ? Guid.Empty.ToString() : LANRERIAConvert.ToString(row["DetailID"]);
                    detail.Criteria.SetValue(LANRERIAConvert.ToString(row["CritID"]), LANRERIAConvert.ToString(row["CritName"]));
                    detail.Score = LANRERIAConvert.ToDouble(row["Score"]);
                    detail.Remark = LANRERIAConvert.ToString(row["DetailRemark"]);
                    info.lstDetail.Add(detail);
                }

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves an employee's evaluation for a period with the score per criterion: checked, numbered and given its authorisation like the other payroll
        /// documents, then the header and its lines is written and the voucher saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayEmployeeEvaluation(APIExtendedData apiData, LANRERIAPayEmployeeEvaluationInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // The employee evaluation follows the same validate, number, authorise and save
                // order.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidatePayEmployeeEvaluation(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The header holds the employee, the evaluated period, the reviewer and the remark
                // after the common voucher fields.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SaveEmployeeEvaluation,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Date, info.FromDate),
                    new QueryParamML(ParamTypeML.Date, info.ToDate),
                    new QueryParamML(ParamTypeML.Guid, info.Reviewby.id),
                    new QueryParamML(ParamTypeML.String, info.Remark)));

                // Score lines are cleared and rewritten with the same delete and save queries as
                // the candidate evaluation, keyed on this document's ID, in the same batch.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.DeletePayEtRecruitEvaluationDetail, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));
                foreach (LANRERIAPayEvaluationScoreDetail item in info.lstDetail)
                {
                    // A valid line ID is kept; any other gets a fresh GUID.
                    lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtRecruitEvaluationDetail,
                        new QueryParamML(ParamTypeML.Guid, LANRERIAValidateData.IsValidGUID(item.ID) ? item.ID : Guid.NewGuid().ToString()),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, item.Criteria.id),
                        new QueryParamML(ParamTypeML.Double, item.Score),
                        new QueryParamML(ParamTypeML.String, item.Remark)));
                }

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads an employee's evaluation for a period with the score per criterion back by ID (as a new one in copy mode); null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAPayEmployeeEvaluationInfo Display_PayEmployeeEvaluation(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEmployeeEvaluation, apiData.db_name, new object[] { ID, Vtype.GetHashCode() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAPayEmployeeEvaluationInfo info = new LANRERIAPayEmployeeEvaluationInfo();
                info.CommonInfo.ID = CopyDocumentMode ? Guid.Empty.ToString() : ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.CommonInfo.VNo.Display(dr);
                info.Employee.SetValue(LANRERIAConvert.ToString(dr["EmpID"]), LANRERIAConvert.ToString(dr["EmployeeName"]));
                info.FromDate = LANRERIAConvert.ToDateTimeString(dr["FromDate"]);
                info.ToDate = LANRERIAConvert.ToDateTimeString(dr["ToDate"]);
                info.Reviewby.SetValue(LANRERIAConvert.ToString(dr["Reviewby"]), LANRERIAConvert.ToString(dr["ReviewbyName"]));
                info.Remark = LANRERIAConvert.ToString(dr["Remark"]);

                // Score lines come from every row with a valid DetailID, and the header fields
                // come from the first row.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!LANRERIAValidateData.IsValidGUID(row["DetailID"]))
                    {
                        continue;
                    }
                    LANRERIAPayEvaluationScoreDetail detail = new LANRERIAPayEvaluationScoreDetail();
                    // Copy mode empties the line IDs as well as the header ID.
                    detail.ID = CopyDocumentMode ? Guid.Empty.ToString() : LANRERIAConvert.ToString(row["DetailID"]);
                    detail.Criteria.SetValue(LANRERIAConvert.ToString(row["CritID"]), LANRERIAConvert.ToString(row["CritName"]));
                    detail.Score = LANRERIAConvert.ToDouble(row["Score"]);
                    detail.Remark = LANRERIAConvert.ToString(row["DetailRemark"]);
                    info.lstDetail.Add(detail);
                }

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves the appointment of a selected candidate: the post, the joining date and the salary offered by component: checked, numbered and given its authorisation like the other payroll
        /// documents, then the header and its lines is written and the voucher saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PayAppointment(APIExtendedData apiData, LANRERIAPayAppointmentInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // The appointment follows the same validate, number, authorise and save order.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidatePayAppointment(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The header carries the candidate, the post fields, the joining date, the offered
                // salary and the remark.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SaveCandidateAppointment,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Candidate.id),
                    new QueryParamML(ParamTypeML.Guid, info.Department.id),
                    new QueryParamML(ParamTypeML.Guid, info.Designation.id),
                    new QueryParamML(ParamTypeML.Guid, info.Category.id),
                    new QueryParamML(ParamTypeML.Guid, info.Grade.id),
                    new QueryParamML(ParamTypeML.Guid, info.Circle.id),
                    new QueryParamML(ParamTypeML.Guid, info.Zone.id),
                    new QueryParamML(ParamTypeML.Guid, info.Location.id),
                    new QueryParamML(ParamTypeML.Date, info.JoiningDate),
                    new QueryParamML(ParamTypeML.Double, info.OfferedSalary),
                    new QueryParamML(ParamTypeML.String, info.Remark)));

                // The offered components are replaced as a whole: a delete by document ID, then
                // one row per component with its amount.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.DeleteAppointmentDetail, new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID)));
                foreach (LANRERIAPayAppointmentDetail item in info.lstDetail)
                {
                    // A valid line ID is kept; any other gets a fresh GUID.
                    lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SaveCandidateAppointmentDetail,
                        new QueryParamML(ParamTypeML.Guid, LANRERIAValidateData.IsValidGUID(item.ID) ? item.ID : Guid.NewGuid().ToString()),
                        new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                        new QueryParamML(ParamTypeML.Guid, item.Component.id),
                        new QueryParamML(ParamTypeML.Double, item.Amount)));
                }

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads the appointment of a selected candidate back by ID (as a new one in copy mode); null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAPayAppointmentInfo Display_PayAppointment(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayCandidateAppointment, apiData.db_name, new object[] { ID, Vtype.GetHashCode() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAPayAppointmentInfo info = new LANRERIAPayAppointmentInfo();
                info.CommonInfo.ID = CopyDocumentMode ? Guid.Empty.ToString() : ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.CommonInfo.VNo.Display(dr);
                info.Candidate.SetValue(LANRERIAConvert.ToString(dr["CandidateID"]), LANRERIAConvert.ToString(dr["CandidateName"]));
                info.Department.SetValue(LANRERIAConvert.ToString(dr["DeptID"]), LANRERIAConvert.ToString(dr["DepartmentName"]));
                info.Designation.SetValue(LANRERIAConvert.ToString(dr["DesigID"]), LANRERIAConvert.ToString(dr["DesignationName"]));
                info.Category.SetValue(LANRERIAConvert.ToString(dr["CategoryID"]), LANRERIAConvert.ToString(dr["CategoryName"]));
                info.Grade.SetValue(LANRERIAConvert.ToString(dr["GradeID"]), LANRERIAConvert.ToString(dr["GradeName"]));
                info.Circle.SetValue(LANRERIAConvert.ToString(dr["CircleID"]), LANRERIAConvert.ToString(dr["CircleName"]));
                info.Zone.SetValue(LANRERIAConvert.ToString(dr["ZoneID"]), LANRERIAConvert.ToString(dr["ZoneName"]));
                info.Location.SetValue(LANRERIAConvert.ToString(dr["LocationID"]), LANRERIAConvert.ToString(dr["LocationName"]));
                info.JoiningDate = LANRERIAConvert.ToDateTimeString(dr["JoiningDate"]);
                info.OfferedSalary = LANRERIAConvert.ToDouble(dr["OfferedSalary"]);
                info.Remark = LANRERIAConvert.ToString(dr["Remark"]);

                // Component lines come from every row with a valid DetailID, each with its name
                // and DetailAmount.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    if (!LANRERIAValidateData.IsValidGUID(row["DetailID"]))
                    {
                        continue;
                    }
                    LANRERIAPayAppointmentDetail detail = new LANRERIAPayAppointmentDetail();
                    detail.ID = CopyDocumentMode ? Guid.Empty.ToString() : LANRERIAConvert.ToString(row["DetailID"]);
                    detail.Component.SetValue(LANRERIAConvert.ToString(row["ComponentID"]), LANRERIAConvert.ToString(row["ComponentName"]));
                    detail.Amount = LANRERIAConvert.ToDouble(row["DetailAmount"]);
                    info.lstDetail.Add(detail);
                }

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves an employee's gate pass: out and back times and the reason: checked, numbered and given its authorisation like the other payroll
        /// documents, then the header is written and the voucher saved.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_EmpGatePassTroubleTicket(APIExtendedData apiData, LANRERIAPayEmpGatePassTroubleTicketInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // The gate pass follows the same validate, number, authorise and save order.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidateEmpGatePassTroubleTicket(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The out and back times are sent as DateTime, keeping the time of day, while the
                // other documents' dates go as Date.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SaveEmpGatePass,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.DateTime, info.PeriodFrom),
                    new QueryParamML(ParamTypeML.DateTime, info.PeriodTo),
                    new QueryParamML(ParamTypeML.String, info.Reason),
                    new QueryParamML(ParamTypeML.String, info.HRUpdate)));

                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        /// <summary>
        /// Reads an employee's gate pass back by ID (as a new one in copy mode); null with a message when it does not exist.
        /// </summary>
        internal static LANRERIAPayEmpGatePassTroubleTicketInfo Display_EmpGatePassTroubleTicket(APIExtendedData apiData, LANRERIAMenuMaster Vtype, string ID, bool CopyDocumentMode, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            try
            {
                // The query takes the ID and the type's integer code.
                DataSet ds = LANRERIAWebDataUtility.GetData(LANRERIAGetQuerySubType.DisplayEmp_TT_Tour, apiData.db_name, new object[] { ID, Vtype.GetHashCode() }, false, out strErrorInfo, true);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    strErrorInfo = "Data Not Exist";
                    return null;
                }

                DataRow dr = ds.Tables[0].Rows[0];
                LANRERIAPayEmpGatePassTroubleTicketInfo info = new LANRERIAPayEmpGatePassTroubleTicketInfo();
                info.CommonInfo.ID = CopyDocumentMode ? Guid.Empty.ToString() : ID;
                info.CommonInfo.VType = Vtype;
                info.CommonInfo.Branch.SetValue(LANRERIAConvert.ToString(dr["BranchID"]));
                info.CommonInfo.Division.SetValue(LANRERIAConvert.ToString(dr["DivisionID"]));
                info.CommonInfo.VDate = LANRERIAConvert.ToDateTimeString(dr["VDate"]);
                info.CommonInfo.VNo.Display(dr);
                info.Employee.SetValue(LANRERIAConvert.ToString(dr["EmpID"]), LANRERIAConvert.ToString(dr["EmployeeName"]));
                info.PeriodFrom = LANRERIAConvert.ToDateTimeString(dr["PeriodFrom"]);
                info.PeriodTo = LANRERIAConvert.ToDateTimeString(dr["PeriodTo"]);
                // The reason is read from the Reason_Issue column.
                info.Reason = LANRERIAConvert.ToString(dr["Reason_Issue"]);
                info.HRUpdate = LANRERIAConvert.ToString(dr["HRUpdate"]);

                LANRERIAWebSaveDisplayCommonFunction.DisplayVoucherCommon(apiData, info.InputFor_VoucherAuthorizationInfo(), info.CommonInfo, out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                {
                    return null;
                }

                return info;
            }
            catch (Exception ex)
            {
                strErrorInfo = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Saves an employee status change: the change is kept as a document and the employee
        /// master takes the new active/inactive state and confirmation date.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_EmployeeStatus(APIExtendedData apiData, LANRERIAWebUpdateEmployeeStatusInfo info)
        {
            if (info == null)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");
            }

            string strErrorInfo = string.Empty;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            try
            {
                // The status change follows the same validate, number, authorise and save order.
                LANRERIAServiceRetObject retObj = LANRERIAWebDocumentValidation.ValidatePayEmployeeStatus(apiData, info);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                retObj = LANRERIAWebVoucherNumberingSystem.SetVoucherNumber(apiData, info.InputFor_GetVoucherNumber(), info.CommonInfo.VNo);
                if (retObj.ReturnCode != LANRERIAServiceError.Success)
                {
                    return retObj;
                }

                LANRERIAWebVoucherAuthorizationInfo authInfo = info.InputFor_VoucherAuthorizationInfo();
                LANRERIAWebAuthorization.SetVoucherAuthRequirementAndException(apiData, authInfo, info.CommonInfo, info.InputFor_GetVoucherException(), out strErrorInfo);
                if (!string.IsNullOrWhiteSpace(strErrorInfo))
                    return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
                info.CommonInfo.DisplayJSON = LANRERIAConvert.ClassToJson(info);

                // The document row keeps the effective date, the inactive flag as 1 or 0, the
                // confirmation date and the remark.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.SavePayEtUpdateEmpStatus,
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.ID),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Branch.id),
                    new QueryParamML(ParamTypeML.Guid, info.CommonInfo.Division.id),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Prefix),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VNo.DirectAlphaNumericNumber),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.Suffix),
                    new QueryParamML(ParamTypeML.Date, info.CommonInfo.VDate),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VType.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.DocumentStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.Int, info.CommonInfo.VoucherStatusInfo.ApprovalStatus.GetHashCode()),
                    new QueryParamML(ParamTypeML.String, info.CommonInfo.VNo.CombineVoucherNumber),
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Date, info.EffectiveFrom),
                    new QueryParamML(ParamTypeML.Int, info.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.Date, info.ConfirmationDate),
                    new QueryParamML(ParamTypeML.String, info.Remark)));

                // The employee master update is queued in the same batch as the document, so
                // SaveVoucher writes both together. It gives the master the document's inactive
                // flag and confirmation date.
                lstSetData.Add(new SetDataInfo(DatabaseType.SystemDefault, LANRERIASetQuerySubType.UpdateMstEmployeeStatus,
                    new QueryParamML(ParamTypeML.Guid, info.Employee.id),
                    new QueryParamML(ParamTypeML.Int, info.Inactive ? 1 : 0),
                    new QueryParamML(ParamTypeML.Date, info.ConfirmationDate)));

                // The result of SaveVoucher, success or error, is returned as it is.
                return LANRERIAWebSaveDisplayCommonFunction.SaveVoucher(apiData, info.CommonInfo, authInfo, lstSetData, true);
            }
            catch (Exception ex)
            {
                // Any exception becomes an Error result carrying its message.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }

        #endregion
    }
}
