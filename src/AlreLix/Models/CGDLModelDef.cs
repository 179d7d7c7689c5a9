/*
 * Holds one parsed model: its name, the tag written before the name or null when none is given,
 * and its class definitions.
 */
using System.Collections.Generic;

namespace AlreLix.Models
{
    public class CGDLModelDef
    {
        public readonly string Name;
        public readonly int? Tag;
        public readonly List<CGDLClassDef> Classes;
        public readonly object Reserved;

        public CGDLModelDef(string name, int? tag, List<CGDLClassDef> classes, object reserved)
        {
            this.Name = name;
            this.Tag = tag;
            this.Classes = classes;
            this.Reserved = reserved;
        }
    }
}
