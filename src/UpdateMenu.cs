/*
 * Writes a menu tree into the company database: groups go into ObjectGroupMaster, and items and
 * separators go into ObjectMaster. New items also get default permission rows, and every item's
 * module mapping is rebuilt. MenuObject holds one of three shapes (group with children, item with
 * flags and modules, or separator), and AddChildInTable walks the tree recursively, passing each
 * group's ID down as ParentID. Separators draw their IDs from the static SeperatorIndex counter,
 * which keeps counting across calls. UpdateReports.Update only returns a success result with an
 * empty message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

using LANRERIAIntUtility;
using Integration;

namespace SyreZa
{
    static partial class UpdateMenu
    {
        /// <summary>
        /// One node of the menu tree; the constructor used decides its shape. The item and
        /// separator constructors leave GroupID at its enum default, and AddChildInTable treats a
        /// node as a group whenever GroupID differs from MenuGroupNone.
        /// </summary>
        internal class MenuObject
        {
            internal LANRERIAMenuGroupMaster GroupID;
            internal string Name;
            internal string ImageName;
            internal LANRERIAMenuType MenuType;
            internal LANRERIAMenuMaster MenuID;
            internal List<LANRERIAModuleMaster> Modules;
            internal string ToolTip;
            internal string Remark;
            internal bool DTApp;
            internal bool WebApp;
            internal bool MobApp;
            internal bool LTypeUser;
            internal bool LTypeEmp;
            internal bool LTypeCustomer;
            internal bool LTypeVendor;

            /// <summary>
            /// Set only by the group constructor and iterated by the group branch, so a group needs
            /// a non-null list; an empty list writes just the group row.
            /// </summary>
            internal List<MenuObject> lstChilds;



            public MenuObject(LANRERIAMenuGroupMaster _GroupID, String _Name, string _ImageName, LANRERIAMenuType _MenuType, List<MenuObject> _lstChilds)
            {
                GroupID = _GroupID;
                Name = _Name;
                ImageName = _ImageName;
                MenuType = _MenuType;
                lstChilds = _lstChilds;
            }


            public MenuObject(LANRERIAMenuMaster _MenuID, String _Name, string _ImageName, LANRERIAMenuType _MenuType, 
                               string _ToolTip, string _Remark, bool _DTApp, bool _WebApp, bool _MobApp, bool _LTypeUser, bool _LTypeEmp, bool _LTypeCustomer, bool _LTypeVendor, List<LANRERIAModuleMaster> _Modules)
            {
                MenuID = _MenuID;
                Name = _Name;
                ImageName = _ImageName;
                MenuType = _MenuType;
                ToolTip = _ToolTip;
                Remark = _Remark;
                DTApp = _DTApp;
                WebApp = _WebApp;
                MobApp = _MobApp;
                LTypeUser = _LTypeUser;
                LTypeEmp = _LTypeEmp;
                LTypeCustomer = _LTypeCustomer;
                LTypeVendor = _LTypeVendor;
                Modules = _Modules;
            }

            //Create Seperator Object...
            public MenuObject()
            {
                Name = "-";
                MenuType = LANRERIAMenuType.LineSeperator;
            }
        }

        /// <summary>
        /// Shared across every call and only ever incremented here. Each separator takes the
        /// current value as its ObjectMaster ID, so separators written in one run get consecutive
        /// IDs starting from whatever this holds.
        /// </summary>
        internal static int SeperatorIndex = 0;

        //Escape quotes for values placed inside SQL string literals...
        private static string EscapeSqlText(string value)
        {
            // Doubles single quotes so text stays inside its SQL literal, for example O'Neil
            // becomes O''Neil. Null passes through, and concatenating null into the SQL yields an
            // empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// ParentID is the ID of the enclosing group, MainGroupID is passed down unchanged through
        /// the whole subtree, and Seq is this node's position among its siblings.
        /// </summary>
        private static void AddChildInTable(UpdateMenu.MenuObject menuObj, int ParentID, int MainGroupID, int Seq)
        {
            string strSQL="";
            int Index = 0;

            if (menuObj.GroupID != LANRERIAMenuGroupMaster.MenuGroupNone)
            {
                // GetHashCode on an int-backed enum returns its numeric value, so the group's row
                // ID equals the enum value.
                Index = menuObj.GroupID.GetHashCode();
                // A single batch either inserts the group or updates the existing row with the
                // same ID, so running it again refreshes the row rather than duplicating it.
                LANRERIAWebDataUtility.SetData(null
                                          , new SetDataInfo(DatabaseType.CompanyDatabase
                                                            , "If Not Exists (Select * From ObjectGroupMaster Where ID = " + Index + ")" +
                                                                "  INSERT INTO ObjectGroupMaster(ID,StringID,ParentID,image,Type,Sequence,UpdatedAt)" +
                                                                "  Values (" + Index + ",'" + EscapeSqlText(menuObj.Name) + "'," + ParentID + ",'" + EscapeSqlText(menuObj.ImageName) + "'," + menuObj.MenuType.GetHashCode() + "," + Seq + ",GetDate())" +
                                                                "  Else Update ObjectGroupMaster Set StringID = '" + EscapeSqlText(menuObj.Name) + "',ParentID = " + ParentID + ",image = '" + EscapeSqlText(menuObj.ImageName) + "',Type = " + menuObj.MenuType.GetHashCode() + ",Sequence = " + Seq + ",UpdatedAt = GetDate() " +
                                                                " Where ID = " + Index));
                // The group's own Seq was already written above, so the value is reused to number
                // the children. For example, three children get sequences 1, 2 and 3.
                Seq = 1;
                foreach (MenuObject dr in menuObj.lstChilds)
                {
                    // Each child gets this group's ID as ParentID, so items and subgroups
                    // both point to the group that contains them.
                    AddChildInTable(dr, Index, MainGroupID, Seq);
                    Seq += 1;
                }
            }
            else
            {
                Index = menuObj.MenuID.GetHashCode();

                // set-up a unique ID for separator...
                if (menuObj.MenuType == LANRERIAMenuType.LineSeperator)
                {
                    // Separators have no MenuID of their own, so the counter supplies a distinct
                    // ID for each separator row.
                    Index = UpdateMenu.SeperatorIndex;
                    UpdateMenu.SeperatorIndex += 1;
                }

                // This existence check decides insert versus update here, and later decides
                // whether to add permissions or clear old module mappings.
                var ds = FWDataFunctions.GetMiscData("Select ID From ObjectMaster Where ID = " + Index, LANRERIAWebServerConfiguration.GetCompanyDBName(), out strSQL, true);
                if (LANRERIAValidateData.IsNotValidDataSet(ds))
                {
                    // TypeName stores the enum name and Type stores its number. The UI, ShowModel,
                    // HHDApp, StockInOrOut and SaleOrPurchase columns are always written as empty
                    // or zero, and UIString repeats the name.
                    strSQL = "INSERT INTO ObjectMaster(ID,StringID,Sequence,Remark,ParentID,MainGroupID,TypeName,Type,image,UI,ShowModel,ToolTip,DTApp,HHDApp,LTypeCustomer,LTypeEmp,LTypeUser,LTypeVendor,MobApp,WebApp,StockInOrOut,SaleOrPurchase,UIString,UpdatedAt) " +
                                        " VALUES(" + Index + ",'" + EscapeSqlText(menuObj.Name) + "'," + Seq + ",'" + EscapeSqlText(menuObj.Remark) + "'," + ParentID + "," + MainGroupID + ",'" + menuObj.MenuType.ToString() + "'," + menuObj.MenuType.GetHashCode() + ",'" + EscapeSqlText(menuObj.ImageName) + "','',0,'" + EscapeSqlText(menuObj.ToolTip) + "'," +
                                                LANRERIAConvert.ToInt32(menuObj.DTApp) + ",0," + LANRERIAConvert.ToInt32(menuObj.LTypeCustomer) + "," + LANRERIAConvert.ToInt32(menuObj.LTypeEmp) + "," + LANRERIAConvert.ToInt32(menuObj.LTypeUser) + "," + LANRERIAConvert.ToInt32(menuObj.LTypeVendor) + "," + LANRERIAConvert.ToInt32(menuObj.MobApp) + "," + LANRERIAConvert.ToInt32(menuObj.WebApp) +
                                        ",0,0,'" + EscapeSqlText(menuObj.Name) + "',GetDate()) ";

                    LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, strSQL));
                }
                else
                {
                    // The update sets the same columns as the insert, so an existing row ends up
                    // matching the current MenuObject.
                    strSQL = "Update ObjectMaster Set StringID = '" + EscapeSqlText(menuObj.Name) + "',Sequence = " + Seq + " ,Remark = '" + EscapeSqlText(menuObj.Remark) + "',ParentID = " + ParentID + ",MainGroupID = " + MainGroupID + ",TypeName = '" + menuObj.MenuType.ToString() + "',Type = " + menuObj.MenuType.GetHashCode() + ",image = '" + EscapeSqlText(menuObj.ImageName) + "',UI = ''" +
                                     ",ShowModel = 0,ToolTip = '" + EscapeSqlText(menuObj.ToolTip) + "',DTApp = " + LANRERIAConvert.ToInt32(menuObj.DTApp) + ",HHDApp = 0,LTypeCustomer = " + LANRERIAConvert.ToInt32(menuObj.LTypeCustomer) + ",LTypeEmp = " + LANRERIAConvert.ToInt32(menuObj.LTypeEmp) + ",LTypeUser = " + LANRERIAConvert.ToInt32(menuObj.LTypeUser) + ",LTypeVendor = " + LANRERIAConvert.ToInt32(menuObj.LTypeVendor) + ",MobApp = " + LANRERIAConvert.ToInt32(menuObj.MobApp) + ",WebApp = " + LANRERIAConvert.ToInt32(menuObj.WebApp) +
                                     ",StockInOrOut = 0,SaleOrPurchase = 0,UIString = '"+ EscapeSqlText(menuObj.Name) + "',UpdatedAt = GetDate() " +
                                     " Where ID = " + Index;

                    LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, strSQL));
                }


                //Insert permissions for new records, refresh module mapping for both cases...
                if (menuObj.MenuType != LANRERIAMenuType.LineSeperator)
                {
                    // Only newly inserted items get permission rows, so permissions on rows that
                    // already existed are left as they are.
                    if(LANRERIAValidateData.IsNotValidDataSet(ds))
                    {            
                        // One row is added per LANRERIARightTypeMaster value for the default user
                        // group, with access allowed. For example, four right types give four rows
                        // per new item.
                        var itemArray = Enum.GetValues(typeof(LANRERIARightTypeMaster));
                        // Each right type's numeric value becomes PermissionTypeID, and the new ID
                        // comes from NewID() on the server.
                        foreach (LANRERIARightTypeMaster itm in itemArray)
                        {
                            strSQL = "INSERT INTO PermissionMaster(ID, UserGroupID, ObjectID, PermissionTypeID, AcessAllowed, UpdatedAt) " +
                                        "Values(NewID(), " + LANRERIAGuidConstants.DefUserGroupID + ", " + Index + ", " + itm.GetHashCode() + ", 1, GetDate()) ";
                            LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, strSQL));
                        }
                    }
                    else
                    {
                        //Remove all modules and Insert New modules...
                        LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, "Delete from Mapping_ObjectModule where ObjectID = " + Index));
                    }
                    


                    //insert module mapping...
                    foreach (LANRERIAModuleMaster Md in menuObj.Modules)
                    {
                        // For an existing item the delete above runs first, so after this loop the
                        // mapping holds exactly the current Modules list. Separators skip this
                        // block, so their null Modules list is never read.
                        strSQL = "INSERT INTO Mapping_ObjectModule(ID, ModuleID, ObjectID, UpdatedAt) Values(NewID(), " + Md.GetHashCode() + ", " + Index + ", GetDate())";
                        LANRERIAWebDataUtility.SetData(null, new SetDataInfo(DatabaseType.CompanyDatabase, strSQL));
                    }
                }
            }
        }
    }

    static class UpdateReports
    {
        /// <summary>
        /// Performs no work and always reports success with an empty message.
        /// </summary>
        internal static LANRERIAServiceRetObject Update()
        {
            return new LANRERIAServiceRetObject(LANRERIAServiceError.Success, "");
        }
    }
}
