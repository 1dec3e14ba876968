/*
 * Saves three kinds of configuration data by turning input objects into parameterised SetDataInfo
 * records and handing them to LANRERIAWebDataUtility.SetData. The mail distribution routine
 * flattens its detail rows into one delimited string and makes a single save. The mobile device
 * routine saves a configuration row first, and only if that succeeds sends one batch that deletes
 * and then re-inserts the device rows. The opening duty drawback receivable routine queues
 * optional deletes, one detail row and one debit posting per line, and a final credit posting for
 * the summed amount, then sends them as one batch. A null input returns InvalidInput, and an
 * exception inside the try block becomes an Error result carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

using FCAIntUtility; using LANRERIAIntUtility;

namespace SyreZa
{
	internal static partial class FWConfigurationFunction
	{
		#region Mail Distribution
		/// <summary>
		/// Saves a distribution list and all its entries in one SetData call against the master
		/// connection; the list's ID and Name go as separate parameters and the entries travel as
		/// one packed string.
		/// </summary>
		internal static LANRERIAServiceRetObject SaveUpdate_MailDistributionList(APIExtendedData apiData, LANRERIAWebMailDistributionListInfo info)
		{
			// A null info is answered directly with InvalidInput, without going through
			// ReturnWithQuery as every other exit does.
			if (info == null)
				return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

			LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");

			try
			{
				// Each entry becomes six fields joined by "|" and ended by "#"; for example Name
				// "A", MobileNo "1", Email "e", an empty Fax, ID x and a Type whose numeric value
				// is 2 give "A|1|e||x|2#". An empty Detail list sends an empty string.
				StringBuilder strBuild = new StringBuilder(string.Empty);
				// The Type enum is written through GetHashCode, which for an int-based enum is its
				// numeric value, so the stored number follows the enum's declared values.
				foreach (LANRERIAWebMailDistributionDetail detail in info.Detail)
					strBuild.Append(detail.Name + "|" + detail.MobileNo + "|" + detail.Email + "|" + detail.Fax + "|" + detail.ID + "|" + detail.Type.GetHashCode() + "#");

				return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.ConnectionMaster, FCADBQueries.LANRERIASetQuerySubType.SaveDistributionList
																								  , new QueryParamML(ParamTypeML.UserDefinedID, info.ID, 0)
																								  , new QueryParamML(ParamTypeML.String, info.Name, 0)
																								  , new QueryParamML(ParamTypeML.String, strBuild.ToString(), 0)
																					)));
			}
			catch (Exception ex)
			{
				// Any exception, including one from a null Detail collection, becomes an Error
				// result that carries only the exception message.
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
			}
		}
		#endregion

		#region Masjid
		/// <summary>
		/// Saves the mobile configuration for the caller's division and then replaces the rows held
		/// for one device, one row per listed user. The two stages use different databases,
		/// Transaction for the configuration and CompanyDatabase for the device rows, and the
		/// second runs only after the first reports success.
		/// </summary>
		internal static LANRERIAServiceRetObject SaveUpdate_MobileDeviceData(APIExtendedData apiData, LANRERIAMenuMaster MasterType, LANRERIAWebMobileDeviceDataInfo info)
		{
			if (info == null)
				return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

			LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
			string strError = string.Empty;

			try
			{
				// A fresh Guid is generated for every configuration save, so each call supplies a
				// new key for that row. The ItemSelection and QuantityInput enums are stored as
				// their numeric values.
				ret = FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveConMobileConfig
																								  , new QueryParamML(ParamTypeML.UserDefinedID, Guid.NewGuid(), 0)
																								  , new QueryParamML(ParamTypeML.UserDefinedID, apiData.division_id, 0)
																								  , new QueryParamML(ParamTypeML.Int, info.TrackingTimeMinute, 0)
																								  , new QueryParamML(ParamTypeML.Int, info.ItemSelection.GetHashCode(), 0)
																								  , new QueryParamML(ParamTypeML.Int, info.QuantityInput.GetHashCode(), 0)
																								  , new QueryParamML(ParamTypeML.Bit, info.ItemAttributeRequired, 0)
																								  , new QueryParamML(ParamTypeML.Bit, info.LedgerAttributeRequired, 0)
																								  , new QueryParamML(ParamTypeML.Bit, info.TimeSheetAttributeRequired, 0)
																					)));

				// Only a ReturnCode of exactly 8000 lets the device rows be written; any other
				// code leads to the generic Error return below.
				if ((int)ret.ReturnCode == 8000)
				{
					List<SetDataInfo> listInfo = new List<SetDataInfo>();
					// The delete for this DeviceID is queued first, ahead of every insert, so the
					// existing rows for the device are cleared within the same batch that writes
					// the new ones.
					listInfo.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.DeleteConMobileDeviceData
																		 , new QueryParamML(ParamTypeML.String, info.DeviceID, 0)
											));

					// Tracks whether at least one non-blank user ID produced a row, so the
					// fallback row below is added only when none did.
					bool isUserAdded = false;
					string strUserIDs = info.UserIDs;
					if (!string.IsNullOrWhiteSpace(strUserIDs))
					{
						// UserIDs is a comma-separated list; for example "a,,b" yields three
						// pieces, the blank middle one is skipped, and two rows are queued. Pieces
						// are passed on as they are, without trimming.
						string[] userIDs = strUserIDs.Split(",".ToCharArray());
						foreach (string id in userIDs)
						{
							if (string.IsNullOrWhiteSpace(id))
								continue;

							// Each user row gets its own new Guid but repeats the same device,
							// company, branch, division, godown, naming, price and print settings;
							// only the user ID differs between rows.
							listInfo.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveConMobileDeviceData
														   , new QueryParamML(ParamTypeML.UserDefinedID, Guid.NewGuid(), 0)
														   , new QueryParamML(ParamTypeML.String, info.DeviceID, 0)
														   , new QueryParamML(ParamTypeML.UserDefinedID, apiData.company_id, 0)
														   , new QueryParamML(ParamTypeML.UserDefinedID, info.BranchID, 0)
														   , new QueryParamML(ParamTypeML.UserDefinedID, info.DivisionID, 0)
														   , new QueryParamML(ParamTypeML.UserDefinedID, info.GodownID, 0)
														   , new QueryParamML(ParamTypeML.UserDefinedID, id, 0)
														   , new QueryParamML(ParamTypeML.String, info.DeviceName, 0)
														   , new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode(), 0)
														   , new QueryParamML(ParamTypeML.String, info.Prefix, 0)
														   , new QueryParamML(ParamTypeML.String, info.ItemGroupIDs, 0)
														   , new QueryParamML(ParamTypeML.Int, info.TrackingTimeMinute, 0)
														   , new QueryParamML(ParamTypeML.UserDefinedID, info.PriceCategoryID, 0)
														   , new QueryParamML(ParamTypeML.String, info.PrintAddress1, 0)
														   , new QueryParamML(ParamTypeML.String, info.PrintAddress2, 0)
														   , new QueryParamML(ParamTypeML.String, info.PrintTINNo, 0)
														   ));
							isUserAdded = true;
						}
					}

					// With no usable user IDs, exactly one row is still written for the device,
					// carrying a null user ID, so the device always ends with at least one row
					// after the delete.
					if (!isUserAdded)
						listInfo.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveConMobileDeviceData
																				 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.NewGuid(), 0)
																				 , new QueryParamML(ParamTypeML.String, info.DeviceID, 0)
																				 , new QueryParamML(ParamTypeML.UserDefinedID, apiData.company_id, 0)
																				 , new QueryParamML(ParamTypeML.UserDefinedID, info.BranchID, 0)
																				 , new QueryParamML(ParamTypeML.UserDefinedID, info.DivisionID, 0)
																				 , new QueryParamML(ParamTypeML.UserDefinedID, info.GodownID, 0)
																				 , new QueryParamML(ParamTypeML.UserDefinedID, null, 0)
																				 , new QueryParamML(ParamTypeML.String, info.DeviceName, 0)
																				 , new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode(), 0)
																				 , new QueryParamML(ParamTypeML.String, info.Prefix, 0)
																				 , new QueryParamML(ParamTypeML.String, info.ItemGroupIDs, 0)
																				 , new QueryParamML(ParamTypeML.Int, info.TrackingTimeMinute, 0)
																				 , new QueryParamML(ParamTypeML.UserDefinedID, info.PriceCategoryID, 0)
																				 , new QueryParamML(ParamTypeML.String, info.PrintAddress1, 0)
																				 , new QueryParamML(ParamTypeML.String, info.PrintAddress2, 0)
																				 , new QueryParamML(ParamTypeML.String, info.PrintTINNo, 0)
																				 ));

					// The delete and every insert go to SetData together as one list, and its
					// result becomes the method's result.
					return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listInfo));
				}

				// Reached when the configuration save does not return 8000; the device rows are
				// left untouched in that case.
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strError));
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
			}
		}
		#endregion

		#region MobileMR
		#region Duty
		/// <summary>
		/// Builds the complete save for an opening duty drawback receivable document: in edit mode
		/// it first queues deletes, then for each line a detail row, a debit posting when a default
		/// drawback ledger is configured, and an optional document attribute, and finally one
		/// credit posting for the total. For example, lines of 100 and 250 give debits of 100 and
		/// 250 and one credit of 350, so the postings balance.
		/// </summary>
		internal static LANRERIAServiceRetObject SaveUpdate_OpeningDDBReceivable(APIExtendedData apiData, LANRERIAMenuMaster MasterType, bool NewMode, LANRERIAWebOpeningDDBReceivableInfo info)
		{
			if (info == null)
				return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

			LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
			List<SetDataInfo> listInfo = new List<SetDataInfo>();
			string strError = string.Empty;

			// The division setup supplies the base currency ID used by both posting legs. This
			// lookup runs before the try block, so an exception thrown here is not turned into an
			// Error result.
			FCANCompanyDivisionSetup infoStup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out strError);
			if (!string.IsNullOrWhiteSpace(strError))
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strError));

			try
			{
				#region Delete
				// In edit mode the secondary rows for the document ID are cleared and, if
				// DeleteIDs is non-blank, the listed detail rows too; these deletes are queued
				// before any save so the rewritten rows follow them in the batch.
				if (!NewMode)
				{
					listInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.DeleteOpeningDDBReceivableSecondary
								 , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.ID, 0)
								 ));
					// DeleteIDs is sent whole as a single parameter, not split here, so the query
					// receives the full string.
					if (!string.IsNullOrWhiteSpace(info.DeleteIDs))
						listInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.DeleteOpeningDDBReceivableDetail
									 , new QueryParamML(ParamTypeML.UserDefinedID, info.DeleteIDs, 0)
									 ));
				}
				#endregion

				// Finds which attribute slot, counted from 1, the receivable ledger uses for this
				// document type; 0 means it uses none. A lookup error stops the save before
				// anything is sent.
				int LedgerIndex = FWDataFunctions.GetLedgerAttributeIndex(apiData, LANRERIADocumentBased.DDBReceivable, LANRERIAConvert.ToGuid(info.DDBReceivableGL.id), out strError);
				if (!string.IsNullOrWhiteSpace(strError))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strError));

				// The attribute types that apply to this menu master decide below whether each
				// line also saves a document-based attribute; an empty result skips that step.
				Dictionary<LANRERIAMenuMaster, LANRERIAWebGenericUtility.ApplicableAttribute> dicAttribute = LANRERIAWebGenericUtility.GetAttributeTypes(apiData, LANRERIAMenuMaster.CModuleOpeningDDBReceivableND_NM, out strError);
				if (!string.IsNullOrWhiteSpace(strError))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strError));

				// Ten attribute slots, all empty at first, matching the ten attribute parameters
				// of the debit posting.
				List<Guid> listAttribute = new List<Guid>() { Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty, Guid.Empty };

				// Running sum of line amounts; it becomes the single credit amount and is 0 when
				// Detail has no lines.
				double total = 0;
				foreach (LANRERIAWebOpeningDDBReceivableDetail detail in info.Detail)
				{
					// One detail row per line, stamped with the document's ID, division, branch,
					// voucher date and receivable ledger and sub-ledger, plus the line's DDB
					// number, bill number, bill date and amount.
					listInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtDDBOpening
															   , new QueryParamML(ParamTypeML.UserDefinedID, detail.ID, 0)
															   , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.ID, 0)
															   , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.Division.id, 0)
															   , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.Branch.id, 0)
															   , new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate, 0)
															   , new QueryParamML(ParamTypeML.UserDefinedID, info.DDBReceivableGL.id, 0)
															   , new QueryParamML(ParamTypeML.UserDefinedID, info.DDBReceivableSL.id, 0)
															   , new QueryParamML(ParamTypeML.String, detail.DDBNo, 0)
															   , new QueryParamML(ParamTypeML.String, detail.BillNo, 0)
															   , new QueryParamML(ParamTypeML.DateTime, detail.BillDate, 0)
															   , new QueryParamML(ParamTypeML.Float, detail.Amount, 0)
															   , new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode(), 0)
															  ));

					// The debit posting for this line is queued only when a default duty drawback
					// ledger is configured; an empty Guid skips it.
					Guid BankLedger = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.DutyDrawBack_Ledger, out strError).Ledger.id);
					if (BankLedger != Guid.Empty)
					{
						// The line's ID goes into the ledger's attribute slot; for example
						// LedgerIndex 3 writes listAttribute[2]. The same slot is overwritten on
						// every line, so each debit carries its own line ID, and an index above 10
						// throws and ends in the catch below.
						if (LedgerIndex != 0)
							listAttribute[LedgerIndex - 1] = LANRERIAConvert.ToGuid(detail.ID);

						#region Tranans Bank
						// Debit leg: the line amount is debited to the receivable ledger and
						// sub-ledger, with the default drawback ledger and its party sub-ledger as
						// the counter accounts. The amount is sent twice, the second time after
						// the base currency ID and the Multiply conversion type, and the bill
						// number serves as the description.
						listInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster
									 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.NewGuid(), 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.ID, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, detail.ID, 0)
									 , new QueryParamML(ParamTypeML.Int, (int)TransactionsType.Detail, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.Division.id, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.Branch.id, 0)
									 , new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode(), 0)
									 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
									 , new QueryParamML(ParamTypeML.Int, (int)TransactionModificationType.Original, 0)
									 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
									 , new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, info.DDBReceivableGL.id, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, info.DDBReceivableSL.id, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Ref Ledger
									 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Ref SubLedger
									 , new QueryParamML(ParamTypeML.Float, detail.Amount, 0)
									 , new QueryParamML(ParamTypeML.Int, FCADebitCreditMode.Debit.GetHashCode(), 0)
									 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
									 , new QueryParamML(ParamTypeML.DateTime, null, 0)
									 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
									 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
									 , new QueryParamML(ParamTypeML.String, string.Empty, 0) // Location
									 , new QueryParamML(ParamTypeML.UserDefinedID, infoStup.General.BaseCurrencyID, 0)
									 , new QueryParamML(ParamTypeML.Int, (int)CurrencyConversionType.Multiply, 0)
									 , new QueryParamML(ParamTypeML.Float, detail.Amount, 0)
									 , new QueryParamML(ParamTypeML.Int, (int)TransactionADProcess.None, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.DutyDrawBack_Ledger, out strError).Ledger.id, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.DutyDrawBack_Ledger, out strError).Party_SubLedger.id, 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Department
									 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Cost Center
									 , new QueryParamML(ParamTypeML.UserDefinedID, null, 0) // Cost Category
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[0], 0) // Attribute
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[1], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[2], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[3], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[4], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[5], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[6], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[7], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[8], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, listAttribute[9], 0)
									 , new QueryParamML(ParamTypeML.UserDefinedID, null, 0) // ItemGroup
									 , new QueryParamML(ParamTypeML.String, detail.BillNo, 0) // Description
									 , new QueryParamML(ParamTypeML.Int, (int)BillByBillType.None, 0)
									 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
									 , new QueryParamML(ParamTypeML.DateTime, null, 0) // Cheque Date
									 , new QueryParamML(ParamTypeML.DateTime, null, 0) // Voucher Date
									));
						#endregion
					}

					// Added whether or not a debit was queued, so the credit below always reflects
					// every line's amount.
					total += detail.Amount;

					// This attribute save is called directly, not added to listInfo, so it runs
					// before the batch is sent; an error returns at once and none of the queued
					// records are sent.
					if (dicAttribute.Count > 0)
					{
						LANRERIAInputFor_SaveAsAttribute attributeSaveAs = new LANRERIAInputFor_SaveAsAttribute();
						attributeSaveAs.DutyDrawBack = detail.DDBNo;
						attributeSaveAs.AttributeID = detail.ID;
						attributeSaveAs.AttributeName = detail.DDBNo;
						attributeSaveAs.AttributeCode = detail.DDBNo;
						attributeSaveAs.MasterType = LANRERIAMenuMaster.CModuleOpeningDDBReceivableND_NM;
						// The attribute takes the line's ID and uses the DDB number as its name,
						// code and drawback value.
						LANRERIAWebSaveDisplayCommonFunction.SaveDocumentBasedAttribute(apiData, attributeSaveAs, out strError);
						if (!string.IsNullOrWhiteSpace(strError))
							return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strError));
					}
				}

				#region Credit Leg
				// The default drawback ledger is looked up again; the credit leg is written only
				// when it is set, even if there were no lines, in which case its amount is 0.
				Guid BankLedger2 = LANRERIAConvert.ToGuid(LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.DutyDrawBack_Ledger, out strError).Ledger.id);

				if (BankLedger2 != Guid.Empty)
				{
					// Credit leg: the summed total is credited to the default drawback ledger and
					// its party sub-ledger, with the receivable ledger and sub-ledger as the
					// counter accounts. It carries no line ID and all attribute slots are empty,
					// because it covers every line at once.
					listInfo.Add(new SetDataInfo(DatabaseType.Transaction, FCADBQueries.LANRERIASetQuerySubType.SaveEtTransactionMaster
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.NewGuid(), 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.ID, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.Int, (int)TransactionsType.Detail, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.Division.id, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, info.CommonInfo.Branch.id, 0)
								 , new QueryParamML(ParamTypeML.Int, MasterType.GetHashCode(), 0)
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
								 , new QueryParamML(ParamTypeML.Int, (int)TransactionModificationType.Original, 0)
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
								 , new QueryParamML(ParamTypeML.DateTime, info.CommonInfo.VDate, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.DutyDrawBack_Ledger, out strError).Ledger.id, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, LANRERIAWebServiceStaticData.GetDefaultAccount(apiData, LANRERIADefaultLedger.DutyDrawBack_Ledger, out strError).Party_SubLedger.id, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Ref Ledger
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Ref SubLedger
								 , new QueryParamML(ParamTypeML.Float, total, 0)
								 , new QueryParamML(ParamTypeML.Int, FCADebitCreditMode.Credit.GetHashCode(), 0)
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
								 , new QueryParamML(ParamTypeML.DateTime, null, 0)
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0) // Location
								 , new QueryParamML(ParamTypeML.UserDefinedID, infoStup.General.BaseCurrencyID, 0)
								 , new QueryParamML(ParamTypeML.Int, (int)CurrencyConversionType.Multiply, 0)
								 , new QueryParamML(ParamTypeML.Float, total, 0)
								 , new QueryParamML(ParamTypeML.Int, (int)TransactionADProcess.None, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, info.DDBReceivableGL.id, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, info.DDBReceivableSL.id, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Department
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Cost Center
								 , new QueryParamML(ParamTypeML.UserDefinedID, null, 0) // Cost Category
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0) // Attribute
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, Guid.Empty, 0)
								 , new QueryParamML(ParamTypeML.UserDefinedID, string.Empty, 0) // ItemGroup
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0) // Description
								 , new QueryParamML(ParamTypeML.Int, (int)BillByBillType.None, 0)
								 , new QueryParamML(ParamTypeML.String, string.Empty, 0)
								 , new QueryParamML(ParamTypeML.DateTime, null, 0) // Cheque Date
								 , new QueryParamML(ParamTypeML.DateTime, null, 0) // Voucher Date
								));
				}
				#endregion

				// Every queued delete, detail row, posting and credit goes to SetData in the order
				// added, as one batch.
				return FWUtilityFunction.ReturnWithQuery(LANRERIAWebDataUtility.SetData(apiData, listInfo));
			}
			catch (Exception ex)
			{
				// Exceptions inside the try block, such as a null CommonInfo or ledger reference,
				// become an Error result carrying only the exception message.
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message));
			}
		}
		#endregion
		#endregion
	}
}
