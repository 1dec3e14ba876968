using FCAIntUtility;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using static FCAIntUtility.TellaLinAPIRRLibrary;
using EC = SyreZa.FCADBQueries.LANRERIAGetQuerySubType;

namespace SyreZa
{
    public partial class FWDataService : IFWDataInterface
    {
        /* Generic */
        #region GENERIC COMMAND

		private static string EscapeSqlValue(string value)
		{
			return value == null ? null : value.Replace("\\", "\\\\").Replace("'", "''");
		}

		public FCAServiceRetObject Display_ItemTariff(string ID)
		{
			if (ID == null) 
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: ID"));

			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.DisplayMstTariff, dr.db_name, new object[] { ID }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				var info = new FCAWebItemTariffMasterInfo();

				DataRow drow = ds.Tables[0].Rows[0];
				info.CommonInfo.ID = ID;
				info.CommonInfo.Name = FCAConvert.ToString(drow["TariffName"]);
				info.SubHeading = FCAConvert.ToString(drow["SubHeading"]);
				info.Description = FCAConvert.ToString(drow["Description"]);
				info.CommonInfo.Inactive = FCAConvert.ToBoolean(drow["Inactive"]);

				obj.JsonDataTable = FCAConvert.ClassToJson(info);


				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_ExportLicenseMaster(FCAWebExportLicenseMasterInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_ExportLicenseMaster(dr, info));
        }

		public FCAServiceRetObject Display_ExportLicenseMaster(string ID)
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.DisplayMstLicenseMaster, dr.db_name, new object[] { " And ID = '" + EscapeSqlValue(ID) + "'" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new FCAWebExportLicenseMasterInfo();
				info.CommonInfo.ID = FCAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = FCAConvert.ToString(drow["Name"]);
				info.CommonInfo.Code.Display(drow);
				info.CommonInfo.FLName = FCAConvert.ToString(drow["FLName"]);
				info.CommonInfo.Inactive = FCAConvert.ToBoolean(drow["Inactive"]);
				info.LicDate = FCAConvert.ToDateTimeString(drow["LicDate"]);
				info.FileNo = FCAConvert.ToString(drow["FileNo"]);
				info.Amount = FCAConvert.ToDouble(drow["Amount"]);
				info.PortNo = FCAConvert.ToString(drow["PortNo"]);
				info.SaleStatus = (FCAExportLicenseSalesStatus)FCAConvert.ToInt32(drow["SaleStatus"]);
				FCAWebSaveDisplayCommonFunction.DisplayMasterCommon(dr, info.CommonInfo, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));

				obj.JsonDataTable = FCAConvert.ClassToJson(info);


				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_EPGCLicenseMaster(FCAEPGCLicenseMaster info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

			return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_EPGCLicenseMaster(dr, info));
		}

