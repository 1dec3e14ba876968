/*
 * Turns documents sent by Garmero into ERP orders and invoices, whether they arrive by direct call
 * or as JSON files in a drop folder. Every entry point first resolves the request data through
 * GetAPIData. Orders then go to FWDataFunctions.SaveUpdate_Order and the four invoice kinds go to
 * FWDataFunctions.SaveUpdate_Invoice. In both cases the Garmero reference fills an empty reference
 * number. Folder imports save file by file, move each file according to its outcome and return
 * counts in a JSON summary. Every result passes through FWUtilityFunction.ReturnWithQuery before
 * it leaves the class.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANRERIAIntUtility;
using Newtonsoft.Json.Linq;

namespace SyreZa
{
    /// <summary>
    /// Inbound sync from the Garmero app (a garment production system outside this program). Garmero calls with the
    /// user name and password of the ERP user it acts for and an API key, plus the usual request headers; each
    /// document it sends is saved as the ERP document it carries (purchase order, GRN, transfers, dispatch, return).
    /// Documents Garmero exports as files are taken from the folder GarmeroImport under the program's temporary
    /// folder (AutoImportGarmero) or VRPImport (AutoImportExcelVRP, saved as VRP imports): one JSON file per document,
    /// {"Kind": "PurchaseOrder" | "PurchaseGRN" | "GarmeroToGarmero" | "DispatchToERP" | "ReturnToGarmero", "Info": {...}};
    /// a file saved moves to Done, one that fails to Failed with a .err file beside it.
    /// </summary>
    internal static class FWGarmero
    {
        /// <summary>
        /// The request data is resolved first, so a bad key or session fails before the order is
        /// examined. A null info or a null Order is reported as InvalidInput.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PurchaseOrderGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroPurchaseOrderInfo info)
        {
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiData = GetAPIData(UserName, Password, api_key, ret);
            if (apiData == null) return FWUtilityFunction.ReturnWithQuery(ret);
            if (info == null || info.Order == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            return FWUtilityFunction.ReturnWithQuery(SaveOrder(apiData, info.GarmeroRefNo, info.Order));
        }

        /// <summary>
        /// The four invoice entry points differ only in their info type. Each passes GarmeroRefNo
        /// and Invoice on, or nulls when info is null, so the null check happens after
        /// authentication.
        /// </summary>
        internal static LANRERIAServiceRetObject SaveUpdate_PurchaseGRNGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroPurchaseGRNInfo info)
        {
            return SaveInvoiceFromGarmero(UserName, Password, api_key, info == null ? null : info.GarmeroRefNo, info == null ? null : info.Invoice);
        }

        internal static LANRERIAServiceRetObject SaveUpdate_GarmeroToGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroToGarmeroInfo info)
        {
            return SaveInvoiceFromGarmero(UserName, Password, api_key, info == null ? null : info.GarmeroRefNo, info == null ? null : info.Invoice);
        }

        internal static LANRERIAServiceRetObject SaveUpdate_DispatchToERPGarmero(string UserName, string Password, string api_key, LANRERIAWebGarmeroDispatchToERPInfo info)
        {
            return SaveInvoiceFromGarmero(UserName, Password, api_key, info == null ? null : info.GarmeroRefNo, info == null ? null : info.Invoice);
        }

        internal static LANRERIAServiceRetObject SaveUpdate_ReturnToGarmero(string UserName, string Password, string api_key, LANRERIAWebReturnToGarmeroInfo info)
        {
            return SaveInvoiceFromGarmero(UserName, Password, api_key, info == null ? null : info.GarmeroRefNo, info == null ? null : info.Invoice);
        }

        /// <summary>
        /// Saves the documents of the Garmero drop folder dated within the financial year given.
        /// </summary>
        internal static LANRERIAServiceRetObject AutoImportGarmero(string UserName, string Password, string api_key, string fin_start_date, string fin_end_date)
        {
            // Reads the folder named GarmeroImport and saves invoices with the VRP flag off.
            return ImportFolder(UserName, Password, api_key, fin_start_date, fin_end_date, "GarmeroImport", false);
        }

        /// <summary>
        /// Saves the documents of the VRP drop folder dated within the financial year given, as VRP imports (their
        /// lines are not checked one by one and the party's credit limit is not applied).
        /// </summary>
        internal static LANRERIAServiceRetObject AutoImportExcelVRP(string UserName, string Password, string api_key, string fin_start_date, string fin_end_date)
        {
            // Reads the folder named VRPImport and passes the VRP flag as true down to
            // SaveUpdate_Invoice for invoice documents.
            return ImportFolder(UserName, Password, api_key, fin_start_date, fin_end_date, "VRPImport", true);
        }

        /// <summary>
        /// The request data of the ERP user Garmero acts for: the API key must be one the program issues, the headers
        /// must name a valid company, division and session, and the user named must be the session's user.
        /// </summary>
        private static APIExtendedData GetAPIData(string UserName, string Password, string api_key, LANRERIAServiceRetObject ret)
        {
            // The key is upper-cased and so are the three internal keys, which makes the
            // comparison case-insensitive. Any key other than these three fails with
            // ApiKeyMissingOrInvalid.
            string key = LANRERIAConvert.ToString(api_key).ToUpper();
            if (key != LANRERIAGuidConstants.InternalDesktopAPI_Key.ToString().ToUpper() &&
                key != LANRERIAGuidConstants.InternalWebAPI_Key.ToString().ToUpper() &&
                key != LANRERIAGuidConstants.InternalMobileAPI_Key.ToString().ToUpper())
            {
                ret.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                ret.Message = "Invalid api_key";
                return null;
            }
            // UserName and Password must both be non-blank for the method to go on to the session
            // check.
            if (string.IsNullOrWhiteSpace(UserName) || string.IsNullOrWhiteSpace(Password))
            {
                ret.ReturnCode = LANRERIAServiceError.InvalidInput;
                ret.Message = "InvalidInput: UserName/Password";
                return null;
            }
            // ret is passed to GetExtendedData so that a failure there can be reported through it.
            // A null result stops here, and the caller returns ret.
            APIExtendedData apiData = APIExtendedData.GetExtendedData(ret);
            if (apiData == null)
            {
                return null;
            }
            // The session's user name is compared with the trimmed UserName, ignoring case. When
            // the session has no user name, this check is skipped.
            if (!string.IsNullOrWhiteSpace(apiData.username) && string.Compare(apiData.username, UserName.Trim(), StringComparison.OrdinalIgnoreCase) != 0)
            {
                ret.ReturnCode = LANRERIAServiceError.ApiKeyMissingOrInvalid;
                ret.Message = "User " + UserName + " does not own this session";
                return null;
            }
            return apiData;
        }

        /// <summary>
        /// Authentication comes before the null check on invoice, and calls made this way always
        /// save with the VRP flag off.
        /// </summary>
        private static LANRERIAServiceRetObject SaveInvoiceFromGarmero(string UserName, string Password, string api_key, string GarmeroRefNo, LANRERIAWebInvoiceInfo invoice)
        {
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiData = GetAPIData(UserName, Password, api_key, ret);
            if (apiData == null) return FWUtilityFunction.ReturnWithQuery(ret);
            if (invoice == null) return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: info"));
            return FWUtilityFunction.ReturnWithQuery(SaveInvoice(apiData, GarmeroRefNo, invoice, false));
        }

        /// <summary>
        /// The Garmero reference only fills an empty ReferenceNo. An order that arrives with its
        /// own reference keeps it.
        /// </summary>
        private static LANRERIAServiceRetObject SaveOrder(APIExtendedData apiData, string GarmeroRefNo, LANRERIAWebOrderInfo order)
        {
            if (string.IsNullOrWhiteSpace(order.CommonInfo.ReferenceNo))
            {
                order.CommonInfo.ReferenceNo = GarmeroRefNo;
            }
            return FWDataFunctions.SaveUpdate_Order(apiData, order);
        }

        /// <summary>
        /// As with orders, an existing ReferenceNo is kept. The three false flags are fixed for
        /// every Garmero invoice, and only VRPImportCase varies with the caller.
        /// </summary>
        private static LANRERIAServiceRetObject SaveInvoice(APIExtendedData apiData, string GarmeroRefNo, LANRERIAWebInvoiceInfo invoice, bool VRPImportCase)
        {
            if (string.IsNullOrWhiteSpace(invoice.CommonInfo.ReferenceNo))
            {
                invoice.CommonInfo.ReferenceNo = GarmeroRefNo;
            }
            return FWDataFunctions.SaveUpdate_Invoice(apiData, invoice, false, false, false, VRPImportCase);
        }

        private static LANRERIAServiceRetObject ImportFolder(string UserName, string Password, string api_key, string fin_start_date, string fin_end_date, string FolderName, bool VRPImportCase)
        {
            LANRERIAServiceRetObject ret = new LANRERIAServiceRetObject(LANRERIAServiceError.Error, "Error");
            APIExtendedData apiData = GetAPIData(UserName, Password, api_key, ret);
            if (apiData == null) return FWUtilityFunction.ReturnWithQuery(ret);

            // Both dates must parse to something other than DBMinimumDate, and the end date must
            // not come before the start date. Otherwise the import stops before the folder is
            // touched.
            DateTime dtFrom = LANRERIAConvert.ToDateTimeFromString(fin_start_date);
            DateTime dtTo = LANRERIAConvert.ToDateTimeFromString(fin_end_date);
            if (dtFrom == LANRERIAConvert.DBMinimumDate || dtTo == LANRERIAConvert.DBMinimumDate || dtTo < dtFrom)
            {
                return FWUtilityFunction.ReturnWithQuery(new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "InvalidInput: fin_start_date/fin_end_date"));
            }
            // The end is moved to the last second of its day, so an end of day D becomes D at
            // 23:59:59. Documents timed at any point on that day stay in range.
            dtTo = dtTo.Date.AddDays(1).AddSeconds(-1);

            // The folder sits under the program's temporary path. CreateDirectory does nothing
            // when the folder already exists, so a first run simply finds no files and returns
            // zero counts.
            string folder = Path.Combine(LANRERIAResourceUtility.GetPath(LANRERIAPath.TempFile), FolderName);
            Directory.CreateDirectory(folder);
            int saved = 0, failed = 0, skipped = 0;
            List<string> messages = new List<string>();
            // Only top-level .json files are read. The Done and Failed subfolders are not
            // searched, so files already handled are never picked up again.
            foreach (string file in Directory.GetFiles(folder, "*.json"))
            {
                string message;
                DateTime vDate;
                LANRERIAServiceRetObject fileRet = ImportFile(apiData, file, dtFrom, dtTo, VRPImportCase, out vDate, out message);
                // A null result means the document is dated outside the range. The file stays
                // where it is for a later run, is counted as skipped and is neither moved nor
                // reported as a failure.
                if (fileRet == null)
                {
                    skipped++;
                    continue;
                }
                // Only a result code of OK counts as saved. Every other code, including an
                // InvalidInput from parsing, sends the file to Failed.
                bool ok = fileRet.ReturnCode == LANRERIAServiceError.OK;
                string target = Path.Combine(folder, ok ? "Done" : "Failed");
                Directory.CreateDirectory(target);
                string moved = Path.Combine(target, Path.GetFileName(file));
                // A file of the same name already in the target folder is deleted first, so the
                // move does not throw and a resubmitted document replaces the older copy.
                if (File.Exists(moved)) File.Delete(moved);
                File.Move(file, moved);
                if (ok)
                {
                    saved++;
                }
                else
                {
                    failed++;
                    // The .err file is written beside the moved file, and the same message is
                    // collected for the summary with the file name as a prefix.
                    File.WriteAllText(moved + ".err", fileRet.Message ?? string.Empty);
                    messages.Add(Path.GetFileName(file) + ": " + fileRet.Message);
                }
            }
            // The summary looks like {"saved":3,"failed":1,"skipped":2,"messages":["x.json:
            // ..."]}. The overall code is OK only when no file failed; skipped files never make
            // the run fail.
            JObject summary = new JObject();
            summary["saved"] = saved;
            summary["failed"] = failed;
            summary["skipped"] = skipped;
            summary["messages"] = new JArray(messages.ToArray());
            LANRERIAServiceRetObject result = new LANRERIAServiceRetObject(failed == 0 ? LANRERIAServiceError.OK : LANRERIAServiceError.Error, string.Join(Environment.NewLine, messages));
            result.JsonDataTable = summary.ToString(Newtonsoft.Json.Formatting.None);
            return FWUtilityFunction.ReturnWithQuery(result);
        }

        /// <summary>
        /// Saves one document file; null when the document is dated outside the range (it is left in the folder).
        /// </summary>
        private static LANRERIAServiceRetObject ImportFile(APIExtendedData apiData, string file, DateTime dtFrom, DateTime dtTo, bool VRPImportCase, out DateTime vDate, out string message)
        {
            // Both out values are set before the try block, so every return path, including the
            // catch, leaves them assigned.
            vDate = LANRERIAConvert.DBMinimumDate;
            message = string.Empty;
            try
            {
                // A file that cannot be read or is not valid JSON throws. The exception is caught
                // below and the file ends up in Failed.
                JObject doc = JObject.Parse(File.ReadAllText(file));
                string kind = LANRERIAConvert.ToString((string)doc["Kind"]);
                // A missing Info is parsed as an empty object instead of throwing at this point.
                string info = doc["Info"] == null ? "{}" : doc["Info"].ToString();
                // The file name without its extension is the fallback reference when the document
                // carries no GarmeroRefNo; for example, GRN-0042.json gives GRN-0042.
                string refNo = Path.GetFileNameWithoutExtension(file);
                // Kind is matched exactly and case-sensitively, so a value such as "purchaseorder"
                // falls through to the unknown-kind result.
                if (kind == "PurchaseOrder")
                {
                    LANRERIAWebGarmeroPurchaseOrderInfo po = (LANRERIAWebGarmeroPurchaseOrderInfo)LANRERIAConvert.JsonToClass(typeof(LANRERIAWebGarmeroPurchaseOrderInfo), info);
                    if (po == null || po.Order == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid document");
                    vDate = LANRERIAConvert.ToDateTimeFromString(po.Order.CommonInfo.VDate);
                    // The date check comes before the save, so a document outside the range is
                    // never written, whatever its other contents.
                    if (vDate < dtFrom || vDate > dtTo) return null;
                    return SaveOrder(apiData, string.IsNullOrWhiteSpace(po.GarmeroRefNo) ? refNo : po.GarmeroRefNo, po.Order);
                }
                if (kind == "PurchaseGRN" || kind == "GarmeroToGarmero" || kind == "DispatchToERP" || kind == "ReturnToGarmero")
                {
                    // All four invoice kinds are read through the same GRN info shape, and only
                    // its GarmeroRefNo and Invoice are used.
                    LANRERIAWebGarmeroPurchaseGRNInfo grn = (LANRERIAWebGarmeroPurchaseGRNInfo)LANRERIAConvert.JsonToClass(typeof(LANRERIAWebGarmeroPurchaseGRNInfo), info);
                    if (grn == null || grn.Invoice == null) return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Invalid document");
                    vDate = LANRERIAConvert.ToDateTimeFromString(grn.Invoice.CommonInfo.VDate);
                    if (vDate < dtFrom || vDate > dtTo) return null;
                    return SaveInvoice(apiData, string.IsNullOrWhiteSpace(grn.GarmeroRefNo) ? refNo : grn.GarmeroRefNo, grn.Invoice, VRPImportCase);
                }
                // An unrecognised or missing Kind is reported as InvalidInput, which moves the
                // file to Failed together with its .err file.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.InvalidInput, "Unknown document kind: " + kind);
            }
            catch (Exception ex)
            {
                // Any exception from reading, parsing or saving is turned into an Error result, so
                // a single bad file never stops the rest of the folder from being processed.
                return new LANRERIAServiceRetObject(LANRERIAServiceError.Error, ex.Message);
            }
        }
    }
}
