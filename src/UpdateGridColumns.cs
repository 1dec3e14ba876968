/*
 * Builds the column layout for two kinds of grid, chosen by an FCAUIGridGroup value: one list of
 * GridColumn definitions for LEDGER and another for INVENTORY, with null for every other value.
 * The single private method GetColumns holds all of its data inline, so each call constructs new
 * GridColumn objects in the declared order and keeps no state between calls. Each entry passes two
 * strings, a column type, a decimal subtype, an integer, a flag, an alignment, another flag, a
 * further integer and a last flag. The order of the entries is the only ordering the method gives
 * its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using FCAIntUtility;
using StackExchange.Redis;
using System.Net.Http;
using System.Security.Cryptography;
using System.Runtime.InteropServices.ComTypes;

namespace SyreZa
{
    static internal partial class UpdateGridColumns
    {
        /// <summary>
        /// Returns a new list on each call for LEDGER or INVENTORY and null for anything else, so
        /// the caller must test for null before iterating. Because the lists are rebuilt every
        /// time, a caller may add, remove or edit entries without changing what the next call
        /// returns, at the cost of allocating every GridColumn again. Being private, it can only be
        /// reached from code inside UpdateGridColumns, including its other partial declarations.
        /// </summary>
        static private List<GridColumn> GetColumns(FCAIntUtility.FCAUIGridGroup GroupType)
        {
            // Only two cases return a list. Any other value, including an integer cast to the enum
            // that matches none of its named members, reaches the default branch and then the
            // final return null.
            switch (GroupType)
            {
                // Ledger layout. In most entries the two strings are equal, but some differ:
                // LedgerAttribute1 through LedgerAttribute10 carry Attribute1 through Attribute10
                // as their second string, TDSGrossAmount carries GrossAmount, TDSSurcharge carries
                // Surcharge, TDSScess carries Scess and TotalTDS carries NetTDS. Code that finds a
                // column by name must therefore use whichever of the two strings it is matched
                // against.
                case FCAUIGridGroup.LEDGER:
                    // Most entries are String with NonMonetary. Among the decimal entries,
                    // FCAmount is Monetary, DrAmount, CrAmount and the TDS columns ending in
                    // Amount use QTY, and ConversionRate alone has SubColumnType.Rate and 5 in the
                    // second-to-last argument, where every other ledger entry has 0. The integer
                    // after the subtype is 0 for MultiDetail, the PaymentAdvice and ClaimForm ID
                    // columns, FinancialOpening and ClearingDate, and between 50 and 200
                    // elsewhere. The initializer ends without a trailing comma, so appending an
                    // entry needs a comma after ClearingDate.
                    return new List<GridColumn>{
                                    new GridColumn("Ledger","Ledger", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 200 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("SubLedger_Party","SubLedger_Party", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 150 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("DC","DC", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 50 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("Currency","Currency", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 150 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("ChequeNo","ChequeNo", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("ChequeDate","ChequeDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("FCAmount","FCAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("ConversionRate","ConversionRate", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false, FCAColumnAlignment.AllowCenter,false,5,false ),
                                    new GridColumn("DrAmount","DrAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.QTY, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("CrAmount","CrAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.QTY, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),

                                    new GridColumn("Narration","Narration", FCAIntUserControl.FCAGridColumnType.LargeString, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("SubParty","SubParty", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 150 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("Employee","Employee", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 150 , false, FCAColumnAlignment.AllowLeft,false,0,false ),

                                    new GridColumn("LedgerAttribute1","Attribute1", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute2","Attribute2", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute3","Attribute3", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute4","Attribute4", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute5","Attribute5", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute6","Attribute6", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute7","Attribute7", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute8","Attribute8", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute9","Attribute9", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("LedgerAttribute10","Attribute10", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("BankReference","BankReference", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("Benificiery","Benificiery", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("Fluctuation","Fluctuation", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),

                                    new GridColumn("TDSSection","TDSSection", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("TDSGL","TDSGL", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("TDSSL","TDSSL", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("TDSGrossAmount","GrossAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.QTY, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TDSRate","TDSRate", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TDSRateAmount","TDSRateAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.QTY, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TDSSurcharge","Surcharge", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("TDSSurchargeAmount","SurchargeAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.QTY, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TDSEDU","TDSEDU", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TDSEDUAmount","TDSEDUAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.QTY, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TDSScess","Scess", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TDSScessAmount","ScessAmount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.QTY, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("TotalTDS","NetTDS", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),

                                    new GridColumn("MultiDetail","MultiDetail", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 0 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("PaymentAdviceNo","PaymentAdviceNo", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("PaymentAdviceID","PaymentAdviceID", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 0 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("PaymentAdviceDate","PaymentAdviceDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 50 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("PaymentAdviceDetailID","PaymentAdviceDetailID", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 0 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("ClaimFormNo","ClaimFormNo", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("ClaimFormID","ClaimFormID", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 0 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("ClaimFormDate","ClaimFormDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("ClaimFormDetailID","ClaimFormDetailID", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 0 , false, FCAColumnAlignment.AllowCenter,false,0,false ),
                                    new GridColumn("FinancialOpening","FinancialOpening", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 0 , false, FCAColumnAlignment.AllowCenter,false,0,false ),

                                    new GridColumn("LedgerCode","LedgerCode", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("SubLedger_PartyCode","SubLedger_PartyCode", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft,false,0,false ),
                                    new GridColumn("ClearingDate","ClearingDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary 	, 0 , false, FCAColumnAlignment.AllowLeft,false,0,false )
                                };
                // Inventory layout, far longer than the ledger one. Here too some second strings
                // differ from the first. Extin10 comes first with Party, while Extin1 to Extin9
                // keep their own names. ItemGroup and ItemSubGroup carry Group and SubGroup, and
                // StkQty carries KG. The ParentDoc, GrandParentDoc, GrandParent2Doc and
                // GrandParent3Doc pairs carry DispatchNo and DispatchDate, OrderNo and OrderDate,
                // AgainstBillNo and AgainstBillDate, and AgainstDocNo and AgainstDocDate.
                case FCAUIGridGroup.INVENTORY:
                    // Most entries follow the pattern false, alignment, false, 0, false. The
                    // exceptions are these: PromotionDiscount1 and CardDiscount alone have true as
                    // the first flag, and both also have 0 as the integer after the subtype.
                    // MannualSequence, the final entry, alone has true as the second flag. The
                    // entries from Misc1_Per to STaxSHECess_Per pair SubColumnType.Rate with 2 in
                    // the ninth argument, while JwlPrdWastagePer is Monetary with 0. Most quantity
                    // and weight columns use ConvFactor, and ItemCostPrice is declared as a String
                    // column with a Monetary subtype.
                    return new List<GridColumn>{
            new GridColumn("Extin10","Party" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),

            new GridColumn("ItemGroup" , "Group"        , FCAIntUserControl.FCAGridColumnType.String    , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false     , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("ItemSubGroup" , "SubGroup"  , FCAIntUserControl.FCAGridColumnType.String    , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false     , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("Item", "Item", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 150 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
            new GridColumn("ItemCode", "ItemCode", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),

            new GridColumn("Unit", "Unit", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 75 , false, FCAColumnAlignment.AllowLeft, false, 0, false),

            new GridColumn("DocQty", "DocQty", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor, 75 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
            new GridColumn("ProcessQty", "ProcessQty", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor, 75 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
            new GridColumn("Rate", "Rate", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary, 75 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
            new GridColumn("Amount", "Amount", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary, 100 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
            new GridColumn("SubItem", "SubItem", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
            new GridColumn("MultiDetail", "MultiDetail", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
            new GridColumn("MDet1", "MDet1", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("UPC", "UPC", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("MDet2", "MDet2", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("MDet3", "MDet3", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("RITag", "RITag", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 0 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("MDBarcode", "MDBarcode", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),

                new GridColumn("StkQty", "KG", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor, 75 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
            new GridColumn("GPackUnit", "GPackUnit", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 75 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("GPackQty", "GPackQty", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor, 75 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
                new GridColumn("PackUnit", "PackUnit", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 75 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("PackQty", "PackQty", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor, 75 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
                new GridColumn("MRP", "MRP", FCAIntUserControl.FCAGridColumnType.Decimal, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary, 75 , false, FCAColumnAlignment.AllowCenter, false, 0, false),
                new GridColumn("ParentDocNo", "DispatchNo", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("ParentDocDate", "DispatchDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("GrandParentDocNo", "OrderNo", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("GrandParentDocDate", "OrderDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("GrandParent2DocNo", "AgainstBillNo", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("GrandParent2DocDate", "AgainstBillDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("GrandParent3DocNo", "AgainstDocNo", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("GrandParent3DocDate", "AgainstDocDate", FCAIntUserControl.FCAGridColumnType.Date, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),

                new GridColumn("PrintName", "PrintName", FCAIntUserControl.FCAGridColumnType.LargeString, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                            new GridColumn("WareHouse", "WareHouse", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet1", "SubDet1", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet2", "SubDet2", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet3", "SubDet3", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet4", "SubDet4", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet5", "SubDet5", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet6", "SubDet6", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet7", "SubDet7", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet8", "SubDet8", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet9", "SubDet9", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),
                new GridColumn("SubDet10", "SubDet10", FCAIntUserControl.FCAGridColumnType.String, FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary, 100 , false, FCAColumnAlignment.AllowLeft, false, 0, false),

new GridColumn("Extin1", "Extin1" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Extin2", "Extin2" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Extin3", "Extin3" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("Extin4", "Extin4" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("Extin5", "Extin5" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("Extin6", "Extin6" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("Extin7", "Extin7" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("Extin8", "Extin8" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("Extin9", "Extin9" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("PostingGL","PostingGL" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false               , FCAColumnAlignment.AllowLeft,false,0,false),
new GridColumn("PostingSL" , "PostingSL"    , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false               , FCAColumnAlignment.AllowLeft,false,0,false),

new GridColumn("GrossWt","GrossWt",FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 75 , false                        , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("TareWt" , "TareWt"       , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 75 , false                        , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("NetWt" , "NetWt"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 75 , false                        , FCAColumnAlignment.AllowCenter,false,0,false),

new GridColumn("TaxCode","TaxCode" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("EffectiveRate" , "EffectiveRate"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 75 , false                  , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("ItemCostPrice" , "ItemCostPrice"  , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 75 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),

new GridColumn("Remark","Remark" , FCAIntUserControl.FCAGridColumnType.LargeString , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("Misc1" , "Misc1"            , FCAIntUserControl.FCAGridColumnType.Decimal ,FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                      , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc2" , "Misc2"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc3" , "Misc3"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc4" , "Misc4"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
             new GridColumn("SHECess" , "SHECess"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc5" , "Misc5"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc6" , "Misc6"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                     , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc7" , "Misc7"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                     , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc8" , "Misc8"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc9" , "Misc9"            , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Misc10" , "Misc10"          , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("BED" , "BED"                , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                     , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("EDUCess" , "EDUCess"        , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("AED", "AED"                 , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Discount1" , "Discount1"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Discount2" , "Discount2"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("PromotionDiscount1","PromotionDiscount1"  , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , true                      , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("CardDiscount" , "CardDiscount"          , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , true                        , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("TaxAmount" , "TaxAmount"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Surcharge" , "Surcharge"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("ServiceTax" , "ServiceTax"  , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("STaxEDUCess" , "STaxEDUCess", FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                   , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("STaxSHECess" , "STaxSHECess", FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                   , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("NetClaimed","NetClaimed"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Assessible","Assessible"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Taxable" ,"Taxable"         , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Claimed","Claimed"          , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Advance","Advance"          , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Retention1","Retention1"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("Retention2","Retention2"    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("RetentionOther","RetentionOther"  , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("RoundOff","RoundOff"        , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("TCS","TCS"                  , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),

new GridColumn("CenVATAssissable","CenVATAssissable" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("CustomBCD","CustomBCD"              , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                      , FCAColumnAlignment.AllowLeft,false,0,false),

            new GridColumn("CenVATBED","CenVATBED"              , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("CenVATEDU","CenVATEDU"                    , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("CenVATSHECess","CenVATSHECess"      , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("CenVATAED","CenVATAED"              , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("CustomEDU","CustomEDU"              , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                     , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("CustomSCess","CustomSCess"        , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                      , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("ServiceRawInfo","ServiceRawInfo"  , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                     , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("ServiceFinishInfo","ServiceFinishInfo"    , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("Lookup","Lookup"                  , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("InventoryUnit","InventoryUnit"    , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),

            new GridColumn("OrderScheduling","OrderScheduling", FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),

            new GridColumn("ItemGroupCode" , "ItemGroupCode", FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false     , FCAColumnAlignment.AllowLeft,false,0,false),
new GridColumn("ItemSubGroupCode" , "ItemSubGroupCode" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false     , FCAColumnAlignment.AllowLeft,false,0,false),
new GridColumn("SubItemCode" , "SubItemCode"  , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false     , FCAColumnAlignment.AllowLeft,false,0,false),
   new GridColumn("Misc1_Per","Misc1_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc2_Per","Misc2_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc3_Per","Misc3_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc4_Per","Misc4_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc5_Per","Misc5_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc6_Per","Misc6_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc7_Per","Misc7_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc8_Per","Misc8_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc9_Per","Misc9_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Misc10_Per","Misc10_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("BED_Per","BED_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("EDUCess_Per","EDUCess_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("SHECess_Per","SHECess_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("AED_Per","AED_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Discount1_Per","Discount1_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
new GridColumn("Discount2_Per","Discount2_Per"  , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
        new GridColumn("PromotionDiscount1_Per","PromotionDiscount1_Per", FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),

        new GridColumn("CardDiscount_Per","CardDiscount_Per" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
            new GridColumn("ServiceTax_Per","ServiceTax_Per"  , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
            new GridColumn("STaxEDUCess_Per","STaxEDUCess_Per", FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
            new GridColumn("STaxSHECess_Per","STaxSHECess_Per", FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Rate, 100 , false                    , FCAColumnAlignment.AllowCenter,false,2,false),
            new GridColumn("MapCode" , "MapCode", FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false     , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("AgainstActivity" , "AgainstActivity" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 100 , false     , FCAColumnAlignment.AllowLeft,false,0,false),

            new GridColumn("JweleryLotNo","JweleryLotNo" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
              new GridColumn("JwlMetalWeightGms","JwlMetalWeightGms" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlMetalRate","JwlMetalRate" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlMetalAmount","JwlMetalAmount" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
              new GridColumn("JwlDiamondWeightCts","JwlDiamondWeightCts" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlDiamondWeightGms","JwlDiamondWeightGms" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
              new GridColumn("JwlDiamondAmount","JwlDiamondAmount" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
              new GridColumn("JwlColorStoneWeightCts","JwlColorStoneWeightCts" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlColorStoneWeightGms","JwlColorStoneWeightGms" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlColorStoneAmount","JwlColorStoneAmount" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlOtherWeightGms","JwlOtherWeightGms" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlOtherRate","JwlOtherRate" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlOtherAmount","JwlOtherAmount" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
              new GridColumn("JwlLabourWeightGms","JwlLabourWeightGms" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlLaborType","JwlLaborType" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
              new GridColumn("JwlLabourRate","JwlLabourRate" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlLabourAmount","JwlLabourAmount" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlGrossWeightGms","JwlGrossWeightGms" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlNos","JwlNos" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlGrossAmount","JwlGrossAmount" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
              new GridColumn("JwlStoneDetail","JwlStoneDetail" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
              new GridColumn("JwlSetDetail","JwlSetDetail" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
              new GridColumn("JwlPrdGrossWeight","JwlPrdGrossWeight" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlPrdOtherWeight","JwlPrdOtherWeight" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlPrdNetWeight","JwlPrdNetWeight" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
              new GridColumn("JwlPrdWastagePer","JwlPrdWastagePer" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 0 , false                , FCAColumnAlignment.AllowCenter,false,0,false),
            new GridColumn("JwlPrdWastageWeight","JwlPrdWastageWeight" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 0 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
              new GridColumn("JwlJobCard","JwlJobCard" , FCAIntUserControl.FCAGridColumnType.String , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.NonMonetary , 0 , false                    , FCAColumnAlignment.AllowLeft,false,0,false),
            new GridColumn("JwlRoundOff","JwlRoundOff" , FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.Monetary , 100 , false                    , FCAColumnAlignment.AllowCenter,false,0,false),
new GridColumn("MannualSequence" , "MannualSequence", FCAIntUserControl.FCAGridColumnType.Decimal , FCAIntUserControl.FCAGridViewDecimalColumn.SubColumnType.ConvFactor , 75 , false     , FCAColumnAlignment.AllowCenter,true,0,false)
                };

                    // Every group other than LEDGER and INVENTORY comes here. Break leaves the
                    // switch instead of returning, so control goes on to the return null that
                    // follows it.
                    default:
                        // No list is built on this path, so an unsupported group allocates no
                        // GridColumn objects.
                        break;
                }
                // An unsupported group gets null, not an empty list. A caller that iterates or
                // counts the result without checking for null throws a NullReferenceException.
                return null;
        }

    }
}
