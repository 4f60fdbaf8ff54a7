/*
 * Holds one cutting tool record stored by LiteDB: identifiers and text as strings, counts as
 * integers, geometry as doubles. LiteDB creates it through the id-only constructor, then sets the
 * remaining properties through their setters.
 */
using LiteDB;

namespace CaeKnowledge.Data
{
    public struct Cutter
    {
        [BsonCtor]
        public Cutter(ObjectId id)
        {
            // Every auto-property must be assigned before a struct constructor returns, hence the
            // null and zero defaults.
            Id = id;
            Cid = null;
            Cname = null;
            Description = null;
            Code = null;
            Material = null;
            Number = 0;
            Diameter = 0;
            ToolLength = 0;
            FluteLength = 0;
            Flute = 0;
            HelixAngle = 0;
            ArcRadius = 0;
        }

        public ObjectId Id { get; set; }
        public string Cid { get; set; }
        public string Cname { get; set; }
        public string Description { get; set; }
        public string Code { get; set; }
        public string Material { get; set; }
        public int Number { get; set; }
        public double Diameter { get; set; }
        public double ToolLength { get; set; }
        public double FluteLength { get; set; }
        public int Flute { get; set; }
        public double HelixAngle { get; set; }
        public double ArcRadius { get; set; }
    }
}
