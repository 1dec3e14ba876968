/*
 * Carries one user's overrides of a document setup as a data contract. Every field is a
 * DataMember, so the row crosses the service boundary as plain serialized values and holds no
 * logic of its own.
 */
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// What one user may do in a document beyond its setup: extra items and quantity, rate and tax
    /// changes, reposting, data transfer, dashboard alerts and raw-material consumption tolerances.
    /// </summary>
    [DataContract]
    public class FCANDocumentSetupUserRow
    {
        /// <summary>
        /// User starts as an empty IDName instead of null, so User.id can be read on a new row.
        /// Every other field starts at its type default, which is 0 for the enums and doubles.
        /// </summary>
        [DataMember] public IDName User = new IDName();
        [DataMember] public LANRERIAAdditionalItemOption AllowExtraItem;
        [DataMember] public LANRERIAUserWise_AllowedExtraQty ExtraQtyOption;
        [DataMember] public double ExtraQtyAllowed;
        [DataMember] public LANRERIAYesNo AllowToChangeItemAttribute;
        [DataMember] public LANRERIAYesNo AllowToChangePostingGL;
        [DataMember] public LANRERIAYesNo AllowToChangeTax;
        [DataMember] public LANRERIAYesNo AllowToChangeRate;
        [DataMember] public LANRERIAYesNo AllowToChangeBillCharges;
        [DataMember] public LANRERIAYesNo AllowToChangeItemCharges;
        [DataMember] public LANRERIAYesNo AllowToChangeAttributeTotalQty;
        [DataMember] public LANRERIAYesNo AllowToChangeUIControlValidation;
        [DataMember] public LANRERIAYesNo AllowZeroItemRate;
        [DataMember] public LANRERIARateDeviation RateDeviationAllowed;
        [DataMember] public LANRERIAYesNo AllowFinancialReposting;
        [DataMember] public LANRERIAYesNo AllowDataTransfer;
        [DataMember] public LANRERIAYesNo AllowNarrationConfiguration;
        [DataMember] public LANRERIAYesNo DashboardAlertForNew;
        [DataMember] public LANRERIAYesNo DashboardAlertForEdit;
        [DataMember] public LANRERIAYesNo RMConsumptionAdditionalItem;
        /// <summary>
        /// The positive and negative consumption variances are independent doubles, both 0 by
        /// default. Nothing here checks their sign or how they relate to each other.
        /// </summary>
        [DataMember] public double RMConsumptionQtyPositiveVariance;
        [DataMember] public double RMConsumptionQtyNegativeVariance;
    }
}
