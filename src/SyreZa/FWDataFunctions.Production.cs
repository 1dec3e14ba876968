using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using LANRERIAIntUtility;

namespace SyreZa
{
    /// <summary>
    /// Raw-material requirement from a bill of material or from production history, the item-line helpers that the
    /// line checks of FWDataFunctions.2/.3 use, and the batched queries of year splitting.
    /// </summary>
    internal static partial class FWDataFunctions
    {
        /// <summary>
        /// The raw materials that FinishQty of the item needs by its bill of material (MstItemBillOfMaterial: the
        /// finished row and its raw-material rows share MasterItemID; each raw-material quantity is per the finished
        /// row's quantity). The BOM is the one given, or the item's own. With Recursive set, a raw material that has
        /// a BOM of its own is exploded as well, one level deeper.
        /// </summary>
        internal static List<LANRERIAWebBillOfMaterial> GetBillofMaterial(APIExtendedData apiData, LANRERIAWebInputForBillOfMaterial input, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            List<LANRERIAWebBillOfMaterial> lst = new List<LANRERIAWebBillOfMaterial>();
            if (input == null)
            {
                strErrorInfo = "InvalidInput: input";
                return lst;
            }
            ExplodeBOM(apiData, LANRERIAConvert.ToGuid(input.BOMID), LANRERIAConvert.ToGuid(input.ItemID), LANRERIAConvert.ToGuid(input.SubItemID), input.FinishQty, input.Recursive, 0, lst, new HashSet<Guid>(), out strErrorInfo);
            foreach (LANRERIAWebBillOfMaterial bom in lst)
            {
                bom.PODetailID = input.ProdOrderDetailID;
            }
            return lst;
        }

        private static void ExplodeBOM(APIExtendedData apiData, Guid BOMID, Guid ItemID, Guid SubItemID, double FinishQty, bool Recursive, int Level, List<LANRERIAWebBillOfMaterial> lst, HashSet<Guid> visited, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            string finCrit = BOMID != Guid.Empty
                ? " FIN.MasterItemID = '" + BOMID + "'"
                : " FIN.ItemID = '" + ItemID + "' And ISNULL(FIN.SubItemID, '" + Guid.Empty + "') = '" + SubItemID + "'";
            DataSet ds = GetMiscData(" Select RM.MasterItemID As BOMID, RM.ItemID, RM.SubItemID, RM.UnitID, RM.Quantity, FIN.Quantity As FinQty "
                + " From MstItemBillOfMaterial FIN "
                + " INNER JOIN MstItemBillOfMaterial RM ON (RM.MasterItemID = FIN.MasterItemID And RM.Type = " + BOMType.RawMaterial.GetHashCode() + ") "
                + " Where FIN.Type = " + BOMType.Finish.GetHashCode() + " And " + finCrit
                + " Order By RM.MasterItemID ", apiData.db_name, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return;
            }
            // One BOM only: the first one found for the item.
            Guid usedBOM = LANRERIAConvert.ToGuid(ds.Tables[0].Rows[0]["BOMID"]);
            if (visited.Contains(usedBOM))
            {
                return;
            }
            visited.Add(usedBOM);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                if (LANRERIAConvert.ToGuid(dr["BOMID"]) != usedBOM)
                {
                    continue;
                }
                double finQty = LANRERIAConvert.ToDouble(dr["FinQty"]);
                double perUnit = LANRERIAConvert.ToDouble(dr["Quantity"]) / (finQty == 0 ? 1 : finQty);
                LANRERIAWebBillOfMaterial bom = new LANRERIAWebBillOfMaterial();
                bom.BOMID = usedBOM.ToString();
                bom.Item.SetValue(LANRERIAConvert.ToString(dr["ItemID"]));
                bom.SubItem.SetValue(LANRERIAConvert.ToString(dr["SubItemID"]));
                bom.Unit.SetValue(LANRERIAConvert.ToString(dr["UnitID"]));
                bom.Type = BOMType.RawMaterial;
                bom.ParentQty = perUnit;
                bom.Qty = perUnit * FinishQty;
                bom.Level = Level;
                lst.Add(bom);
                if (Recursive)
                {
                    string err;
                    ExplodeBOM(apiData, Guid.Empty, LANRERIAConvert.ToGuid(bom.Item.id), LANRERIAConvert.ToGuid(bom.SubItem.id), bom.Qty, true, Level + 1, lst, visited, out err);
                }
            }
        }

        /// <summary>
        /// The raw materials that FinishQty of the item needs by its last production: the materials issued (RITag 1)
        /// by the latest production voucher that produced the item (RITag 0), per unit produced.
        /// </summary>
        internal static List<LANRERIAWebBillOfMaterial> GetFromProductionHistory(APIExtendedData apiData, LANRERIAWebInputForBillOfMaterial input, out string strErrorInfo)
        {
            strErrorInfo = string.Empty;
            List<LANRERIAWebBillOfMaterial> lst = new List<LANRERIAWebBillOfMaterial>();
            if (input == null)
            {
                strErrorInfo = "InvalidInput: input";
                return lst;
            }
            DataSet ds = LANRERIAWebDataUtility.GetData(FCADBQueries.LANRERIAGetQuerySubType.SelectProductionHistoryForItem, apiData.db_name,
                new object[] { LANRERIAConvert.ToGuid(input.ItemID).ToString(), LANRERIAConvert.ToGuid(input.SubItemID).ToString(), LANRERIAMenuMaster.Production.GetHashCode() }, false, out strErrorInfo, true);
            if (!string.IsNullOrWhiteSpace(strErrorInfo) || LANRERIAValidateData.IsNotValidDataSet(ds))
            {
                return lst;
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                double finQty = LANRERIAConvert.ToDouble(dr["FinQty"]);
                double perUnit = LANRERIAConvert.ToDouble(dr["StockQty"]) / (finQty == 0 ? 1 : finQty);
                LANRERIAWebBillOfMaterial bom = new LANRERIAWebBillOfMaterial();
                bom.Item.SetValue(LANRERIAConvert.ToString(dr["ItemID"]));
                bom.SubItem.SetValue(LANRERIAConvert.ToString(dr["SubItemID"]));
                bom.Unit.SetValue(LANRERIAConvert.ToString(dr["UnitID"]));
                bom.Type = BOMType.RawMaterial;
                bom.ParentQty = perUnit;
                bom.Qty = perUnit * input.FinishQty;
                bom.PODetailID = input.ProdOrderDetailID;
                lst.Add(bom);
            }
            return lst;
        }

