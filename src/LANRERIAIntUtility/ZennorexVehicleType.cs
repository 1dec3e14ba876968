namespace LANRERIAIntUtility
{
    /// <summary>Vehicle type of a document's transport (the e-way bill's Regular / Over Dimensional Cargo; NA = not given).</summary>
    public enum ZennorexVehicleType
    {
        NA = 0,
        Regular = 1,
        OverDimensionalCargo = 2
    }
}
