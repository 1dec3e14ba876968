using System;

namespace LANRERIAIntUtility
{
    // The same ten analysis attributes as LANRERIAWebAttributes (the name the product's code uses for a line's
    // sub-detail attributes); kept as a name for the callers that write it this way.
    public partial class LANRERIAItemSDAttributes : LANRERIAWebAttributes
    {
    }
}
