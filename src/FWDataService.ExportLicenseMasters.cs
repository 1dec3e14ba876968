/*
 * Saves and displays several kinds of master record, from tariffs and licences to contacts, budget
 * templates, tax code overrides and credit limit changes, over one shared request pattern. Each
 * call first gets request context from APIExtendedData.GetExtendedData, which also supplies the
 * database name, and stops early when that context is null. Save calls check their input for null
 * and pass the whole record to a shared save function. Display calls run a named query, copy the
 * first row or every row into an info object and return it serialised as JSON in JsonDataTable.
 * Failures become Generic or InvalidInput results sent through FWUtilityFunction.ReturnWithQuery,
 * and only success goes through LANRERIAWebGenericFunction.ReturnOK.
 */
using FCAIntUtility; using LANRERIAIntUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using EC = SyreZa.FCADBQueries.LANRERIAGetQuerySubType;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /* Generic */
        #region GENERIC COMMAND

		private static string EscapeSqlValue(string value)
		{
			// Doubles each backslash and each single quote so the value can sit inside a quoted
			// SQL literal, for example O'Brien becomes O''Brien and a\b becomes a\\b. Backslashes
			// are replaced first; reversing the order would double the backslashes it had just
			// added. A null value stays null, and string concatenation then turns it into nothing,
			// so a null ID yields the fragment " And ID = ''".
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// Reads one tariff by ID and returns its name, sub heading, description and inactive flag
		/// as JSON.
		/// </summary>
		public LANRERIAServiceRetObject Display_ItemTariff(string ID)
		{
			// Unlike the other display calls, this one rejects a null ID up front with
			// InvalidInput before any context lookup or query.
			if (ID == null) 
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: ID"));

			string msg = string.Empty;
			// The result object starts with status OK and is filled and returned only on success.
			// When GetExtendedData gives null, this same object is returned as it stands after
			// that call.
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				// The raw ID is passed as a query parameter here, not as an escaped SQL fragment.
				// The false argument and the out msg follow the same pattern as every other
				// GetData call in this class.
				DataSet ds = LANRERIAWebDataUtility.GetData(EC.DisplayMstTariff, dr.db_name, new object[] { ID }, false, out msg);
				// A non-blank msg from GetData counts as failure even when a DataSet came back,
				// and it is checked before the DataSet itself.
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				var info = new LANRERIAWebItemTariffMasterInfo();

				// Only the first row of the first table is used; any further rows are ignored.
				DataRow drow = ds.Tables[0].Rows[0];
				// The ID is copied from the parameter rather than read back from the row, so the
				// reply echoes exactly what the caller sent.
				info.CommonInfo.ID = ID;
				info.CommonInfo.Name = LANRERIAConvert.ToString(drow["TariffName"]);
				info.SubHeading = LANRERIAConvert.ToString(drow["SubHeading"]);
				info.Description = LANRERIAConvert.ToString(drow["Description"]);
				info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(drow["Inactive"]);

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);


				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Checks the input and resolves context, then hands the whole record to
		/// FWSaveDisplayMasterFunction. There is no try/catch, so an exception thrown by the save
		/// function leaves this method instead of becoming a Generic result.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_ExportLicenseMaster(LANRERIAWebExportLicenseMasterInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_ExportLicenseMaster(dr, info));
        }

		/// <summary>
		/// Reads one export licence and returns its common fields, code, licence date, file number,
		/// amount, port and sale status as JSON.
		/// </summary>
		public LANRERIAServiceRetObject Display_ExportLicenseMaster(string ID)
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				// The ID is escaped and wrapped in a condition fragment that the query is expected
				// to append. With ID 7 the fragment is " And ID = '7'".
				DataSet ds = LANRERIAWebDataUtility.GetData(EC.DisplayMstLicenseMaster, dr.db_name, new object[] { " And ID = '" + EscapeSqlValue(ID) + "'" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new LANRERIAWebExportLicenseMasterInfo();
				info.CommonInfo.ID = LANRERIAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = LANRERIAConvert.ToString(drow["Name"]);
				// The code part of the common info is filled by the Code object itself from the
				// whole row rather than from one named column.
				info.CommonInfo.Code.Display(drow);
				info.CommonInfo.FLName = LANRERIAConvert.ToString(drow["FLName"]);
				info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(drow["Inactive"]);
				info.LicDate = LANRERIAConvert.ToDateTimeString(drow["LicDate"]);
				info.FileNo = LANRERIAConvert.ToString(drow["FileNo"]);
				info.Amount = LANRERIAConvert.ToDouble(drow["Amount"]);
				info.PortNo = LANRERIAConvert.ToString(drow["PortNo"]);
				// The stored integer is cast straight to the enum with no range check, so a value
				// the enum does not define is kept as that number.
				info.SaleStatus = (FCAExportLicenseSalesStatus)LANRERIAConvert.ToInt32(drow["SaleStatus"]);
				// Runs after the row fields are copied and fills further common details on the
				// same CommonInfo. It reuses msg, overwriting the earlier query message, and any
				// text it writes aborts the display.
				LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(dr, info.CommonInfo, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);


				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Same save path as the export licence: null check, context lookup, then delegation with
		/// no local exception handling.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_EPGCLicenseMaster(FCAEPGCLicenseMaster info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

			return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_EPGCLicenseMaster(dr, info));
		}

		/// <summary>
		/// Reads one EPGC licence and returns its dates, authorisation number, duty saved values,
		/// port, remark, status and type as JSON.
		/// </summary>
		public LANRERIAServiceRetObject Display_EPGCLicenseMaster(string ID)
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				// The ID goes in as a plain parameter, as in Display_ItemTariff, not as a
				// condition fragment.
				DataSet ds = LANRERIAWebDataUtility.GetData(EC.DisplayMst_EPGCLicenseMaster, dr.db_name, new object[] { ID }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new FCAEPGCLicenseMaster();
				info.CommonInfo.ID = LANRERIAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = LANRERIAConvert.ToString(drow["Name"]);
				info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(drow["Inactive"]);
				info.LicDate = LANRERIAConvert.ToDateTimeString(drow["LicDate"]);
				info.AuthorisationDate = LANRERIAConvert.ToDateTimeString(drow["AuthorisationDate"]);
				// Property and column names differ in several places, such as ValidUptoDate from
				// LicValidUpto, the DutySaveValue fields from DutySavedValue columns and PortNo
				// from PortName. A column renamed in the query must be renamed here too.
				info.ValidUptoDate = LANRERIAConvert.ToDateTimeString(drow["LicValidUpto"]);
				info.AuthorisationNo = LANRERIAConvert.ToString(drow["AuthorisationNo"]);
				info.DutySaveValueINR = LANRERIAConvert.ToDouble(drow["DutySavedValueINR"]);
				info.DutySaveValueForeign = LANRERIAConvert.ToDouble(drow["DutySavedValueForeign"]);
				info.PortNo = LANRERIAConvert.ToString(drow["PortName"]);
				info.Remark = LANRERIAConvert.ToString(drow["Remark"]);
				// Status and Type are both plain integer casts, so unknown values pass through
				// unchanged.
				info.Status = (FCAEPGCLicStatus)LANRERIAConvert.ToInt32(drow["LicStatus"]);
				info.Type = (FCAEPGCLicType)LANRERIAConvert.ToInt32(drow["LicType"]);
				LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(dr, info.CommonInfo, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);


				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Save path for ROS licences, shaped like the other license saves.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_ROSLicenseMaster(FCAROSLicenseMaster info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

			return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_ROSLicenseMaster(dr, info));
		}

		/// <summary>
		/// Reads one ROS licence and returns its date, file number, duty saved values, port and
		/// status as JSON, then fills common details.
		/// </summary>
		public LANRERIAServiceRetObject Display_ROSLicenseMaster(string ID)
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = LANRERIAWebDataUtility.GetData(EC.DisplayMst_ROSCTLLicenseMaster, dr.db_name, new object[] { ID }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new FCAROSLicenseMaster();
				info.CommonInfo.ID = LANRERIAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = LANRERIAConvert.ToString(drow["Name"]);
				info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(drow["Inactive"]);
				info.LicDate = LANRERIAConvert.ToDateTimeString(drow["LicDate"]);
				info.FileNo = LANRERIAConvert.ToString(drow["FileNo"]);
				info.DutySaveValueINR = LANRERIAConvert.ToDouble(drow["DutySavedValueINR"]);
				info.DutySaveValueForeign = LANRERIAConvert.ToDouble(drow["DutySavedValueForeign"]);
				// As with EPGC, the PortNo property is filled from the PortName column.
				info.PortNo = LANRERIAConvert.ToString(drow["PortName"]);
				info.Status = (FCAROSCTLLicStatus)LANRERIAConvert.ToInt32(drow["LicStatus"]);
				LANRERIAWebSaveDisplayCommonFunction.DisplayMasterCommon(dr, info.CommonInfo, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);


				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Checks the record for null and delegates the save. The error text names info_list
		/// although the parameter is a single record.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_TermsAndConditions(LANRERIAWebTermsAndConditionsInfo info)
        {
            if(info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_TermsAndConditions(dr, info));
        }

		/// <summary>
		/// Reads one terms and conditions entry from the narration master and returns only its ID,
		/// name and inactive flag.
		/// </summary>
		public LANRERIAServiceRetObject Display_TermsAndConditions(string ID)
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				// The query takes three arguments: the GetHashCode value of TCSaleEnquiry, the
				// company database name from GetCompanyDBName(null), and an escaped ID condition
				// qualified by the MstNarration table name. Their order must match what the query
				// expects.
				DataSet ds = LANRERIAWebDataUtility.GetData(EC.DisplayMstNarration, dr.db_name, new object[] { LANRERIAMenuMaster.TCSaleEnquiry.GetHashCode(), LANRERIAWebServerConfiguration.GetCompanyDBName(null), " And MstNarration.ID = '" + EscapeSqlValue(ID) + "'" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				// DisplayMasterCommon is not called here, so only the three fields set below reach
				// the reply.
				DataRow drow = ds.Tables[0].Rows[0];

				var info = new LANRERIAWebTermsAndConditionsInfo();
				info.CommonInfo.ID = LANRERIAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = LANRERIAConvert.ToString(drow["Name"]);
				info.CommonInfo.Inactive = LANRERIAConvert.ToBoolean(drow["Inactive"]);

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Checks the contact for null, resolves context and delegates to FWDataFunctions rather
		/// than to FWSaveDisplayMasterFunction.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_GenericContact(LANRERIAWebGenericContactsInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_GenericContacts(dr, info));
        }

		/// <summary>
		/// Reads one contact and returns its ID, name, email ID and mobile number. Context must
		/// resolve first, although the query that follows does not use its database name.
		/// </summary>
		public LANRERIAServiceRetObject Display_GenericContact(string ID)
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				// Queries the company database from LANRERIAWebServerConfiguration instead of
				// dr.db_name, with a lower-case escaped id condition fragment.
				DataSet ds = LANRERIAWebDataUtility.GetData(EC.SelectConEmailIDs, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { " and id = '" + EscapeSqlValue(ID) + "'" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new LANRERIAWebGenericContactsInfo();
				info.ID = LANRERIAConvert.ToString(drow["ID"]);
				info.Name = LANRERIAConvert.ToString(drow["Name"]);
				info.EmailID = LANRERIAConvert.ToString(drow["EmailID"]);
				info.MobileNo = LANRERIAConvert.ToString(drow["MobileNo"]);

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(info);

				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Returns all contacts as a JSON list, using the same query and column mapping as
		/// Display_GenericContact.
		/// </summary>
		public LANRERIAServiceRetObject Display_GenericContacts()
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				// An empty string fills the slot where Display_GenericContact passes its id
				// condition, so no ID filter text is added.
				DataSet ds = LANRERIAWebDataUtility.GetData(EC.SelectConEmailIDs, LANRERIAWebServerConfiguration.GetCompanyDBName(), new object[] { "" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				// When no contacts exist the call returns a "Data Not Exist" error rather than an
				// empty list.
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				List<LANRERIAWebGenericContactsInfo> list = new List<LANRERIAWebGenericContactsInfo>();

				// Each row gets a fresh info object, so no entry in the list shares state with
				// another.
				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					var info = new LANRERIAWebGenericContactsInfo();
					info.ID = LANRERIAConvert.ToString(drow["ID"]);
					info.Name = LANRERIAConvert.ToString(drow["Name"]);
					info.EmailID = LANRERIAConvert.ToString(drow["EmailID"]);
					info.MobileNo = LANRERIAConvert.ToString(drow["MobileNo"]);

					list.Add(info);
				}

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(list);

				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Saves a whole list of budget template rows in one call. Only a null list is rejected
		/// here; an empty list is passed on to the save function.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_BudgetTemplate(List<LANRERIAWebBudgetTemplateInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_BudgetTemplate(dr, info_list));
        }

		/// <summary>
		/// Gets the template rows through FWDataFunctions instead of querying here, and reports
		/// only its msg as failure.
		/// </summary>
		public LANRERIAServiceRetObject Display_BudgetTemplate(string ID)
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				List<LANRERIAWebBudgetTemplateInfo> list = FWDataFunctions.Display_BudgetTemplate(dr, ID, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));

				// There is no IsNotValidDataSet check on this path, so whatever list comes back,
				// including an empty one, is serialised as the reply.
				obj.JsonDataTable = LANRERIAConvert.ClassToJson(list);

				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Saves the override rows for one state and override type together; StateID and
		/// OverrideType go to the save function unchecked.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_TaxCodeOverride(string StateID, int OverrideType, List<LANRERIAWebTaxCodeOverrideInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

            var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_TaxCodeOverride(dr, StateID, OverrideType, info_list));
        }

		/// <summary>
		/// Returns every tax code override row for the given state and override type as a JSON
		/// list.
		/// </summary>
		public LANRERIAServiceRetObject Display_TaxCodeOverride(string StateID, int OverrideType)
		{
			string msg = string.Empty;
			LANRERIAServiceRetObject obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				// StateID and OverrideType are passed as two positional parameters, in that order.
				DataSet ds = LANRERIAWebDataUtility.GetData(EC.DisplayMstTaxCodeOverride, dr.db_name, new object[] { StateID, OverrideType }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, msg));
				// No matching rows gives a "Data Not Exist" error instead of an empty list.
				if (LANRERIAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, "Data Not Exist"));

				List<LANRERIAWebTaxCodeOverrideInfo> list = new List<LANRERIAWebTaxCodeOverrideInfo>();
				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					var info = new LANRERIAWebTaxCodeOverrideInfo();
					info.CommonInfo.ID = LANRERIAConvert.ToString(drow["ID"]);
					// Each linked value is filled by SetValue with an ID column first and its name
					// column second. The item and the seven tax code links all follow that
					// pattern.
					info.Item.SetValue(LANRERIAConvert.ToString(drow["ItemID"]), LANRERIAConvert.ToString(drow["ItemName"]));
					// Slab bounds are read as integers, and each row becomes one entry in the
					// list.
					info.SlabFrom = LANRERIAConvert.ToInt32(drow["SlabFrom"]);
					info.SlabTo = LANRERIAConvert.ToInt32(drow["SlabTo"]);
					info.CST.SetValue(LANRERIAConvert.ToString(drow["CSTTaxCodeID"]), LANRERIAConvert.ToString(drow["CSTName"]));
					info.VAT.SetValue(LANRERIAConvert.ToString(drow["VATTaxCodeID"]), LANRERIAConvert.ToString(drow["VATName"]));
					info.CSTWithForm.SetValue(LANRERIAConvert.ToString(drow["CSTWithFormTaxCodeID"]), LANRERIAConvert.ToString(drow["CSTWithFormName"]));
					info.VATWithForm.SetValue(LANRERIAConvert.ToString(drow["VATWithFormTaxCodeID"]), LANRERIAConvert.ToString(drow["VATWithFormName"]));
					info.IBTLocal.SetValue(LANRERIAConvert.ToString(drow["IBTLocalTaxCodeID"]), LANRERIAConvert.ToString(drow["IBTLocalTaxCodeName"]));
					info.IBTCentral.SetValue(LANRERIAConvert.ToString(drow["IBTCentralTaxCodeID"]), LANRERIAConvert.ToString(drow["IBTCentralTaxCodeName"]));
					info.ImportExport.SetValue(LANRERIAConvert.ToString(drow["ImportExportTaxCodeID"]), LANRERIAConvert.ToString(drow["ImportExportTaxCodeName"]));

					list.Add(info);
				}

				obj.JsonDataTable = LANRERIAConvert.ClassToJson(list);


				return LANRERIAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.Generic, ex.Message));
			}
		}

		/// <summary>
		/// Saves credit limit change rows for a party and sub party. Only a null list is rejected;
		/// PartyID and SubPartyID go to the save function unchecked, and no local exception
		/// handling applies.
		/// </summary>
		public LANRERIAServiceRetObject SaveUpdate_BPCreditLimitAlter(string PartyID, string SubPartyID, List<LANRERIAWebBPCreditLimitAlterInfo> info_list)
        {
			if (info_list == null)
				return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info_list"));

			var obj = new LANRERIAServiceRetObject(LANRERIAServiceError.OK, "Error");
			APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
			if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

			return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_BPCreditLimitAlter(dr, PartyID, SubPartyID, info_list));
		}

		#endregion

	}
}