        /// <summary>
        /// The quantity of the same item (item, sub-item, UPC) already entered on the document's other lines, in stock
        /// units; with OnlyAbove set, only on the lines above this one.
        /// </summary>
        private static double QtyTakenInGrid(int ClickedRowSequence, dynamic Detail, dynamic lstDetail, bool OnlyAbove, FCANCompanyDivisionSetup CompanySetup, LANRERIAMenuMaster VType)
        {
            double qty = 0;
            if (lstDetail == null)
            {
                return qty;
            }
            int row = 0;
            foreach (dynamic other in lstDetail)
            {
                row++;
                if (row == ClickedRowSequence)
                {
                    if (OnlyAbove) break;
                    continue;
                }
                if (LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(other.Item.id)) == LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(Detail.Item.id)) &&
                    LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(other.SubItem.id)) == LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(Detail.SubItem.id)) &&
                    LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(other.UPC.id)) == LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(Detail.UPC.id)))
                {
                    qty += LANRERIAConvert.ToDouble(other.StkQty);
                }
            }
            return qty;
        }

        /// <summary>
        /// A line with multi-detail (e.g. IMEI rows) must carry exactly its quantity in them.
        /// </summary>
        private static LANRERIAServiceRetObject IsIMEQtyMismatch(APIExtendedData apiData, dynamic Detail, LANRERIAMenuMaster VType)
        {
            double total = 0;
            if (Detail.MultiDetail != null)
            {
                foreach (dynamic md in Detail.MultiDetail)
                {
                    total += LANRERIAConvert.ToDouble(md.StkQty) != 0 ? LANRERIAConvert.ToDouble(md.StkQty) : LANRERIAConvert.ToDouble(md.DocQty);
                }
            }
            double lineQty = LANRERIAConvert.ToDouble(Detail.StkQty) != 0 ? LANRERIAConvert.ToDouble(Detail.StkQty) : LANRERIAConvert.ToDouble(Detail.DocQty);
            if (Math.Round(Math.Abs(total), 3) != Math.Round(Math.Abs(lineQty), 3))
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Multi Detail quantity " + total + " does not match the line quantity " + lineQty);
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
        }

        /// <summary>
        /// Multi-detail rows that name a branch or warehouse must name the document's.
        /// </summary>
        private static LANRERIAServiceRetObject IsMultiDetailMismatch(dynamic Detail, string BranchID, string GodownID)
        {
            if (Detail.MultiDetail != null)
            {
                foreach (dynamic md in Detail.MultiDetail)
                {
                    if (LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToString(md.branchID)) && LANRERIAValidateData.IsValidGUID(BranchID) && LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(md.branchID)) != LANRERIAConvert.ToGuid(BranchID))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Multi Detail branch does not match the document's");
                    }
                    if (LANRERIAValidateData.IsValidGUID(LANRERIAConvert.ToString(md.godownID)) && LANRERIAValidateData.IsValidGUID(GodownID) && LANRERIAConvert.ToGuid(LANRERIAConvert.ToString(md.godownID)) != LANRERIAConvert.ToGuid(GodownID))
                    {
                        return new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Multi Detail warehouse does not match the document's");
                    }
                }
            }
            return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
        }

        /// <summary>
        /// Collects built statements into one batch, and every 100 statements queues the batch as one misc query.
        /// The caller queues what is left at the end.
        /// </summary>
        private static void AddQuery(string Query, StringBuilder InQuery, ref int Iteration, List<SetDataInfo> lstSetData)
        {
            if (string.IsNullOrWhiteSpace(Query))
            {
                return;
            }
            InQuery.Append(Query.Trim().TrimEnd(';')).Append(";").Append(Environment.NewLine);
            Iteration++;
            if (Iteration > 100)
            {
                lstSetData.Add(new SetDataInfo(DatabaseType.MainDatabase, FCADBQueries.LANRERIASetQuerySubType.SaveMiscQuery, new QueryParamML(ParamTypeML.Query, InQuery.ToString())));
                InQuery.Clear();
                Iteration = 1;
            }
        }

        /// <summary>
        /// Saves the statements one by one and counts those saved.
        /// </summary>
        internal static int SaveList(APIExtendedData apiData, List<SetDataInfo> lstSetData)
        {
            int saved = 0;
            if (lstSetData == null)
            {
                return saved;
            }
            foreach (SetDataInfo item in lstSetData)
            {
                LANRERIAServiceRetObject ret = LANRERIAWebDataUtility.SetData(apiData, item);
                if (ret != null && ret.ReturnCode == LANRERIAServiceError.OK)
                {
                    saved++;
                }
            }
            return saved;
        }
    }
}
