using System;

namespace LANRERIAIntUtility
{
    public static partial class LANRERIAApplicationClass
    {
        /// <summary>
        /// One analysis attribute of a posting row: the ledger attribute slot (1 to 10, 11 for the
        /// employee), the item sub-detail attribute it was taken from, and its value.
        /// </summary>
        public class CommonAttribute
        {
            public Guid AttributeID { get; set; }
            public string AttributeName { get; set; }
            public int LedgerAttributeIndex { get; set; }
            public int ItemAttributeIndex { get; set; }

            public CommonAttribute()
            {
                AttributeID = Guid.Empty;
                AttributeName = "";
            }
        }
    }
}
