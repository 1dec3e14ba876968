namespace LANRERIAIntUtility
{
    /// <summary>
    /// The GST treatment of a purchase (GSTType of the document, stored as its number): regular input credit, reverse
    /// charge, an invalid (unregistered) supplier, VAT input, a purchase at the point of sale, a service provider's
    /// bill that skips the goods receipt, treatment 8.
    /// </summary>
    public enum PurchaseGSTType
    {
        Regular = 0,
        RCM = 1,
        ReverseCharge = RCM,
        Invald = 2,
        InputVAT = 3,
        POS = 4,
        ServiceProviderSkippingGRNPL = 5,
        Treatment8 = 8
    }
}
