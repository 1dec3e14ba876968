namespace LANRERIAIntUtility
{
    /// <summary>
    /// One column and the SQL literal it must equal, for the duplicate check of a master
    /// (CheckDuplicate adds " And name = value" for each).
    /// </summary>
    public class FieldNameValue
    {
        public string name;
        public string value;

        public FieldNameValue(string name, string value)
        {
            this.name = name;
            this.value = value;
        }
    }
}
