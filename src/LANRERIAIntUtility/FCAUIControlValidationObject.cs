using System;

namespace LANRERIAIntUtility
{
    /// <summary>
    /// One stored property of a UI control validation: which property, its number and, for date
    /// limits, its date.
    /// </summary>
    public class FCAUIControlValidationObject
    {
        public ControlPropertyType PropertyType;
        public double Value;
        public DateTime Date;

        public FCAUIControlValidationObject(ControlPropertyType propertyType, double value, DateTime date)
        {
            PropertyType = propertyType;
            Value = value;
            Date = date;
        }
    }
}
