/*
 * Root of a parse result: the list of parsed model definitions plus an untyped reserved value.
 */
using System.Collections.Generic;

namespace AlreLix.Models
{
    public class CGDLMetadata
    {
        public readonly List<CGDLModelDef> Models;
        public readonly object Reserved;

        public CGDLMetadata(List<CGDLModelDef> models, object reserved)
        {
            this.Models = models;
            this.Reserved = reserved;
        }
    }
}
