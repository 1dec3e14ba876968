/*
 * Builds the default column layout for one web data grid and returns it as a dictionary keyed by
 * column key. Each entry is added through AddGridColumn, a member of this class, in a fixed order.
 * GetDefaultGridConfiguration chooses the list of calls from the grid value it is given. The
 * OrderSchedule, OtherOrderSchedule, PO, ItemSelection and Ledger grids each have their own case.
 * Every other grid value is routed by the family that LANRERIAConvert.GetMainGridType reports for
 * it. The menu value matters only for the order schedule grid, and no state outlives a call,
 * because each call starts from a new, empty dictionary.
 */
using LANRERIAIntUtility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq;

namespace SyreZa
{
    internal static partial class LANRERIAWebGridColumns
    {
        /// <summary>
        /// Returns a new dictionary of default column settings for GridType. VType is read only
        /// inside the OrderSchedule case, so for every other grid any menu value gives the same
        /// result. GridType is matched against the explicit cases first, and only values without a
        /// case of their own reach the family lookup in the default branch. If a grid value's
        /// family is not RawFinish, RMMaterial or Voucher, it falls through both switches. The
        /// caller then gets the empty dictionary back rather than null, which means zero default
        /// columns and no exception from this method.
        /// </summary>
        internal static Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> GetDefaultGridConfiguration(LANRERIAMenuMaster VType, FCAUIGrid GridType)
        {
            // Created once per call and passed as the target to every AddGridColumn call below.
            // This method only hands it on and never reads or removes anything from it. The same
            // instance is returned at the end, so whatever AddGridColumn stores in it is exactly
            // what the caller receives.
            Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo> DefaultData = new Dictionary<string, LANRERIAWebDataGridViewConfigurationInfo>();
            // Exactly one branch of this switch runs per call. The four order and item cases spell
            // their keys as string literals, so a key such as ItemGroup is written out again in
            // each case. Editing it in one case leaves the others unchanged. The Ledger case and
            // the family lists build most keys through LANRERIAConvert.ToString on enum members,
            // so those keys are only as fixed as that conversion.
            switch (GridType)
            {
                #region OrderScheduling       

                // Worked count for this case: 41 AddGridColumn calls from Sequence to
                // ItemAttribute10, or 44 when VType is OpenOrderSchedule. Every entry except
                // Sequence is a Lookup with sub type None. That includes Quantity, LeadDays and
                // the AlternateItem rate and value entries, which differ from the text entries
                // only by their Right alignment. No entry in this case carries a numeric sub type
                // such as Decimal or Amount.
                case FCAUIGrid.OrderSchedule:
                    // Sequence is the key and Seq the second string, the only entry in this case
                    // whose two strings differ. It is the only Calculate column here and passes
                    // three trailing arguments: 0, false and true. The same trio appears for
                    // Sequence in OtherOrderSchedule and for MannualSequence in the RawFinish
                    // family, and nowhere else in this method. Changing how those trailing
                    // arguments are used affects all three calls alike.
                    AddGridColumn(DefaultData, "Sequence", "Seq", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.None, 70, LANRERIAColumnAlignment.Left, 0, false, true);
                    // Operation exists only in this case, so the OtherOrderSchedule layout has no
                    // Operation key. Code that asks the other order schedule grid for an Operation
                    // column finds no default entry for it.
                    AddGridColumn(DefaultData, "Operation", "Operation", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // The ten entries from ItemGroup through Unit recur in the same order, with
                    // the same literal keys and settings, in OtherOrderSchedule, PO and
                    // ItemSelection. The RawFinish and RMMaterial families use Group and SubGroup
                    // as their second strings and take their keys from LANRERIAConvert.ToString.
                    // Their keys therefore match these literals only if that conversion returns
                    // the same text.
                    AddGridColumn(DefaultData, "ItemGroup", "ItemGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemGroupCode", "ItemGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroup", "ItemSubGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroupCode", "ItemSubGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Item", "Item", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemCode", "ItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "MappingCode", "MappingCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItem", "SubItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItemCode", "SubItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Unit", "Unit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // Quantity is registered as a Lookup with Right alignment rather than as a
                    // Calculate column. The same holds for Quantity in OtherOrderSchedule, PO and
                    // ItemSelection, while PO registers its Rate and Amount as Calculate with the
                    // Decimal sub type.
                    AddGridColumn(DefaultData, "Quantity", "Quantity", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    // LeadDays appears only in this case. OtherOrderSchedule puts CostAllocation
                    // in the matching position right after Quantity, so the two order schedule
                    // layouts diverge at this point.
                    AddGridColumn(DefaultData, "LeadDays", "LeadDays", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    // UPC follows the quantity entries here, in OtherOrderSchedule and in PO.
                    // ItemSelection has no UPC entry at all.
                    AddGridColumn(DefaultData, "UPC", "UPC", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // SubDet1 to SubDet10 are ten entries that differ only in their number. The
                    // same ten literal keys recur in OtherOrderSchedule, PO and ItemSelection. The
                    // RawFinish and RMMaterial families add ten more under keys from
                    // LANRERIAConvert.ToString, which need not equal these literals.
                    AddGridColumn(DefaultData, "SubDet1", "SubDet1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet2", "SubDet2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet3", "SubDet3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet4", "SubDet4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet5", "SubDet5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet6", "SubDet6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet7", "SubDet7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet8", "SubDet8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet9", "SubDet9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet10", "SubDet10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // Remark is a Lookup here and in OtherOrderSchedule. The RawFinish and
                    // RMMaterial families register their own Remark as LargeText. Since every case
                    // makes its own call, a change to one Remark entry does not reach the others.
                    AddGridColumn(DefaultData, "Remark", "Remark", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // The five AlternateItem entries exist only in this case. Four are right
                    // aligned and AlternateItemFor is left aligned. All five are Lookup with sub
                    // type None, so none gets a numeric sub type like the Decimal that PO passes
                    // for Rate and Amount.
                    AddGridColumn(DefaultData, "AlternateItemRMRate", "AlternateItemRMRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "AlternateItemProcess", "AlternateItemProcess", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "AlternateItemProcessRate", "AlternateItemProcessRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "AlternateItemProcessValue", "AlternateItemProcessValue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "AlternateItemFor", "AlternateItemFor", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // ItemAttribute1 to ItemAttribute10 close the shared list of both order
                    // schedule grids, with identical literal keys in OtherOrderSchedule. PO and
                    // ItemSelection have no ItemAttribute entries.
                    AddGridColumn(DefaultData, "ItemAttribute1", "ItemAttribute1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute2", "ItemAttribute2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute3", "ItemAttribute3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute4", "ItemAttribute4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute5", "ItemAttribute5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute6", "ItemAttribute6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute7", "ItemAttribute7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute8", "ItemAttribute8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute9", "ItemAttribute9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute10", "ItemAttribute10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);

                    // This is the only place VType is compared. When it equals OpenOrderSchedule,
                    // the three calls below run after ItemAttribute10, so they are the last
                    // entries added for this grid. With any other VType, including one that has
                    // nothing to do with order scheduling, the case ends after its 41 common
                    // calls.
                    if (VType == LANRERIAMenuMaster.OpenOrderSchedule)
                    {
                        // MadeIn is added only for the OpenOrderSchedule menu and appears in no
                        // other layout in this method.
                        AddGridColumn(DefaultData, "MadeIn", "MadeIn", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                        // FinishAttributeWiseDetail and FinishSizeWiseQtyDetail after it are the
                        // only two entries in the whole method registered as ControlButton. Every
                        // other entry is Lookup, Calculate, LargeText or Date.
                        AddGridColumn(DefaultData, "FinishAttributeWiseDetail", "FinishAttributeWiseDetail", LANRERIAWebGridColumnType.ControlButton, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                        AddGridColumn(DefaultData, "FinishSizeWiseQtyDetail", "FinishSizeWiseQtyDetail", LANRERIAWebGridColumnType.ControlButton, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    }
                    // C# rejects a non-empty case section whose end can be reached and run into
                    // the next label, so this break is required. It ends the case on both paths of
                    // the VType test above.
                    break;
                // OtherOrderSchedule makes 35 calls, and VType has no effect on it. The list is
                // the OrderSchedule list without Operation, LeadDays and the five AlternateItem
                // entries, with CostAllocation added after Quantity. It never gets the three
                // OpenOrderSchedule extras, even when that menu value is passed.
                case FCAUIGrid.OtherOrderSchedule:
                    // This Sequence call is the same as the one in OrderSchedule: key Sequence,
                    // second string Seq, Calculate, and trailing 0, false and true. The two calls
                    // are written out separately, so changing one leaves the other as it is.
                    AddGridColumn(DefaultData, "Sequence", "Seq", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.None, 70, LANRERIAColumnAlignment.Left, 0, false, true);
                    AddGridColumn(DefaultData, "ItemGroup", "ItemGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemGroupCode", "ItemGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroup", "ItemSubGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroupCode", "ItemSubGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Item", "Item", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemCode", "ItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "MappingCode", "MappingCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItem", "SubItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItemCode", "SubItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Unit", "Unit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Quantity", "Quantity", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    // CostAllocation is the only entry in this case that OrderSchedule lacks. Like
                    // Quantity before it, it is right aligned but registered as a Lookup with sub
                    // type None.
                    AddGridColumn(DefaultData, "CostAllocation", "CostAllocation", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "UPC", "UPC", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet1", "SubDet1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet2", "SubDet2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet3", "SubDet3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet4", "SubDet4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet5", "SubDet5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet6", "SubDet6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet7", "SubDet7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet8", "SubDet8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet9", "SubDet9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet10", "SubDet10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Remark", "Remark", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // These ItemAttribute entries match OrderSchedule's one for one in key, type
                    // and alignment. They are the last calls of this case, and no conditional
                    // entries follow them.
                    AddGridColumn(DefaultData, "ItemAttribute1", "ItemAttribute1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute2", "ItemAttribute2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute3", "ItemAttribute3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute4", "ItemAttribute4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute5", "ItemAttribute5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute6", "ItemAttribute6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute7", "ItemAttribute7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute8", "ItemAttribute8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute9", "ItemAttribute9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemAttribute10", "ItemAttribute10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    break;
                #endregion


                #region PO                
                // PO makes 33 calls and has no Sequence entry, so nothing here passes the 0,
                // false, true trailing arguments. After the item chain and Quantity come Rate and
                // Amount as Calculate columns, then UPC, Rack, Bin and the two UniqueSerial
                // entries. The GPack and Pack pairs, the SubDet block and MultiDetail follow.
                // VType is ignored.
                case FCAUIGrid.PO:
                    // The first eleven calls, from ItemGroup to Quantity, match the order schedule
                    // cases exactly in key, type, sub type, numeric argument and alignment.
                    AddGridColumn(DefaultData, "ItemGroup", "ItemGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemGroupCode", "ItemGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroup", "ItemSubGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroupCode", "ItemSubGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Item", "Item", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemCode", "ItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "MappingCode", "MappingCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItem", "SubItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItemCode", "SubItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Unit", "Unit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Quantity", "Quantity", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    // Rate and Amount are the only Calculate columns here besides the two pack
                    // quantities, and both use the Decimal sub type. Rate passes 75 in the numeric
                    // position and Amount passes 100. The RawFinish and RMMaterial families use
                    // the same pair of values for their own Rate and Amount entries.
                    AddGridColumn(DefaultData, "Rate", "Rate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "Amount", "Amount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "UPC", "UPC", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // Rack and Bin here are plain Lookup columns with literal keys. The RawFinish
                    // and RMMaterial families also have Rack and Bin, preceded by RackBinIssue and
                    // keyed through LANRERIAConvert.ToString.
                    AddGridColumn(DefaultData, "Rack", "Rack", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Bin", "Bin", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // UniqueSerialNo and UniqueSerialValue exist only in PO. The item families
                    // register a single ItemUniqueSerialNo entry instead.
                    AddGridColumn(DefaultData, "UniqueSerialNo", "UniqueSerialNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "UniqueSerialValue", "UniqueSerialValue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // GPackUnit and PackUnit are Lookup columns, and each is followed by its
                    // quantity as a Calculate column with the AmountInteger sub type. All four
                    // pass 75 in the numeric position. The same four entries appear with the same
                    // settings in the RawFinish and RMMaterial families, where they sit after
                    // PackingType.
                    AddGridColumn(DefaultData, "GPackUnit", "GPackUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "GPackQty", "GPackQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "PackUnit", "PackUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "PackQty", "PackQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);                    
                    // The SubDet block here comes after the pack entries, while in the order
                    // schedule cases it follows UPC. The keys are the same ten literals, so only
                    // the order of additions differs.
                    AddGridColumn(DefaultData, "SubDet1", "SubDet1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet2", "SubDet2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet3", "SubDet3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet4", "SubDet4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet5", "SubDet5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet6", "SubDet6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet7", "SubDet7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet8", "SubDet8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet9", "SubDet9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet10", "SubDet10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    // MultiDetail closes the PO list. RawFinish, RMMaterial and Voucher each
                    // register their own MultiDetail under an enum-derived key. The other explicit
                    // cases, including Ledger, have none.
                    AddGridColumn(DefaultData, "MultiDetail", "MultiDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    break;

                #endregion
                #region Item Selection

                // This is the shortest explicit layout at 21 calls: the ten-entry item chain,
                // Quantity and the ten SubDet entries. All of them are Lookup with sub type None
                // and 100 in the numeric position. There is no Calculate column and no Sequence,
                // Rate, Amount, UPC or Remark entry, and VType is ignored.
                case FCAUIGrid.ItemSelection:
                    AddGridColumn(DefaultData, "ItemGroup", "ItemGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemGroupCode", "ItemGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroup", "ItemSubGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemSubGroupCode", "ItemSubGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Item", "Item", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "ItemCode", "ItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "MappingCode", "MappingCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItem", "SubItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubItemCode", "SubItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Unit", "Unit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "Quantity", "Quantity", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                    AddGridColumn(DefaultData, "SubDet1", "SubDet1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet2", "SubDet2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet3", "SubDet3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet4", "SubDet4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet5", "SubDet5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet6", "SubDet6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet7", "SubDet7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet8", "SubDet8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet9", "SubDet9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, "SubDet10", "SubDet10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    break;
                #endregion

                #region Voucher

                // Ledger has its own case, so it is never passed to GetMainGridType and never
                // receives the longer Voucher family list. Both lists take their keys from
                // LedgerEnumGridInt. This case makes 20 calls: the ledger, party and currency
                // lookups, ConversionRate, DC, FCAmount, Amount, Employee and ten attribute
                // lookups.
                case FCAUIGrid.Ledger:

                    // Keys here come from LANRERIAConvert.ToString on LedgerEnumGridInt members,
                    // while the second strings are short literals. LedgerCode pairs with Ledger,
                    // PartyCode with Party, ForexCode with Currency and DebitCredit with DC. A
                    // lookup into the returned dictionary has to use the converted key, not the
                    // second string.
                    AddGridColumn(DefaultData,LANRERIAConvert.ToString(LedgerEnumGridInt.LedgerCode), "Ledger", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 200, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.SubLedgerCode), "SubLedger", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                    // Party passes 100 in the numeric position. SubLedger, SubParty, Currency and
                    // Employee pass 150, and Ledger passes 200. The Voucher family uses the same
                    // values for these six entries.
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.PartyCode), "Party", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.SubPartyCode), "SubParty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ForexCode), "Currency", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                    // ConversionRate uses the DecimalRate sub type and passes three trailing
                    // arguments: 5, false and false. The Voucher family's ConversionRate passes
                    // only 5 and leaves the last two to AddGridColumn's declared defaults. The two
                    // layouts share the key, but they match in those two settings only if the
                    // defaults are false.
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ConversionRate), "ConversionRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 5, false, false);
                    // DebitCredit comes after ConversionRate here, but before Currency in the
                    // Voucher family. Both lists hold the same settings for it, and only the order
                    // of calls differs.
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.DebitCredit), "DC", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 50, LANRERIAColumnAlignment.Left);
                    // FCAmount is Calculate with the Decimal sub type, like the Amount entry that
                    // follows it.
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.FCAmount), "FCAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                    // Amount is the one literal key in this case and is not converted from
                    // LedgerEnumGridInt. It matches only code that uses the plain text Amount. The
                    // Voucher family has no Amount entry and registers DrAmount and CrAmount
                    // instead.
                    AddGridColumn(DefaultData, "Amount", "Amount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                    // Employee passes 150 and left alignment here and in the Voucher family, but
                    // there it comes after Narration and SubParty.
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.EmployeeCode), "Employee", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                    // Attribute1 to Attribute10 use the AttributeNCode members as keys and
                    // AttributeN as second strings. Their order and settings are the same as the
                    // matching run in the Voucher family.
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute1Code), "Attribute1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute2Code), "Attribute2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute3Code), "Attribute3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute4Code), "Attribute4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute5Code), "Attribute5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute6Code), "Attribute6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute7Code), "Attribute7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute8Code), "Attribute8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute9Code), "Attribute9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute10Code), "Attribute10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                    break;

                #endregion

                #region Item
                // Every GridType not matched above lands here. It is grouped by the main grid type
                // that LANRERIAConvert.GetMainGridType returns. Several FCAUIGrid values can
                // therefore share one layout below, and any change to a family layout affects
                // every grid mapped to that family.
                default:
                    // GetMainGridType is called only for grid values without a case above. Even if
                    // FCAUIGrid.Ledger or FCAUIGrid.PO belonged to a family, they would never be
                    // routed through it. The returned family selects one of three lists, and for
                    // any other family nothing is added.
                    FCAUIMainGridType itemType = LANRERIAConvert.GetMainGridType(GridType);
                    // This switch has no default label. An unmatched family adds no columns and
                    // goes straight to the outer break, so DefaultData is returned empty.
                    switch (itemType)
                    {
                        // The RawFinish family has the largest layout, keyed through
                        // LANRERIAConvert.ToString on ItemEnumGridInt. The calls cover item
                        // identity and quantities, storage and SubDet entries, twenty Extin
                        // entries and dates such as StartDate and ClientPODate. Then come packing
                        // and weights, GL and SL pairs, Misc, tax and discount charges, and the
                        // process and production lookups. A final group is keyed by the enum's own
                        // ToString.
                        case FCAUIMainGridType.RawFinish:
                            // Lookup and RITag open the list and both pass 0 in the numeric
                            // position. So do InventoryUnit and most entries from ServiceRawInfo
                            // onward, while the entries between use 75, 100 or 150. RMMaterial
                            // opens with the same two settings.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Lookup), "Lookup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.RITag), "RITag", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            // Group and SubGroup are the second strings here, where the explicit
                            // cases use ItemGroup and ItemSubGroup. The code entries keep the
                            // ItemGroupCode and ItemSubGroupCode names in both places.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Group), "Group", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ItemGroupCode), "ItemGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubGroup), "SubGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ItemSubGroupCode), "ItemSubGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // Item passes 150 in the numeric position, the only entry in this
                            // family to do so. The other identity entries pass 100 and Unit passes
                            // 75. RMMaterial repeats these values.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Item), "Item", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ItemCode), "ItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // HSNCode follows ItemCode here and in RMMaterial. None of the
                            // explicit cases has an HSNCode entry.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.HSNCode), "HSNCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Unit), "Unit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                            // DocQty holds the position that Quantity holds in the explicit cases,
                            // but it is registered as Calculate with the AmountInteger sub type
                            // rather than as a Lookup. The Rate and Amount entries after it use
                            // Decimal.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.DocQty), "DocQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Rate), "Rate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Amount), "Amount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            // PrintName is LargeText. In this family only PrintName and Remark use
                            // LargeText, and in the whole method the only other LargeText entries
                            // are RMMaterial's same two and Narration in the Voucher family.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PrintName), "PrintName", LANRERIAWebGridColumnType.LargeText, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.WareHouse), "WareHouse", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubItem), "SubItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubItemCode), "SubItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.UPC), "UPC", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // The ten SubDet entries here are keyed through
                            // LANRERIAConvert.ToString on ItemEnumGridInt members. Their keys are
                            // whatever that conversion returns and need not equal the SubDet1 to
                            // SubDet10 literals of the explicit cases.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet1), "SubDet1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet2), "SubDet2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet3), "SubDet3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet4), "SubDet4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet5), "SubDet5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet6), "SubDet6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet7), "SubDet7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet8), "SubDet8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet9), "SubDet9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SubDet10), "SubDet10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // RackBinIssue precedes Rack and Bin. RMMaterial keeps the same three
                            // in the same order, while PO has Rack and Bin without RackBinIssue.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.RackBinIssue), "RackBinIssue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Rack), "Rack", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Bin), "Bin", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ItemUniqueSerialNo), "ItemUniqueSerialNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);

                            // Extin1 to Extin20 are twenty Lookup columns that differ only by
                            // number, and all are right aligned, unlike the left-aligned SubDet
                            // block. RMMaterial repeats the same twenty with
                            // ItemMaterialEnumGridInt keys.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin1), "Extin1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin2), "Extin2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin3), "Extin3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin4), "Extin4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin5), "Extin5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin6), "Extin6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin7), "Extin7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin8), "Extin8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin9), "Extin9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin10), "Extin10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin11), "Extin11", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin12), "Extin12", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin13), "Extin13", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin14), "Extin14", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin15), "Extin15", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin16), "Extin16", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin17), "Extin17", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin18), "Extin18", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin19), "Extin19", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Extin20), "Extin20", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);

                            // Remark here is LargeText, while the two order schedule cases
                            // register Remark as a Lookup under a literal key.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Remark), "Remark", LANRERIAWebGridColumnType.LargeText, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // StartDate, EndDate, ClientPODate, ExpectedDeliveryDate and
                            // DeliveryRequiredBy are Date columns, and Manager, ClientPO,
                            // ProposalNo and UrgencyLevel between them are Lookup. Nothing from
                            // StartDate to AssetDepericiation exists in RMMaterial, which goes
                            // from Remark straight to MultiDetail.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.StartDate), "StartDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.EndDate), "EndDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Manager), "Manager", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ClientPO), "ClientPO", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ClientPODate), "ClientPODate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProposalNo), "ProposalNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ExpectedDeliveryDate), "ExpectedDeliveryDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.DeliveryRequiredBy), "DeliveryRequiredBy", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.UrgencyLevel), "UrgencyLevel", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // ExtraTolerencePer is Calculate with the DecimalRate sub type, but
                            // unlike the Misc and Discount percentage entries it passes no
                            // trailing 2. That argument therefore takes whatever default
                            // AddGridColumn declares.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ExtraTolerencePer), "ExtraTolerencePer", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AssetNo), "AssetNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // AssetGrossValue uses the Amount sub type, while AssetNo and
                            // AssetDepericiation around it are Lookup with sub type None.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AssetGrossValue), "AssetGrossValue", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AssetDepericiation), "AssetDepericiation", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.MultiDetail), "MultiDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // MRP and BilledQty are Calculate with Decimal, and ShortExcess is
                            // Calculate with AmountInteger. All three pass 75, and RMMaterial
                            // repeats the three with the same settings.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.MRP), "MRP", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.BilledQty), "BilledQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ShortExcess), "ShortExcess", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingType), "PackingType", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.GPackUnit), "GPackUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.GPackQty), "GPackQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackUnit), "PackUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackQty), "PackQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            // GrossWt, TareWt and NetWt are registered with AmountInteger. That is
                            // the sub type used for DocQty, StkQty and the pack quantities, rather
                            // than the Decimal used for Rate and Amount.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.GrossWt), "GrossWt", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.TareWt), "TareWt", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.NetWt), "NetWt", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            // InventoryUnit passes 0 in the numeric position, unlike Unit, which
                            // passes 75. StkQty after it passes 75, as DocQty does.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.InventoryUnit), "InventoryUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.StkQty), "StkQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.RateCalculateOn), "RateCalculateOn", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // ParentDocDetail, ParentPendingQty and ParentTotalQty are all Lookup
                            // with sub type None and left alignment, including the two quantity
                            // entries. RMMaterial has ParentRFID where this family has
                            // ParentTotalQty.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ParentDocDetail), "ParentDocDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ParentPendingQty), "ParentPendingQty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ParentTotalQty), "ParentTotalQty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ParentDocNo), "ParentDocNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ParentDocDate), "ParentDocDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // Posting, Inventory, COS and WIP each come as a GL entry followed by
                            // an SL entry, eight Lookup columns in all. The same eight, in the
                            // same order, end the RMMaterial list.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PostingGL), "PostingGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PostingSL), "PostingSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.InventoryGL), "InventoryGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.InventorySL), "InventorySL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.COSGL), "COSGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.COSSL), "COSSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.WIPGL), "WIPGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.WIPSL), "WIPSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // Claimed is Calculate with Decimal and passes 100, the same settings
                            // as the Misc amounts that follow.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Claimed), "Claimed", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            // Misc1 to Misc10 form ten pairs on adjacent calls. Each _Per entry is
                            // Calculate with DecimalRate and a trailing 2, and the amount after it
                            // is Calculate with Decimal and no trailing argument. For example,
                            // Misc3_Per is immediately followed by Misc3 with identical type,
                            // numeric argument and alignment, differing only in sub type and that
                            // trailing 2.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc1_Per), "Misc1_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc1), "Misc1", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc2_Per), "Misc2_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc2), "Misc2", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc3_Per), "Misc3_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc3), "Misc3", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc4_Per), "Misc4_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc4), "Misc4", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc5_Per), "Misc5_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc5), "Misc5", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc6_Per), "Misc6_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc6), "Misc6", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc7_Per), "Misc7_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc7), "Misc7", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc8_Per), "Misc8_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc8), "Misc8", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc9_Per), "Misc9_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc9), "Misc9", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc10_Per), "Misc10_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Misc10), "Misc10", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            // TaxCode is a Lookup. Taxable, TaxRate, TaxAmount, CessRate and Cess
                            // after it are Calculate: the rates use DecimalRate with a trailing 2,
                            // and Taxable and the amounts use the Amount sub type. The Misc and
                            // Discount amounts use Decimal instead.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.TaxCode), "TaxCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Taxable), "Taxable", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.TaxRate), "TaxRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.TaxAmount), "TaxAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CessRate), "CessRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Cess), "Cess", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            // Discount1 and Discount2 follow the Misc pattern: a DecimalRate
                            // percentage with a trailing 2, then a Decimal amount passing 100.
                            // PromotionDiscount1 and CardDiscount have the same percentage
                            // settings, but their amount entries pass 0 where Discount1 and
                            // Discount2 pass 100.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Discount1_Per), "Discount1_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Discount1), "Discount1", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Discount2_Per), "Discount2_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Discount2), "Discount2", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PromotionDiscount1_Per), "PromotionDiscount1_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PromotionDiscount1), "PromotionDiscount1", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 0, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CardDiscount_Per), "CardDiscount_Per", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CardDiscount), "CardDiscount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 0, LANRERIAColumnAlignment.Right);
                            // TCS is a Lookup with sub type None passing 0, placed among the
                            // charge columns. RoundOff, Advance, Retention1, Retention2,
                            // RetentionOther and NetAmount after it are all Calculate with the
                            // Decimal sub type.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.TCS), "TCS", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.RoundOff), "RoundOff", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Advance), "Advance", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Retention1), "Retention1", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Retention2), "Retention2", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.RetentionOther), "RetentionOther", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.NetAmount), "NetAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);

                            // CGST, SGST and IGST each get four calls of the same shape. GL and SL
                            // are Lookup entries, the rate is Calculate with DecimalRate and a
                            // trailing 2, and the amount is Calculate with the Amount sub type.
                            // The three blocks differ only in their enum members and second
                            // strings.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CGSTGL), "CGSTGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CGSTSL), "CGSTSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CGSTRate), "CGSTRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CGSTAmount), "CGSTAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);

                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SGSTGL), "SGSTGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SGSTSL), "SGSTSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SGSTRate), "SGSTRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.SGSTAmount), "SGSTAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);

                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.IGSTGL), "IGSTGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.IGSTSL), "IGSTSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.IGSTRate), "IGSTRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 2);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.IGSTAmount), "IGSTAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);                            

                            // ProcessQty is Calculate with AmountInteger and EffectiveRate is
                            // Calculate with Decimal, both passing 75. ItemCostPrice after them is
                            // the only Lookup in the method whose sub type is not None; it carries
                            // Decimal.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProcessQty), "ProcessQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.EffectiveRate), "EffectiveRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ItemCostPrice), "ItemCostPrice", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Assessible), "Assessible", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            // ServiceRawInfo, ServiceFinishInfo and OrderScheduling pass 0 in the
                            // numeric position. MapCode and AgainstActivity after them pass 100.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ServiceRawInfo), "ServiceRawInfo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ServiceFinishInfo), "ServiceFinishInfo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.OrderScheduling), "OrderScheduling", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.MapCode), "MapCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AgainstActivity), "AgainstActivity", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // MannualSequence is the only entry in this family that passes the 0,
                            // false, true trailing arguments used by Sequence in the two order
                            // schedule cases. It differs from Sequence in using the AmountInteger
                            // sub type, 75 and Right alignment, where Sequence uses None, 70 and
                            // Left.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.MannualSequence), "MannualSequence", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right, 0, false, true);
                            // From ProdOrdParty to PackingMultiDetail, every entry is a Lookup
                            // with sub type None, left alignment and 0 in the numeric position,
                            // whatever its name suggests. ProcessDate, ProvisionAmount and
                            // MRPValue, for example, are not registered as Date or Calculate
                            // columns here.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProdOrdParty), "ProdOrdParty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProdOrdSubParty), "ProdOrdSubParty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AdvancePayment), "AdvancePayment", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.MerutAutoRateList), "MerutAutoRateList", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.MarkDownDifference), "MarkDownDifference", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.GRNEffectiveRate), "GRNEffectiveRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.JobCardNo), "JobCardNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProcessStatus), "ProcessStatus", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProcessRemark), "ProcessRemark", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProcessDate), "ProcessDate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProcessBy), "ProcessBy", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProvisionAmount), "ProvisionAmount", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.MRPValue), "MRPValue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProductionNo), "ProductionNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProductionItem), "ProductionItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CostSheet), "CostSheet", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PurchaseItem), "PurchaseItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);                            
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AgainstRMIssue), "AgainstRMIssue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.GRNShortageItem), "GRNShortageItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ProcessFlow), "ProcessFlow", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AmendDetailID), "AmendDetailID", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.AlternateItemDetail), "AlternateItemDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.POSSalesMode), "POSSalesMode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.POSKittyType), "POSKittyType", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.Salesman), "Salesman", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PromotionApplied), "PromotionApplied", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ItemType), "ItemType", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            // DiscountedItemSetID, ValidFromDays, ValidUptoDays, CampaignID and
                            // PromotionID share the plain Lookup settings of PromotionApplied and
                            // ItemType. None of them carries the DecimalRate and trailing 2 used
                            // by PromotionDiscount1_Per.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.DiscountedItemSetID), "DiscountedItemSetID", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ValidFromDays), "ValidFromDays", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.ValidUptoDays), "ValidUptoDays", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.CampaignID), "CampaignID", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PromotionID), "PromotionID", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.GapDays), "GapDays", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.TransportationToBePaid), "TransportationToBePaid", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            // PackingTareWeight to PackingMultiDetail are ten Lookup columns told
                            // apart only by enum member and second string. They are separate from
                            // PackingType, GPackUnit and PackUnit earlier in the list, which pass
                            // 100 or 75 instead of 0.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingTareWeight), "PackingTareWeight", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingFromCarton), "PackingFromCarton", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingToCarton), "PackingToCarton", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingTotalCarton), "PackingTotalCarton", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingGrossPerCtn), "PackingGrossPerCtn", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingNetPerCtn), "PackingNetPerCtn", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingPcsPerCtn), "PackingPcsPerCtn", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingQty), "PackingQty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingRemark), "PackingRemark", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemEnumGridInt.PackingMultiDetail), "PackingMultiDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            
                            // From here to the end of this case, keys come from the enum's own
                            // ToString, which yields the member name. Every key above comes from
                            // LANRERIAConvert.ToString. Code that looks these columns up by key
                            // sees whatever text each of the two paths produces. A column moved
                            // between the two groups keeps the same key only if both paths give
                            // the same text for that member.
                            AddGridColumn(DefaultData, ItemEnumGridInt.WDMetalRate.ToString(), "WDMetalRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.WDFabRate.ToString(), "WDFabRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.WDInsRate.ToString(), "WDInsRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.WDInsValue.ToString(), "WDInsValue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);                            

                            // GarProcessLoss through CompositeParent share the settings of the
                            // entries just before them. Because their keys are the member names,
                            // renaming one of these ItemEnumGridInt members also changes its key
                            // text.
                            AddGridColumn(DefaultData, ItemEnumGridInt.GarProcessLoss.ToString(), "GarProcessLoss", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.GarGrossWeight.ToString(), "GarGrossWeight", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.GarRateOnGross.ToString(), "GarRateOnGross", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.GarAccessMiscInfo.ToString(), "GarAccessMiscInfo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.GarmentMeasurement.ToString(), "GarmentMeasurement", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            // CostSheetCurrency, CostSheetConvRate, CostSheetCurRate and
                            // CostSheetCDPer use name-based keys, while the earlier CostSheet
                            // entry goes through LANRERIAConvert.ToString. So two key styles meet
                            // within one group of related names.
                            AddGridColumn(DefaultData, ItemEnumGridInt.CostSheetCurrency.ToString(), "CostSheetCurrency", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.CostSheetConvRate.ToString(), "CostSheetConvRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.CostSheetCurRate.ToString(), "CostSheetCurRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.CostSheetCDPer.ToString(), "CostSheetCDPer", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.StructureRate.ToString(), "StructureRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.CompositeParent.ToString(), "CompositeParent", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);

                            // Vendor stands alone between the CompositeParent and FaultType groups
                            // with the same Lookup settings. Its key is the text of the member
                            // name.
                            AddGridColumn(DefaultData, ItemEnumGridInt.Vendor.ToString(), "Vendor", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            
                            // FaultType to ExcessPartReceive are twenty-two entries with identical
                            // settings, so only the enum member and the second string tell them
                            // apart. DOACertificateDate, like ProcessDate earlier, is a Lookup
                            // rather than a Date column.
                            AddGridColumn(DefaultData, ItemEnumGridInt.FaultType.ToString(), "FaultType", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.QualityParameter.ToString(), "QualityParameter", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.DOACertificateNo.ToString(), "DOACertificateNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.DOACertificateDate.ToString(), "DOACertificateDate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.DOACertificateParty.ToString(), "DOACertificateParty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.HandSetCondition.ToString(), "HandSetCondition", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.Battery.ToString(), "Battery", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.Adapter.ToString(), "Adapter", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.USBCable.ToString(), "USBCable", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.HandsFree.ToString(), "HandsFree", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.OTGCable.ToString(), "OTGCable", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.FlipCover.ToString(), "FlipCover", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.ProtectiveCover.ToString(), "ProtectiveCover", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.QCProblem.ToString(), "QCProblem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.Issue.ToString(), "Issue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.TotalCount_ShortExceed.ToString(), "TotalCount_ShortExceed", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.PartValidity.ToString(), "PartValidity", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.DuplicateOrFake.ToString(), "DuplicateOrFake", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.PhysicalDamage.ToString(), "PhysicalDamage", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.ModelMismatch.ToString(), "ModelMismatch", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.PartVerification.ToString(), "PartVerification", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.ExcessPartReceive.ToString(), "ExcessPartReceive", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.BOMSelection.ToString(), "BOMSelection", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            // The four POSMarkup entries are the last calls in this family. The
                            // underscore in each member name is kept in its key, because
                            // Enum.ToString returns a defined member's name as declared.
                            AddGridColumn(DefaultData, ItemEnumGridInt.POSMarkup_MarkupPer.ToString(), "POSMarkup_MarkupPer", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.POSMarkup_MarginPer.ToString(), "POSMarkup_MarginPer", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.POSMarkup_SalesRate.ToString(), "POSMarkup_SalesRate", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, ItemEnumGridInt.POSMarkup_MRP.ToString(), "POSMarkup_MRP", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            // This ends the RawFinish list. C# requires it here, because otherwise
                            // the end of this section could be reached and run into the RMMaterial
                            // label.
                            break;
                        // The RMMaterial family makes 82 calls keyed through
                        // LANRERIAConvert.ToString on ItemMaterialEnumGridInt, an enum other than
                        // the RawFinish family's. Same-named columns in the two families share key
                        // text only if the conversion yields it. The list follows RawFinish up to
                        // ParentDocDate, without the StartDate to AssetDepericiation run, and ends
                        // with the GL and SL pairs.
                        case FCAUIMainGridType.RMMaterial:
                            // The opening entries, from Lookup to ItemUniqueSerialNo, match the
                            // RawFinish family call for call in type, sub type, numeric argument
                            // and alignment. Only the enum that supplies the key differs.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Lookup), "Lookup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.RITag), "RITag", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Group), "Group", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ItemGroupCode), "ItemGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubGroup), "SubGroup", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ItemSubGroupCode), "ItemSubGroupCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Item), "Item", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ItemCode), "ItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.HSNCode), "HSNCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Unit), "Unit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.DocQty), "DocQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Rate), "Rate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Amount), "Amount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.PrintName), "PrintName", LANRERIAWebGridColumnType.LargeText, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.WareHouse), "WareHouse", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubItem), "SubItem", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubItemCode), "SubItemCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.UPC), "UPC", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet1), "SubDet1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet2), "SubDet2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet3), "SubDet3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet4), "SubDet4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet5), "SubDet5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet6), "SubDet6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet7), "SubDet7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet8), "SubDet8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet9), "SubDet9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.SubDet10), "SubDet10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.RackBinIssue), "RackBinIssue", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Rack), "Rack", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Bin), "Bin", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ItemUniqueSerialNo), "ItemUniqueSerialNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);

                            // These twenty right-aligned Extin entries repeat the RawFinish run
                            // with ItemMaterialEnumGridInt keys.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin1), "Extin1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin2), "Extin2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin3), "Extin3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin4), "Extin4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin5), "Extin5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin6), "Extin6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin7), "Extin7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin8), "Extin8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin9), "Extin9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin10), "Extin10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin11), "Extin11", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin12), "Extin12", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin13), "Extin13", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin14), "Extin14", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin15), "Extin15", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin16), "Extin16", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin17), "Extin17", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin18), "Extin18", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin19), "Extin19", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Extin20), "Extin20", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);

                            // Remark is LargeText here, as in RawFinish, but it is followed
                            // directly by MultiDetail because this family has no date, client or
                            // asset entries.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.Remark), "Remark", LANRERIAWebGridColumnType.LargeText, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.MultiDetail), "MultiDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // RawFinishDetail appears only in this family, between MultiDetail and
                            // MRP.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.RawFinishDetail), "RawFinishDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.MRP), "MRP", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.BilledQty), "BilledQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ShortExcess), "ShortExcess", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.PackingType), "PackingType", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.GPackUnit), "GPackUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.GPackQty), "GPackQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.PackUnit), "PackUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 75, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.PackQty), "PackQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.GrossWt), "GrossWt", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.TareWt), "TareWt", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.NetWt), "NetWt", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.InventoryUnit), "InventoryUnit", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.StkQty), "StkQty", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.AmountInteger, 75, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.RateCalculateOn), "RateCalculateOn", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ParentDocDetail), "ParentDocDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ParentPendingQty), "ParentPendingQty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // ParentRFID takes the position that ParentTotalQty holds in RawFinish
                            // and has the same Lookup settings.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ParentRFID), "ParentRFID", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ParentDocNo), "ParentDocNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.ParentDocDate), "ParentDocDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // These eight GL and SL pairs are the last calls in this family.
                            // RMMaterial has no Claimed, Misc, tax, discount, process or
                            // name-keyed entries, all of which RawFinish has.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.PostingGL), "PostingGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.PostingSL), "PostingSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.InventoryGL), "InventoryGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.InventorySL), "InventorySL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.COSGL), "COSGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.COSSL), "COSSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.WIPGL), "WIPGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(ItemMaterialEnumGridInt.WIPSL), "WIPSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // Ends the RMMaterial list; C# requires this jump before the Voucher
                            // label.
                            break;
                        // The Voucher family makes 48 calls keyed through LANRERIAConvert.ToString
                        // on LedgerEnumGridInt, the enum used by the explicit Ledger case. Shared
                        // members such as LedgerCode, FCAmount or Attribute1Code go through the
                        // same conversion in both. Compared with Ledger, it adds the cheque, debit
                        // and credit amount, narration, bank, TDS, payment advice, claim form,
                        // opening and clearing entries, and has no Amount column.
                        case FCAUIMainGridType.Voucher:
                            // Ledger passes 200 in the numeric position, the largest value in the
                            // method. SubLedger passes 150, as in the Ledger case.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.LedgerCode), "Ledger", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 200, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.SubLedgerCode), "SubLedger", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.PartyCode), "Party", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // DebitCredit and ForexCode come in the reverse order from the Ledger
                            // case. Their settings are the same, so only the order of additions
                            // differs.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.DebitCredit), "DC", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 50, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ForexCode), "Currency", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                            // ChequeDate is a Date column and ChequeNo is a right-aligned Lookup.
                            // Neither exists in the Ledger case.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ChequeDate), "ChequeDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ChequeNo), "ChequeNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.FCAmount), "FCAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Decimal, 100, LANRERIAColumnAlignment.Right);
                            // ConversionRate passes only the trailing 5. Its last two trailing
                            // arguments take AddGridColumn's defaults, whereas the Ledger case
                            // passes false for both explicitly.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ConversionRate), "ConversionRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.DecimalRate, 100, LANRERIAColumnAlignment.Right, 5);
                            // DrAmount and CrAmount are separate Calculate columns with the Amount
                            // sub type, while FCAmount before them uses Decimal. The Ledger case
                            // has a single Amount entry with Decimal instead.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.DrAmount), "DrAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.CrAmount), "CrAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            // Narration is the only LargeText column in either layout keyed by
                            // LedgerEnumGridInt.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Narration), "Narration", LANRERIAWebGridColumnType.LargeText, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // SubParty and Employee come after Narration here, whereas the Ledger
                            // case places SubParty right after Party. Both entries have the same
                            // settings in the two layouts.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.SubPartyCode), "SubParty", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.EmployeeCode), "Employee", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 150, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute1Code), "Attribute1", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute2Code), "Attribute2", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute3Code), "Attribute3", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute4Code), "Attribute4", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute5Code), "Attribute5", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute6Code), "Attribute6", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute7Code), "Attribute7", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute8Code), "Attribute8", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute9Code), "Attribute9", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Attribute10Code), "Attribute10", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // BankReference, Benificiery and Fluctuation are left-aligned Lookup
                            // columns passing 100. None of them appears in the Ledger case.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.BankReference), "BankReference", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Benificiery), "Benificiery", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Fluctuation), "Fluctuation", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);                            
                            // TDSSection, TDSGL and TDSSL open the TDS block as Lookup columns.
                            // GrossAmount after them is the block's first Calculate entry and uses
                            // the Amount sub type.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.TDSSection), "TDSSection", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.TDSGL), "TDSGL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.TDSSL), "TDSSL", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.GrossAmount), "GrossAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            // TDSRate, Surcharge, Scess and NetTDS are Calculate with sub type
                            // None. TDSRateAmount, SurchargeAmount, TDSEDUAmount and ScessAmount
                            // use the Amount sub type, and TDSEDU between them is a Lookup.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.TDSRate), "TDSRate", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.TDSRateAmount), "TDSRateAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            // Surcharge is the only Calculate entry in this family with left
                            // alignment. Every other Calculate column here is right aligned.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Surcharge), "Surcharge", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.SurchargeAmount), "SurchargeAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.TDSEDU), "TDSEDU", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.TDSEDUAmount), "TDSEDUAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Scess), "Scess", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ScessAmount), "ScessAmount", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.Amount, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.NetTDS), "NetTDS", LANRERIAWebGridColumnType.Calculate, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            // MultiDetail passes 0 in the numeric position here, while PO,
                            // RawFinish and RMMaterial pass 100 for theirs.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.MultiDetail), "MultiDetail", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.PaymentAdviceNo), "PaymentAdviceNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // PaymentAdviceDate passes 50, while the other Date columns in the
                            // method pass 100, or 0 for ClearingDate. ClaimFormDate below is the
                            // only right-aligned Date column in the method.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.PaymentAdviceDate), "PaymentAdviceDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 50, LANRERIAColumnAlignment.Left);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ClaimFormNo), "ClaimFormNo", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right);
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ClaimFormDate), "ClaimFormDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Right); 
                            // FinancialOpening is a right-aligned Lookup passing 0.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.FinancialOpening), "FinancialOpening", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Right);
                            // LedgerEnumGridInt.Ledger gets the second string LedgerCode, while
                            // the LedgerCode member added first gets Ledger. They are separate
                            // keys in this layout, so code locating either column must use the
                            // converted key, not the second string.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.Ledger), "LedgerCode", LANRERIAWebGridColumnType.Lookup, LANRERIAWebGridSubColumnType.None, 100, LANRERIAColumnAlignment.Left);
                            // ClearingDate is the last call in the Voucher family: a Date column
                            // passing 0, the only Date column to do so.
                            AddGridColumn(DefaultData, LANRERIAConvert.ToString(LedgerEnumGridInt.ClearingDate), "ClearingDate", LANRERIAWebGridColumnType.Date, LANRERIAWebGridSubColumnType.None, 0, LANRERIAColumnAlignment.Left);
                            // Ends the Voucher list; the inner switch has no later label for
                            // control to reach.
                            break;

                    }
                    // Reached after any of the three family lists, and also when the family
                    // matched none of them. The second path is how an empty dictionary comes back.
                    break;
                #endregion Item
            }

            // Returns the instance created at the start, filled or empty but never null, since
            // DefaultData is never reassigned. This is the method's only exit besides an exception
            // thrown from a called method.
            return DefaultData;
        }
    }
}
