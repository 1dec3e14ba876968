using System.Collections.Generic;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// A document or master that checks itself before the common validation saves it: it cleans its
    /// defaults, says whether it is valid for the menu it is saved from, and gives the values of its
    /// UI controls for the configured control validations.
    /// </summary>
    public interface IFCAWebClass
    {
        void SetDefaultValuesAndCleanData();

        LANRERIAServiceRetObject IsValid(LANRERIAMenuMaster MenuType);

        Dictionary<LANRERIAControlNames, string> GetControlValues();
    }
}
