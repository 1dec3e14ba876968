using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// Which list of descriptions an entry-form combo offers (GetMiscComboOption): DocumentThrough lists the ways
    /// documents were sent; any other kind lists the MstMiscellaneous rows of that type.
    /// </summary>
    public enum LANRERIAMiscellaneousDescription
    {
        None = 0,
        DocumentThrough = 1
    }
}
