using System;
using System.Runtime.Serialization;

namespace LANRERIAIntUtility
{
    /// <summary>The ten analysis attributes and the employee a ledger row is posted with.</summary>
    [DataContract]
    public class LANRERIAWebAttributes
    {
        [DataMember]
        public IDName Attribute1 { get; set; }
        [DataMember]
        public IDName Attribute2 { get; set; }
        [DataMember]
        public IDName Attribute3 { get; set; }
        [DataMember]
        public IDName Attribute4 { get; set; }
        [DataMember]
        public IDName Attribute5 { get; set; }
        [DataMember]
        public IDName Attribute6 { get; set; }
        [DataMember]
        public IDName Attribute7 { get; set; }
        [DataMember]
        public IDName Attribute8 { get; set; }
        [DataMember]
        public IDName Attribute9 { get; set; }
        [DataMember]
        public IDName Attribute10 { get; set; }
        [DataMember]
        public IDName Employee { get; set; }

        public LANRERIAWebAttributes()
        {
            Attribute1 = new IDName();
            Attribute2 = new IDName();
            Attribute3 = new IDName();
            Attribute4 = new IDName();
            Attribute5 = new IDName();
            Attribute6 = new IDName();
            Attribute7 = new IDName();
            Attribute8 = new IDName();
            Attribute9 = new IDName();
            Attribute10 = new IDName();
            Employee = new IDName();
        }

        /// <summary>Attribute by slot: 1 to 10, 11 for the employee; any other slot gives an empty value.</summary>
        public IDName GetAttribute(int index)
        {
            switch (index)
            {
                case 1: return Attribute1;
                case 2: return Attribute2;
                case 3: return Attribute3;
                case 4: return Attribute4;
                case 5: return Attribute5;
                case 6: return Attribute6;
                case 7: return Attribute7;
                case 8: return Attribute8;
                case 9: return Attribute9;
                case 10: return Attribute10;
                case 11: return Employee;
            }
            return new IDName();
        }

        /// <summary>Copies every attribute and the employee from another set (a null set leaves them as they are).</summary>
        public void CopyFrom(LANRERIAWebAttributes source)
        {
            if (source == null)
                return;
            for (int i = 1; i <= 11; i++)
                SetAttribute(i, source.GetAttribute(i));
        }

        /// <summary>Sets the attribute of a slot (1 to 10, 11 for the employee) to a copy of value.</summary>
        public void SetAttribute(int index, IDName value)
        {
            IDName target = GetAttribute(index);
            if (index < 1 || index > 11)
                return;
            target.id = value == null ? null : value.id;
            target.name = value == null ? null : value.name;
        }
    }
}
