/*
 * Posts an asset revaluation. For each asset whose value changes, it queues a monthly depreciation
 * schedule and an update to the asset's appreciation value, and it adds the change to a running
 * total for that asset's inventory GL|SL pair. It then queues one journal voucher header and, for
 * each inventory pair with a non-zero net change, a detail row and a transaction-master row. A
 * balancing detail on the filter's revaluation GL/SL follows, with a transaction-master row when
 * any inventory pair is non-zero. All rows share one voucher ID and one reference string. They are
 * collected in a list and sent in a single SetData call at the end, so nothing is written if
 * validation fails or an exception is thrown while building the list.
 */
using StackExchange.Redis;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;
using LANRERIAIntUtility;
using System.Transactions;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
		/// <summary>
		/// Both arguments are required. The filter supplies the branch, the revaluation GL/SL and
		/// the effective date, and each item supplies an asset reference, old and new values and
		/// remaining-month counts. The result is the SetData result, or an error object, passed
		/// through ReturnWithQuery.
		/// </summary>
		public LANRERIAServiceRetObject Save_AssetRevaluation(LANRERIAAssetRevaluationFilter filter, List<LANRERIAAssetRevaluationInfo> info_list)
		{
            // The null checks run in order, so when both arguments are null only the filter is
            // reported.
            if (filter == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: filter"));
            }
            else if (info_list == null)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));
            }
            // This default result is what is returned when the extended data cannot be obtained.
            LANRERIAServiceRetObject retObj = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            try
			{
				APIExtendedData eData = APIExtendedData.GetExtendedData(retObj);
				if (eData == null)		return FWUtilityFunction.ReturnWithQuery(retObj);
				// Every database action is only queued here. The list order is the order in which
				// the actions reach SetData.
				List<SetDataInfo> setDataInfo = new List<SetDataInfo>();
				string baseCurrID;
				// Holds the signed revaluation change per inventory account, keyed as "GLID|SLID"
				// text. Both parts go through ToGuid, so the same account always produces the same
				// key.
				Dictionary<string, double> inventoryValue = new Dictionary<string, double>();
				// Signed sum of all changes. Its sign decides which side the balancing line is
				// posted on.
				double totalValue = 0;
				Guid branchID = LANRERIAConvert.ToGuid(filter.PostingBranchID);
				Guid baseCurrencyID = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(eData, out baseCurrID).General.BaseCurrencyID);
				Guid GLID = LANRERIAConvert.ToGuid(filter.RevaluationGLID);
				Guid SLID = LANRERIAConvert.ToGuid(filter.RevaluationSLID);
                // One voucher ID ties the depreciation rows, the header, the details and the
                // transaction-master rows together.
                Guid jvID = Guid.NewGuid();
				Guid jvdID = Guid.Empty;
				string transactionNo = "AutoAssRev";
				DateTime effDate = LANRERIAConvert.ToDateTimeFromString(filter.EffectiveFrom);
				int effDay = effDate.Date.Day;
				// Year plus two-digit month, so month 3 becomes "-03". This is the voucher period
				// and part of the shared reference transactionNo/day/period.
				string effDate_MonthYear = effDate.Date.Year.ToString() + "-" + effDate.Date.Month.ToString("D2");
				foreach (LANRERIAAssetRevaluationInfo info in info_list)
				{
					// PendingMonth is rounded with Math.Round, which uses banker's rounding, so
					// 2.5 becomes 2; this count drives the first loop. The difference is rounded
					// too, so a fractional NewPendingMonth only affects the per-month valuation.
					double oldPendingMonth = Math.Round(info.PendingMonth, 0);
					double newPendingMonth = info.NewPendingMonth;
					double diffPendingMonth = Math.Round(newPendingMonth - oldPendingMonth, 0);
					double diffValue = info.NewValue - info.NetValue;

					// Assets with no value change or no remaining months are skipped entirely,
					// which keeps the division on the next line away from zero. Skipped assets add
					// nothing to the totals.
					if ((diffValue == 0) || (newPendingMonth <= 0))
					{
						continue;
					}

					double newMonthValuation = info.NewValue / newPendingMonth;
					// Spreads depreciation over the old remaining months so that those months plus
					// the added months at the new rate together account for diffValue. Example:
					// NetValue 1000, NewValue 1320, PendingMonth 10 and NewPendingMonth 12 give
					// diffValue 320, newMonthValuation 110, diffPendingMonth 2 and (320 −
					// 2×110)/10 = 10. When oldPendingMonth is 0 this double division yields
					// infinity or NaN, but the first loop then runs zero times and the value is
					// never stored.
					double newMonthDepValue = (diffValue - (diffPendingMonth * newMonthValuation)) / oldPendingMonth;
					// The schedule starts at the month end of the effective month and moves
					// forward one month per row across both loops, so the added months follow
					// directly after the old ones.
					DateTime valuationDate = FWPayrollFunction.GetMonthEndDate(effDate.Date.Year, effDate.Date.Month);

					// Adds one row per old remaining month at newMonthDepValue; the example above
					// gives ten rows of 10.
					for (int i = 1; i <= oldPendingMonth; i++)
					{
						setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtAssetDepreciation,
										new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
										new QueryParamML(ParamTypeML.GUID, info.AssetNo.id),
										new QueryParamML(ParamTypeML.String, info.AssetNo.name),
										new QueryParamML(ParamTypeML.Date, valuationDate),
										new QueryParamML(ParamTypeML.Double, newMonthDepValue),
										new QueryParamML(ParamTypeML.Date, effDate.Date),
										new QueryParamML(ParamTypeML.Int, (int) LANRERIAMenuMaster.asset_revaluation),
										new QueryParamML(ParamTypeML.GUID, jvID),
										new QueryParamML(ParamTypeML.GUID, jvID),
										new QueryParamML(ParamTypeML.String, transactionNo + "/" + effDay + "/" + effDate_MonthYear)));					
						// AddMonths keeps the day where it can, so Feb 28 plus one month is Mar
						// 28. The next line rebuilds the date from the year and month alone, so
						// the day does not drift after a short month.
						valuationDate = valuationDate.AddMonths(1);
						valuationDate = FWPayrollFunction.GetMonthEndDate(valuationDate.Year, valuationDate.Month);
					}

					// Adds rows for the added months at the new monthly valuation; the example
					// gives two rows of 110. If the new count is not larger, diffPendingMonth is
					// zero or negative and no rows are added.
					for (int i = 1; i <= diffPendingMonth; i++)
					{
						setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtAssetDepreciation,
										new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
										new QueryParamML(ParamTypeML.GUID, info.AssetNo.id),
										new QueryParamML(ParamTypeML.String, info.AssetNo.name),
										new QueryParamML(ParamTypeML.Date, valuationDate),
										new QueryParamML(ParamTypeML.Double, newMonthValuation),
										new QueryParamML(ParamTypeML.Date, effDate.Date),
										new QueryParamML(ParamTypeML.Int, (int) LANRERIAMenuMaster.asset_revaluation),
										new QueryParamML(ParamTypeML.GUID, jvID),
										new QueryParamML(ParamTypeML.GUID, jvID),
										new QueryParamML(ParamTypeML.String, transactionNo + "/" + effDay + "/" + effDate_MonthYear)));						
						valuationDate = valuationDate.AddMonths(1);
						valuationDate = FWPayrollFunction.GetMonthEndDate(valuationDate.Year, valuationDate.Month);
					}

					setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery,
									new QueryParamML(ParamTypeML.SQL, "Update EtAsset Set AppericiationValue  = ISNULL(AppericiationValue,0) + " + diffValue + " Where ID = '" + LANRERIAConvert.ToGuid(info.AssetNo.id) + "'")));

					string ivMapping = LANRERIAConvert.ToGuid(info.InventoryGLID) + "|" + LANRERIAConvert.ToGuid(info.InventorySLID);
					// The first sighting of an account starts its total at zero so the += below
					// works. Several assets on the same inventory account are netted into one
					// entry, so opposite changes can cancel each other out.
					if (!inventoryValue.ContainsKey(ivMapping))
					{
						inventoryValue.Add(ivMapping, 0);
					}
				
					inventoryValue[ivMapping] += diffValue;
					totalValue += diffValue;
				}
				int serialNo = 0;

				// The header is queued even when every item was skipped. In that case its amount
				// is 0 and only the balancing detail below follows it. The amount passed here is
				// the signed total, not its absolute value.
				setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtJournalVoucher,
										new QueryParamML(ParamTypeML.GUID, jvID),
										new QueryParamML(ParamTypeML.GUID, eData.division_id),
										new QueryParamML(ParamTypeML.GUID, branchID),
										new QueryParamML(ParamTypeML.Int, (int) LANRERIAMenuMaster.journalvoucher),
										new QueryParamML(ParamTypeML.String, transactionNo),
										new QueryParamML(ParamTypeML.Int, 1),
										new QueryParamML(ParamTypeML.String, effDate_MonthYear),
										new QueryParamML(ParamTypeML.Date, effDate.Date),
										new QueryParamML(ParamTypeML.String, "Auto JV (Asset Revaluation) For the month " + effDate_MonthYear),
										new QueryParamML(ParamTypeML.Double, totalValue),
										new QueryParamML(ParamTypeML.Int, (int) LANRERIADocumentStatus.Approved),
										new QueryParamML(ParamTypeML.Int, (int) LANRERIAApprovalStatus.Approved),
										new QueryParamML(ParamTypeML.String, transactionNo + "/" + effDay + "/" + effDate_MonthYear),
										new QueryParamML(ParamTypeML.Int, 0),
										new QueryParamML(ParamTypeML.GUID, null),
										new QueryParamML(ParamTypeML.Int, 0),
										new QueryParamML(ParamTypeML.Date, null),
										new QueryParamML(ParamTypeML.Date, null),
										new QueryParamML(ParamTypeML.GUID, null),
										new QueryParamML(ParamTypeML.Int, 0)));
				// Each inventory detail takes the current serial number, and the counter rises
				// before the matching transaction-master row. With two accounts the details get 1
				// and 2 and their masters get 2 and 3; the balancing detail then takes 3 and its
				// master takes 4.
				serialNo = 1;
				string firstIVMapping = string.Empty;
				double firstIVValue = 0;
				foreach (string ivMapping in inventoryValue.Keys)
				{
					// Accounts whose changes netted to exactly zero get no lines.
					if (inventoryValue[ivMapping] == 0)
					{
						continue;
					}
					// A positive change is posted with type 0 and a negative one with type 1,
					// always using the absolute amount. For a positive total, the balancing line
					// below uses the opposite type.
					int accType = inventoryValue[ivMapping] > 0 ? 0 : 1;
					double ivValue = Math.Abs(inventoryValue[ivMapping]);
					if (ivValue > firstIVValue)
					{
						firstIVMapping = ivMapping;
					}
					// Each detail gets a fresh ID, which its transaction-master row references.
					jvdID = Guid.NewGuid();
					// The key is split back into its GL and SL parts. Guid text contains no "|",
					// so indexes 0 and 1 are always those two parts.
					Guid targetGLID = LANRERIAConvert.ToGuid(ivMapping.Split("|".ToCharArray())[0]);
					Guid targetSLID = LANRERIAConvert.ToGuid(ivMapping.Split("|".ToCharArray())[1]);
					setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtJournalVoucherDetail,
										  new QueryParamML(ParamTypeML.GUID, jvdID),
										  new QueryParamML(ParamTypeML.GUID, jvID),
										  new QueryParamML(ParamTypeML.Int, serialNo), 
										  new QueryParamML(ParamTypeML.GUID, targetGLID),
										  new QueryParamML(ParamTypeML.GUID, targetSLID),
										  new QueryParamML(ParamTypeML.GUID, null),
										  new QueryParamML(ParamTypeML.GUID, null),
										  new QueryParamML(ParamTypeML.Double, ivValue),
										  new QueryParamML(ParamTypeML.Int, accType),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.GUID, baseCurrencyID),
										  new QueryParamML(ParamTypeML.Double, 1),
										  new QueryParamML(ParamTypeML.Double, ivValue),
										  new QueryParamML(ParamTypeML.Double, 1),
										  new QueryParamML(ParamTypeML.Int, 0), 
										  new QueryParamML(ParamTypeML.GUID, branchID),
										  new QueryParamML(ParamTypeML.GUID, eData.division_id),
										  new QueryParamML(ParamTypeML.Int, (int) LANRERIAMenuMaster.journalvoucher),
										  new QueryParamML(ParamTypeML.Date, null),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.GUID, null),
										  new QueryParamML(ParamTypeML.Date, null),
										  new QueryParamML(ParamTypeML.GUID, null),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.Date, null),
										  new QueryParamML(ParamTypeML.Double, 0),
										  new QueryParamML(ParamTypeML.Int, 0)));
					serialNo++;
					// This transaction-master row mirrors the detail above with the same account,
					// amount and type, and carries the filter's revaluation GL/SL as the other
					// account.
					setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster,
									 new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
									 new QueryParamML(ParamTypeML.GUID, jvID),
									 new QueryParamML(ParamTypeML.GUID, jvdID),
									 new QueryParamML(ParamTypeML.Int, serialNo),
									 new QueryParamML(ParamTypeML.GUID, eData.division_id),
									 new QueryParamML(ParamTypeML.GUID, branchID),
									 new QueryParamML(ParamTypeML.Int, (int) LANRERIAMenuMaster.journalvoucher),
									 new QueryParamML(ParamTypeML.String, transactionNo),
									 new QueryParamML(ParamTypeML.Int, effDay),
									 new QueryParamML(ParamTypeML.String, effDate_MonthYear),
									 new QueryParamML(ParamTypeML.Date, effDate.Date),
									 new QueryParamML(ParamTypeML.GUID, LANRERIAConvert.ToGuid(ivMapping.Split("|".ToCharArray())[0])),
									 new QueryParamML(ParamTypeML.GUID, LANRERIAConvert.ToGuid(ivMapping.Split("|".ToCharArray())[1])),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.Double, ivValue),
									 new QueryParamML(ParamTypeML.Int, accType),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.Date, null),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.GUID, baseCurrencyID),
									 new QueryParamML(ParamTypeML.Int, 1),
									 new QueryParamML(ParamTypeML.Double, ivValue),
									 new QueryParamML(ParamTypeML.Int, 1),
									 new QueryParamML(ParamTypeML.GUID, GLID),
									 new QueryParamML(ParamTypeML.GUID, SLID),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.String, transactionNo + "/" + effDay + "/" + effDate_MonthYear),
									 new QueryParamML(ParamTypeML.Int, 0),
									 new QueryParamML(ParamTypeML.String, null),
									 new QueryParamML(ParamTypeML.Date, null),
									 new QueryParamML(ParamTypeML.Date, null)));
				}
				jvdID = Guid.NewGuid();
				// The balancing line takes the side opposite the net change: type 1 for a positive
				// total, and type 0 for a negative or zero total.
				int accTypeForJV = totalValue > 0 ? 1 : 0;

				// This detail on the revaluation account carries the absolute net total. If
				// positive accounts sum to P and negative ones to N with P > N, the type-1 side
				// totals N + (P − N) = P, which equals the type-0 side, so the voucher balances;
				// the case N > P mirrors this.
				setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtJournalVoucherDetail,
										  new QueryParamML(ParamTypeML.GUID, jvdID),
										  new QueryParamML(ParamTypeML.GUID, jvID),
										  new QueryParamML(ParamTypeML.Int, serialNo),
										  new QueryParamML(ParamTypeML.GUID, GLID), 
										  new QueryParamML(ParamTypeML.GUID, SLID), 
										  new QueryParamML(ParamTypeML.GUID, null), 
										  new QueryParamML(ParamTypeML.GUID, null), 
										  new QueryParamML(ParamTypeML.Double, Math.Abs(totalValue)),
										  new QueryParamML(ParamTypeML.Int, accTypeForJV),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.GUID, baseCurrencyID),
										  new QueryParamML(ParamTypeML.Double, 1),
										  new QueryParamML(ParamTypeML.Double, Math.Abs(totalValue)),
										  new QueryParamML(ParamTypeML.Double, 1),
										  new QueryParamML(ParamTypeML.Int, 0), 
										  new QueryParamML(ParamTypeML.GUID, branchID),
										  new QueryParamML(ParamTypeML.GUID, eData.division_id),
										  new QueryParamML(ParamTypeML.Int, (int) LANRERIAMenuMaster.journalvoucher),
										  new QueryParamML(ParamTypeML.Date, null),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.GUID, string.Empty),
										  new QueryParamML(ParamTypeML.Date, string.Empty),
										  new QueryParamML(ParamTypeML.GUID, string.Empty),
										  new QueryParamML(ParamTypeML.String, string.Empty),
										  new QueryParamML(ParamTypeML.Date, string.Empty),
										  new QueryParamML(ParamTypeML.Double, 0),
										  new QueryParamML(ParamTypeML.Double, 0)));
				// The counter moves on so the transaction-master row below takes the next number.
				serialNo++;

				// The balancing transaction-master row is written only when some inventory account
				// had a non-zero change, because its other account is taken from firstIVMapping.
				// When every change netted to zero, only the detail above is queued.
				if (!string.IsNullOrWhiteSpace(firstIVMapping))
				{
					setDataInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster,
									 new QueryParamML(ParamTypeML.GUID, Guid.NewGuid()),
									 new QueryParamML(ParamTypeML.GUID, jvID),
									 new QueryParamML(ParamTypeML.GUID, jvdID),
									 new QueryParamML(ParamTypeML.Int, serialNo),
									 new QueryParamML(ParamTypeML.GUID, eData.division_id),
									 new QueryParamML(ParamTypeML.GUID, branchID),
									 new QueryParamML(ParamTypeML.Int, (int) LANRERIAMenuMaster.journalvoucher),
									 new QueryParamML(ParamTypeML.String, transactionNo),
									 new QueryParamML(ParamTypeML.Int, effDay),
									 new QueryParamML(ParamTypeML.String, effDate_MonthYear),
									 new QueryParamML(ParamTypeML.Date, effDate.Date),
									 new QueryParamML(ParamTypeML.GUID, GLID),
									 new QueryParamML(ParamTypeML.GUID, SLID),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.Double, Math.Abs(totalValue)),
									 new QueryParamML(ParamTypeML.Int, accTypeForJV),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.Date, null),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.String, string.Empty),
									 new QueryParamML(ParamTypeML.GUID, baseCurrencyID),
									 new QueryParamML(ParamTypeML.Int, 1),
									 new QueryParamML(ParamTypeML.Double, Math.Abs(totalValue)),
									 new QueryParamML(ParamTypeML.Int, 1),
									 new QueryParamML(ParamTypeML.GUID, firstIVMapping.Split("|".ToCharArray())[0]),
									 new QueryParamML(ParamTypeML.GUID, firstIVMapping.Split("|".ToCharArray())[1]),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.GUID, null),
									 new QueryParamML(ParamTypeML.String, transactionNo + "/" + effDay + "/" + effDate_MonthYear),
									 new QueryParamML(ParamTypeML.Int, 0),
									 new QueryParamML(ParamTypeML.String, null),
									 new QueryParamML(ParamTypeML.Date, null),
									 new QueryParamML(ParamTypeML.Date, null)));
				}

				// Everything queued above goes to SetData in one call together with the extended
				// data, and its result is returned through ReturnWithQuery.
				return FWUtilityFunction.ReturnWithQuery( LANRERIAWebDataUtility.SetData(eData, setDataInfo));
			}
			catch (Exception ex)
			{
				// Any exception while building or saving the rows returns an error object that
				// carries only the exception message.
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
			}
		}
    }
}
