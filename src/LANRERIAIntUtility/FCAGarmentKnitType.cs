using System;

namespace LANRERIAIntUtility
{
    /// <summary>Fabric kind of a garment item (knit fabric is measured in KG, woven in metres).</summary>
    public enum FCAGarmentKnitType
    {
        Woven,
        Knit
    }
}
