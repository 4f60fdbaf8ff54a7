/*
 * Holds one LiteDB record of cutting-force values: axial, radial and tangential coefficients and
 * constants, tagged with Pid, Cid and Material strings. Id has no setter, so the BsonCtor
 * constructor is the only place it can be assigned on load.
 */
using LiteDB;

namespace CaeKnowledge.Data
{
    public struct CuttingParameter
    {
        [BsonCtor]
        public CuttingParameter(ObjectId id)
        {
            Id = id;

            Pid = null;
            Cid = null;
            Material = null;
            AxialForceCoefficient = 0;
            RadialForceCoefficient = 0;
            TangentialForceCoefficient = 0;
            AxialForceConstant = 0;
            RadialForceConstant = 0;
            TangentialForceConstant = 0;
        }

        /// <summary>
        /// BsonId marks this get-only property as the document key.
        /// </summary>
        [BsonId]
        public ObjectId Id { get; }
        public string Pid { get; set; }
        public string Cid { get; set; }
        public string Material { get; set; }
        public double AxialForceCoefficient { get; set; }
        public double RadialForceCoefficient { get; set; }
        public double TangentialForceCoefficient { get; set; }
        public double AxialForceConstant { get; set; }
        public double RadialForceConstant { get; set; }
        public double TangentialForceConstant { get; set; }
    }
}
