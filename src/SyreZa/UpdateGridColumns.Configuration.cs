/*
 * Builds the column layouts as one queue of database statements, a delete and then the inserts for
 * each grid group with a layout, and sends the whole queue to LANRERIAWebDataUtility.SetData in
 * one call, returning its result.
 */
using System;
using System.Collections.Generic;
using FCAIntUtility;
using LANRERIAIntUtility;

namespace SyreZa
{
    static internal partial class UpdateGridColumns
    {
        /// <summary>
        /// Writes the default column layout of each grid group (GetColumns) into ConUIGridColumn, the table of the
        /// grid field configuration: the group's rows are replaced by its columns in their display order. A group
        /// without a layout (GetColumns gives null) is left as it is.
        /// </summary>
        internal static LANRERIAServiceRetObject Update()
        {
            List<SetDataInfo> lstSetData = new List<SetDataInfo>();
            // Enum.GetValues yields one value per declared name, so two names with the same number
            // would queue that group twice, and the later delete would clear the earlier inserts.
            foreach (FCAUIGridGroup GroupType in Enum.GetValues(typeof(FCAUIGridGroup)))
            {
                List<GridColumn> lstColumns = GetColumns(GroupType);
                if (lstColumns == null)
                {
                    continue;
                }
                // The delete is queued ahead of the group's inserts, so only the new columns
                // remain; a group whose list is empty rather than null ends with no rows.
                lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.ExecuteMiscQuery,
                                               new QueryParamML(ParamTypeML.Sp, " Delete From ConUIGridColumn Where GridGroup = @1 "),
                                               new QueryParamML(ParamTypeML.Int, GroupType.GetHashCode(), 0)));
                // Sequence restarts for each group: three columns get 1, 2 and 3, in the order
                // GetColumns lists them.
                int Seq = 1;
                foreach (GridColumn column in lstColumns)
                {
                    // The database's NewID() makes each row's ID, and enum-typed settings are
                    // stored through GetHashCode, which for an int-based enum is its numeric
                    // value.
                    lstSetData.Add(new SetDataInfo(DatabaseType.CompanyDatabase, FCADBQueries.LANRERIASetQuerySubType.ExecuteMiscQuery,
                                                   new QueryParamML(ParamTypeML.Sp, " Insert Into ConUIGridColumn (ID, GridGroup, Sequence, DataField, Caption, ColumnType, SubColumnType, Width, IsPercentage, Alignment, Editable, DecimalDigit, IsFreezed) "
                                                                                  + " Values (NewID(), @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12) "),
                                                   new QueryParamML(ParamTypeML.Int, GroupType.GetHashCode(), 0),
                                                   new QueryParamML(ParamTypeML.Int, Seq, 0),
                                                   new QueryParamML(ParamTypeML.String, column.DataField, 0),
                                                   new QueryParamML(ParamTypeML.String, column.Caption, 0),
                                                   new QueryParamML(ParamTypeML.Int, column.ColumnType.GetHashCode(), 0),
                                                   new QueryParamML(ParamTypeML.Int, column.SubColumnType.GetHashCode(), 0),
                                                   new QueryParamML(ParamTypeML.Int, column.Width, 0),
                                                   new QueryParamML(ParamTypeML.Boolean, column.IsPercentage, 0),
                                                   new QueryParamML(ParamTypeML.Int, column.Alignment.GetHashCode(), 0),
                                                   new QueryParamML(ParamTypeML.Boolean, column.Editable, 0),
                                                   new QueryParamML(ParamTypeML.Int, column.DecimalDigit, 0),
                                                   new QueryParamML(ParamTypeML.Boolean, column.IsFreezed, 0)));
                    Seq += 1;
                }
            }
            // When no group has a layout, the queue is empty, so no database call is made and
            // success with an empty message is returned.
            if (lstSetData.Count == 0)
            {
                return new LANRERIAServiceRetObject(LANRERIAServiceError.NoError, "");
            }
            return LANRERIAWebDataUtility.SetData(null, lstSetData);
        }
    }
}
