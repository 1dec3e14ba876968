namespace LANRERIAIntUtility
{
    /// <summary>A party's credit position for a document: its balance, limit and days, and by how
    /// many percent the balance exceeds the limit (-1 when no limit applies).</summary>
    public class LANRERIAGetPartyCreditLimit
    {
        public double Balance;
        public double creditLimit;
        public int creditDays;
        public double creditLimitExceedPercentage = -1;
    }
}
