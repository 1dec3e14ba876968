using LANRERIAIntUtility;
using System;
using System.Collections.Generic;

namespace SyreZa
{
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// Saves a production order (the import saves each imported one): it is checked by ValidateProductionOrder, saved
        /// as an order of its own VType (numbering, header and lines through SaveUpdate_Order), then its raw-material
        /// requisition rows are written as the document setup asks (SaveRMRequisitionONProductionOrder).
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_ProductionOrderInfo(APIExtendedData apiData, LANRERIAWebProductionOrderInfo info)
        {
            if (info == null)
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info");

            LANRERIAServiceRetObject ret = LANRERIAWebDocumentValidation.ValidateProductionOrder(apiData, info);
            if (ret.ReturnCode != LANRERIAServiceError.Success)
                return ret;

            LANRERIAWebOrderInfo order = new LANRERIAWebOrderInfo();
            order.CommonInfo = info.CommonInfo;
            order.Party = info.Party;
            order.SubParty = info.SubParty;
            order.Godown = info.Godown;
            order.Brand = info.Brand;
            order.ConvRate = info.ConvRate;
            order.LogisticInfo = info.LogisticInfo;
            order.DocumentUDF = info.DocumentUDF;
            order.Detail = info.Detail;
            ret = SaveUpdate_Order(apiData, order);
            if (ret.ReturnCode != LANRERIAServiceError.Success)
                return ret;

            string strErrorInfo;
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            LANRERIAWebSaveDisplayCommonFunction.SaveRMRequisitionONProductionOrder(apiData, info, lstSetData, out strErrorInfo);
            if (!string.IsNullOrWhiteSpace(strErrorInfo))
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, strErrorInfo);
            if (lstSetData.Count > 0)
            {
                LANRERIAServiceRetObject rmRet = LANRERIAWebDataUtility.SetData(apiData, lstSetData);
                if (rmRet.ReturnCode != LANRERIAServiceError.Success)
                    return rmRet;
            }
            return ret;
        }
    }
}
