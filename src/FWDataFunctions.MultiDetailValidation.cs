/*
 * Decides whether a document line must carry multi-detail entries and, if it must, checks them.
 * NothingToReturn means the line passes: it comes back whenever the voucher type, company division
 * setup, document setup, item category, attribute setup or item flags show the check does not
 * apply. An Undefined error comes back when a setup lookup reports a message or the entries are
 * blank. Otherwise IsIMEQtyMismatch and then IsMultiDetailMismatch run, and the first error found
 * is returned.
 */
using System;
using System.Data.SqlClient;
using LANRERIAIntUtility;
namespace SyreZa
{
    static partial class FWDataFunctions
    {
		private static LANRERIAServiceRetObject ValidateMultiDetail(APIExtendedData apiData, dynamic Detail, LANRERIAMenuMaster VType, string BranchID, string GodownID)
		{
			// The listed voucher types skip validation before any setup is looked up.
			switch (VType)
			{
					case LANRERIAMenuMaster.DeliveryNote:
					case LANRERIAMenuMaster.TaxInvoice:
					case LANRERIAMenuMaster.CashMemo:
					case LANRERIAMenuMaster.DebitNote:
					case LANRERIAMenuMaster.DispatchReturn:
					case LANRERIAMenuMaster.ProformaInvoice:
					case LANRERIAMenuMaster.CACreditNote:
					case LANRERIAMenuMaster.VATDebitNote:
						return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
					default:
						break;
			}
			string lErrorStr = "";
			// These lookups report failure only through the out string, so a non-blank message
			// stops validation with Undefined.
			FCANDocumentSetupForUse DocSetup = LANRERIAWebServiceStaticData.GetDocumentSetup(apiData, VType, out lErrorStr);
			if (!string.IsNullOrWhiteSpace(lErrorStr))
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, lErrorStr);
			}
			FCANCompanyDivisionSetup CompDivSetup = LANRERIAWebServiceStaticData.GetCompanyDivisionSetup(apiData, out lErrorStr);
			if (!string.IsNullOrWhiteSpace(lErrorStr))
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, lErrorStr);
			}
			if (CompDivSetup.Inventory.SetItemMultiDetailAttributeAtLevel == LANRERIAItemPropertyAtLevel.None)
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
			}
			if (DocSetup.InputMultiDetailAttribute != LANRERIAYesNo.Yes)
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
			}
			LANRERIAItemMasterCategory itemMasterCategory = (Detail.ItemUIProperty.Category);
			if (itemMasterCategory == LANRERIAItemMasterCategory.PetrolDieselGoods || itemMasterCategory == LANRERIAItemMasterCategory.PetrolDieselServices)
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
			}
			// A Group level keys the setup by item group; every other level that reaches here uses
			// the sub-group id.
			string MultiDetailAttributeSetupId = CompDivSetup.Inventory.SetItemMultiDetailAttributeAtLevel == LANRERIAItemPropertyAtLevel.Group ? Detail.ItemUIProperty.ItemGroup.id :
												 Detail.ItemUIProperty.ItemSubGroup.id;
			LANRERIAWebItemMultiDetailAttributeSetupInfo MultiDetailSetup = LANRERIAWebServiceStaticData.GetMultiDetailAttributeSetup(apiData, MultiDetailAttributeSetupId, out lErrorStr);
			// A missing attribute setup counts as not applicable rather than as an error.
			if (MultiDetailSetup == null)
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
			}
			// Validation is required only if at least one applicable flag is true; a null or empty
			// flag list passes.
			if (Detail.ItemUIProperty.MultiDetailAttributeApplicable == null || Detail.ItemUIProperty.MultiDetailAttributeApplicable.Count <= 0)
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
			}
			bool IsAnyPopulated = false;
			foreach (bool IsApplicable in Detail.ItemUIProperty.MultiDetailAttributeApplicable)
			{
				if (IsApplicable)
				{
					IsAnyPopulated = true;
					break;
				}
			}
			if (!IsAnyPopulated)
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
			}
			// From here on, entries are mandatory, and an empty list gets its own sub-error code.
			if (Detail.MultiDetail == null || Detail.MultiDetail.Count == 0)
			{
				return new LANRERIAServiceRetObject(LANRERIAServiceError.Undefined, "Multi Detail cannot be blank", LANRERIASubErrorCode.BlankMultiDetail);
			}
			// The quantity check runs first; any code other than NothingToReturn is passed back
			// unchanged, so the branch and godown check runs only when quantities pass.
			LANRERIAServiceRetObject MultiDetailError = IsIMEQtyMismatch(apiData, Detail, VType);
			if (MultiDetailError.ReturnCode != LANRERIAServiceError.NothingToReturn)
			{
				return MultiDetailError;
			}
			MultiDetailError = IsMultiDetailMismatch(Detail, BranchID, GodownID);
			if (MultiDetailError.ReturnCode != LANRERIAServiceError.NothingToReturn)
			{
				return MultiDetailError;
			}
			return new LANRERIAServiceRetObject(LANRERIAServiceError.NothingToReturn);
		}
    }
}
