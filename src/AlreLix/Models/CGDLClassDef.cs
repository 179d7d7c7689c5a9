/*
 * Holds one parsed class: its name, optional tag, the name after extends and its fields, each set
 * by the constructor into a readonly field.
 */
using System.Collections.Generic;

namespace AlreLix.Models
{
    public class CGDLClassDef
    {
        public readonly string Name;
        public readonly int? Tag;
        public readonly bool ReservedFlag;
        /// <summary>
        /// Null when no extends clause is written, as the tests expect.
        /// </summary>
        public readonly string BaseClassName;
        public readonly List<CGDLFieldDef> Fields;
        public readonly object Reserved;

        public CGDLClassDef(string name, int? tag, bool reservedFlag, string baseClassName, List<CGDLFieldDef> fields, object reserved)
        {
            this.Name = name;
            this.Tag = tag;
            this.ReservedFlag = reservedFlag;
            this.BaseClassName = baseClassName;
            this.Fields = fields;
            this.Reserved = reserved;
        }
    }
}
