/*
 * Item identification levels, numbered from Item at 0 to LotNumber at 5.
 */
namespace LANRERIAIntUtility
{
    public enum LANRERIAItemLevel
    {
        Item = 0,
        SubItem = 1,
        Group = 2,
        SubGroup = 3,
        BarCode = 4,
        LotNumber = 5
    }
}
