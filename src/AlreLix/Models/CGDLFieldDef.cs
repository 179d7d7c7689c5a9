/*
 * Holds one parsed field, splitting its written type into a bare type name, a nullable flag from
 * ?, and bracket details, beside its name and optional tag.
 */
namespace AlreLix.Models
{
    public class CGDLFieldDef
    {
        public readonly string Name;
        public readonly int? Tag;
        /// <summary>
        /// For int?[id] this is just int; the ? and the brackets are held in the fields below.
        /// </summary>
        public readonly string DataType;
        public readonly bool Nullable;
        public readonly bool ReservedFlag1;
        /// <summary>
        /// 0 without brackets; int[] and int?[id] each give 1.
        /// </summary>
        public readonly int IndexerCount;
        /// <summary>
        /// Text inside the brackets, so id for int?[id], or null for int[].
        /// </summary>
        public readonly string IndexName;
        public readonly int ReservedNumber1;
        public readonly bool ReservedFlag2;
        public readonly int ReservedNumber2;
        public readonly object Reserved;

        public CGDLFieldDef(string name, int? tag, string dataType, bool nullable, bool reservedFlag1, int indexerCount, string indexName, int reservedNumber1, bool reservedFlag2, int reservedNumber2, object reserved)
        {
            this.Name = name;
            this.Tag = tag;
            this.DataType = dataType;
            this.Nullable = nullable;
            this.ReservedFlag1 = reservedFlag1;
            this.IndexerCount = indexerCount;
            this.IndexName = indexName;
            this.ReservedNumber1 = reservedNumber1;
            this.ReservedFlag2 = reservedFlag2;
            this.ReservedNumber2 = reservedNumber2;
            this.Reserved = reserved;
        }
    }
}
