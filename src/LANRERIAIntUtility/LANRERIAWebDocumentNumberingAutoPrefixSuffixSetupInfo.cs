using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One component of an automatic prefix or suffix: literal text, then the value the component
    /// names (branch, date, ...), cut by NameStyle to NumberOfCharacter characters.
    /// </summary>
    public class LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo
    {
        public string Prefix { get; set; }
        public LANRERIAPrefixDependency Component { get; set; }
        public LANRERIANameStyle NameStyle { get; set; }
        public int NumberOfCharacter { get; set; }

        public LANRERIAWebDocumentNumberingAutoPrefixSuffixSetupInfo()
        {
            Prefix = "";
        }
    }
}
