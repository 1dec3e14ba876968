namespace LANRERIAIntUtility
{
    /// <summary>
    /// Property a UI control validation row sets (PropertyType). TabStop is the TabIndex row, Action the ControlAction row.
    /// </summary>
    public enum ControlPropertyType
    {
        AllowBlank = 1,
        TabIndex = 2,
        TabStop = TabIndex,
        ControlAction = 3,
        Action = ControlAction,
        MinValue = 4,
        MaxValue = 5,
        MinDate = 6,
        MaxDate = 7
    }
}
