namespace LANRERIAIntUtility
{
    /// <summary>
    /// What a UI control validation does with a control.
    /// </summary>
    public enum ControlAction
    {
        None = 0,
        Show = 1,
        Hide = 2
    }
}