		public FCAServiceRetObject Display_EPGCLicenseMaster(string ID)
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.DisplayMst_EPGCLicenseMaster, dr.db_name, new object[] { ID }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new FCAEPGCLicenseMaster();
				info.CommonInfo.ID = FCAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = FCAConvert.ToString(drow["Name"]);
				info.CommonInfo.Inactive = FCAConvert.ToBoolean(drow["Inactive"]);
				info.LicDate = FCAConvert.ToDateTimeString(drow["LicDate"]);
				info.AuthorisationDate = FCAConvert.ToDateTimeString(drow["AuthorisationDate"]);
				info.ValidUptoDate = FCAConvert.ToDateTimeString(drow["LicValidUpto"]);
				info.AuthorisationNo = FCAConvert.ToString(drow["AuthorisationNo"]);
				info.DutySaveValueINR = FCAConvert.ToDouble(drow["DutySavedValueINR"]);
				info.DutySaveValueForeign = FCAConvert.ToDouble(drow["DutySavedValueForeign"]);
				info.PortNo = FCAConvert.ToString(drow["PortName"]);
				info.Remark = FCAConvert.ToString(drow["Remark"]);
				info.Status = (FCAEPGCLicStatus)FCAConvert.ToInt32(drow["LicStatus"]);
				info.Type = (FCAEPGCLicType)FCAConvert.ToInt32(drow["LicType"]);
				FCAWebSaveDisplayCommonFunction.DisplayMasterCommon(dr, info.CommonInfo, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));

				obj.JsonDataTable = FCAConvert.ClassToJson(info);


				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_ROSLicenseMaster(FCAROSLicenseMaster info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

			return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_ROSLicenseMaster(dr, info));
		}

		public FCAServiceRetObject Display_ROSLicenseMaster(string ID)
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.DisplayMst_ROSCTLLicenseMaster, dr.db_name, new object[] { ID }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new FCAROSLicenseMaster();
				info.CommonInfo.ID = FCAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = FCAConvert.ToString(drow["Name"]);
				info.CommonInfo.Inactive = FCAConvert.ToBoolean(drow["Inactive"]);
				info.LicDate = FCAConvert.ToDateTimeString(drow["LicDate"]);
				info.FileNo = FCAConvert.ToString(drow["FileNo"]);
				info.DutySaveValueINR = FCAConvert.ToDouble(drow["DutySavedValueINR"]);
				info.DutySaveValueForeign = FCAConvert.ToDouble(drow["DutySavedValueForeign"]);
				info.PortNo = FCAConvert.ToString(drow["PortName"]);
				info.Status = (FCAROSCTLLicStatus)FCAConvert.ToInt32(drow["LicStatus"]);
				FCAWebSaveDisplayCommonFunction.DisplayMasterCommon(dr, info.CommonInfo, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));

				obj.JsonDataTable = FCAConvert.ClassToJson(info);


				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_TermsAndConditions(FCAWebTermsAndConditionsInfo info)
        {
            if(info == null)
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info_list"));

            var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_TermsAndConditions(dr, info));
        }

		public FCAServiceRetObject Display_TermsAndConditions(string ID)
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.DisplayMstNarration, dr.db_name, new object[] { FCAMenuMaster.TERMSANDCONDITION.GetHashCode(), FCAWebServerConfiguration.GetCompanyDBName(null), " And MstNarration.ID = '" + EscapeSqlValue(ID) + "'" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new FCAWebTermsAndConditionsInfo();
				info.CommonInfo.ID = FCAConvert.ToString(drow["ID"]);
				info.CommonInfo.Name = FCAConvert.ToString(drow["Name"]);
				info.CommonInfo.Inactive = FCAConvert.ToBoolean(drow["Inactive"]);

				obj.JsonDataTable = FCAConvert.ClassToJson(info);

				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_GenericContact(FCAWebGenericContactsInfo info)
        {
            if (info == null)
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info"));

            var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWDataFunctions.SaveUpdate_GenericContacts(dr, info));
        }

		public FCAServiceRetObject Display_GenericContact(string ID)
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.SelectConEmailIDs, FCAWebServerConfiguration.GetCompanyDBName(), new object[] { " and id = '" + EscapeSqlValue(ID) + "'" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				DataRow drow = ds.Tables[0].Rows[0];

				var info = new FCAWebGenericContactsInfo();
				info.ID = FCAConvert.ToString(drow["ID"]);
				info.Name = FCAConvert.ToString(drow["Name"]);
				info.EmailID = FCAConvert.ToString(drow["EmailID"]);
				info.MobileNo = FCAConvert.ToString(drow["MobileNo"]);

				obj.JsonDataTable = FCAConvert.ClassToJson(info);

				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject Display_GenericContacts()
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.SelectConEmailIDs, FCAWebServerConfiguration.GetCompanyDBName(), new object[] { "" }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				List<FCAWebGenericContactsInfo> list = new List<FCAWebGenericContactsInfo>();

				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					var info = new FCAWebGenericContactsInfo();
					info.ID = FCAConvert.ToString(drow["ID"]);
					info.Name = FCAConvert.ToString(drow["Name"]);
					info.EmailID = FCAConvert.ToString(drow["EmailID"]);
					info.MobileNo = FCAConvert.ToString(drow["MobileNo"]);

					list.Add(info);
				}

				obj.JsonDataTable = FCAConvert.ClassToJson(list);

				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_BudgetTemplate(List<FCAWebBudgetTemplateInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info_list"));

            var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_BudgetTemplate(dr, info_list));
        }

		public FCAServiceRetObject Display_BudgetTemplate(string ID)
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				List<FCAWebBudgetTemplateInfo> list = FWDataFunctions.Display_BudgetTemplate(dr, ID, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));

				obj.JsonDataTable = FCAConvert.ClassToJson(list);

				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_TaxCodeOverride(string StateID, int OverrideType, List<FCAWebTaxCodeOverrideInfo> info_list)
        {
            if (info_list == null)
                return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info_list"));

            var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
            APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
            if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

            return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_TaxCodeOverride(dr, StateID, OverrideType, info_list));
        }

		public FCAServiceRetObject Display_TaxCodeOverride(string StateID, int OverrideType)
		{
			string msg = string.Empty;
			FCAServiceRetObject obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			try
			{
				APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
				if (dr == null)
					return FWUtilityFunction.ReturnWithQuery(obj);

				DataSet ds = FCAWebDataUtility.GetData(EC.DisplayMstTaxCodeOverride, dr.db_name, new object[] { StateID, OverrideType }, false, out msg);
				if (!string.IsNullOrWhiteSpace(msg))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, msg));
				if (FCAValidateData.IsNotValidDataSet(ds))
					return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, "Data Not Exist"));

				List<FCAWebTaxCodeOverrideInfo> list = new List<FCAWebTaxCodeOverrideInfo>();
				foreach (DataRow drow in ds.Tables[0].Rows)
				{
					var info = new FCAWebTaxCodeOverrideInfo();
					info.CommonInfo.ID = FCAConvert.ToString(drow["ID"]);
					info.Item.SetValue(FCAConvert.ToString(drow["ItemID"]), FCAConvert.ToString(drow["ItemName"]));
					info.SlabFrom = FCAConvert.ToInt32(drow["SlabFrom"]);
					info.SlabTo = FCAConvert.ToInt32(drow["SlabTo"]);
					info.CST.SetValue(FCAConvert.ToString(drow["CSTTaxCodeID"]), FCAConvert.ToString(drow["CSTName"]));
					info.VAT.SetValue(FCAConvert.ToString(drow["VATTaxCodeID"]), FCAConvert.ToString(drow["VATName"]));
					info.CSTWithForm.SetValue(FCAConvert.ToString(drow["CSTWithFormTaxCodeID"]), FCAConvert.ToString(drow["CSTWithFormName"]));
					info.VATWithForm.SetValue(FCAConvert.ToString(drow["VATWithFormTaxCodeID"]), FCAConvert.ToString(drow["VATWithFormName"]));
					info.IBTLocal.SetValue(FCAConvert.ToString(drow["IBTLocalTaxCodeID"]), FCAConvert.ToString(drow["IBTLocalTaxCodeName"]));
					info.IBTCentral.SetValue(FCAConvert.ToString(drow["IBTCentralTaxCodeID"]), FCAConvert.ToString(drow["IBTCentralTaxCodeName"]));
					info.ImportExport.SetValue(FCAConvert.ToString(drow["ImportExportTaxCodeID"]), FCAConvert.ToString(drow["ImportExportTaxCodeName"]));

					list.Add(info);
				}

				obj.JsonDataTable = FCAConvert.ClassToJson(list);


				return FCAWebGenericFunction.ReturnOK(obj);
			}
			catch (Exception ex)
			{
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.Generic, ex.Message));
			}
		}

		public FCAServiceRetObject SaveUpdate_BPCreditLimitAlter(string PartyID, string SubPartyID, List<FCAWebBPCreditLimitAlterInfo> info_list)
        {
			if (info_list == null)
				return FWUtilityFunction.ReturnWithQuery(new FCAServiceRetObject(FCAServiceError.InvalidInput, "InvalidInput: info_list"));

			var obj = new FCAServiceRetObject(FCAServiceError.OK, "Error");
			APIExtendedData dr = APIExtendedData.GetExtendedData(obj);
			if (dr == null) return FWUtilityFunction.ReturnWithQuery(obj);

			return FWUtilityFunction.ReturnWithQuery(FWSaveDisplayMasterFunction.SaveUpdate_BPCreditLimitAlter(dr, PartyID, SubPartyID, info_list));
		}

		#endregion

	}
}
