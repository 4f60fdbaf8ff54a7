// 宿主程序 CaeMesh 程序集的替身（stand-in for the host program）：只含 CaeKnowledge 调用的网格成员，
// 三维单元只有4节点四面体。
using System.Collections.Generic;

namespace CaeMesh
{
    public class FeNode
    {
        public FeNode(int id, double x, double y, double z)
        {
            Id = id;
            X = x;
            Y = y;
            Z = z;
        }

        public int Id { get; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public enum FeFaceName
    {
        S1 = 1,
        S2 = 2,
        S3 = 3,
        S4 = 4
    }

    public abstract class FeElement
    {
        protected FeElement(int id, int[] nodeIds)
        {
            Id = id;
            NodeIds = nodeIds;
        }

        public int Id { get; }
        public int[] NodeIds { get; }

        public abstract int[] GetNodeIdsFromFaceName(FeFaceName faceName);
    }

    /// <summary>
    /// 4节点四面体：S1 = 1-2-3，S2 = 1-4-2，S3 = 2-4-3，S4 = 3-4-1
    /// </summary>
    public class FeElement3D : FeElement
    {
        static readonly int[][] FaceNodes = { new[] { 0, 1, 2 }, new[] { 0, 3, 1 }, new[] { 1, 3, 2 }, new[] { 2, 3, 0 } };

        public FeElement3D(int id, int[] nodeIds) : base(id, nodeIds) { }

        public override int[] GetNodeIdsFromFaceName(FeFaceName faceName)
        {
            var face = FaceNodes[(int)faceName - 1];
            return new[] { NodeIds[face[0]], NodeIds[face[1]], NodeIds[face[2]] };
        }
    }

    public class FeFace
    {
        public FeFace(FeElement element, FeFaceName faceName)
        {
            Element = element;
            FaceName = faceName;
        }

        public FeElement Element { get; }
        public FeFaceName FaceName { get; }
    }

    public class FeNodeSet
    {
        public int[] Labels { get; set; }
    }

    public class FeSurface
    {
        public int[] FaceIds { get; set; }
    }

    public class FeMesh
    {
        public Dictionary<int, FeNode> Nodes { get; } = new Dictionary<int, FeNode>();
        public Dictionary<int, FeElement> Elements { get; } = new Dictionary<int, FeElement>();
        public Dictionary<string, FeNodeSet> NodeSets { get; } = new Dictionary<string, FeNodeSet>();
        public Dictionary<string, FeSurface> Surfaces { get; } = new Dictionary<string, FeSurface>();
    }
}
