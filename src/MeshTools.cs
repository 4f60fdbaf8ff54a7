/*
 * Geometric queries on an FeMesh around a base node within a radius. GetClosestFaces chains
 * GetClosestNodesInNodeSet and FindAllElements to pick faces of a node set that touch nearby
 * nodes, and packs each face into an integer key, element id times ten plus face enum value minus
 * one, which FindSurfaceAllFaces unpacks from a surface's face ids. Unknown set or surface names
 * give null rather than an empty list.
 */
using CaeMesh;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CaeKnowledge
{
    public class MeshTools
    {
        /// <summary>
        /// Euclidean distance, e.g. (0,0,0) to (3,4,0) gives 5.
        /// </summary>
        public static double Distance(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            return Math.Sqrt(Math.Pow((x1 - x2), 2) + Math.Pow((y1 - y2), 2) + Math.Pow((z1 - z2), 2));
        }

        static double Distance(FeNode n1, FeNode n2)
        {
            return Math.Sqrt(Math.Pow((n1.X - n2.X), 2) + Math.Pow((n1.Y - n2.Y), 2) + Math.Pow((n1.Z - n2.Z), 2));
        }

        /// <summary>
        /// 获得网格中离基点最近的节点
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="_base"></param>
        /// <param name="minimum"></param>
        /// <returns></returns>
        public static List<FeNode> GetClosestNodes(FeMesh mesh, FeNode _base, double minimum)
        {
            // Returns every node strictly closer than minimum, not just the single nearest one; a
            // node at exactly minimum is excluded, and the list is empty when none qualify.
            var closestNodes = new List<FeNode>();
            foreach (var node in mesh.Nodes.Values)
            {
                var d = Distance(node, _base);
                if (d < minimum)
                    closestNodes.Add(node);
            }
            return closestNodes;
        }

        /// <summary>
        /// 获得网格中离基点最近的单元
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="_base"></param>
        /// <param name="minimum"></param>
        /// <returns></returns>
        public static List<FeElement> GetClosestElements(FeMesh mesh, FeNode _base, double minimum)
        {
            var elements = new List<FeElement>();
            foreach ( var element in mesh.Elements.Values)
            {
                // An element is kept only if all of its nodes lie inside the radius; one node
                // outside drops it.
                var nodes = element.NodeIds.Select(id => mesh.Nodes[id]).ToList();
                bool allInRange = nodes.All(node => Distance(node, _base) < minimum);
                if (allInRange)
                {
                    elements.Add(element); 
                }
            }
            return elements;
        }

        /// <summary>
        /// 在节点集合里获得离基点最近的节点
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="nodeSetName">节点集名称</param>
        /// <param name="_base"></param>
        /// <param name="minimum"></param>
        /// <returns></returns>
        public static List<FeNode> GetClosestNodesInNodeSet(FeMesh mesh, string nodeSetName, FeNode _base, double minimum)
        {
            // Null signals an unknown set name, distinct from the empty list returned when the set
            // exists but no node is near.
            if(!mesh.NodeSets.TryGetValue(nodeSetName, out var set))
                return null;

            var nodeList = set.Labels.Select(id => mesh.Nodes[id]).ToList();
            var closestNodes = new List<FeNode>();
            nodeList.ForEach(node =>
            {
                var d = Distance(node, _base);
                if (d < minimum)
                    closestNodes.Add(node);
            });
            return closestNodes;
        }

        /// <summary>
        /// 寻找节点集所有的面
        /// </summary>
        /// <param name="mesh"></param>
        /// <param name="nodeSetName"></param>
        public static List<Tuple<FeElement, FeFaceName>> FindAllElements(FeMesh mesh, string nodeSetName)
        {
            if (!mesh.NodeSets.TryGetValue(nodeSetName, out var nodeSet))
                return null;

            var list = new List<Tuple<FeElement, FeFaceName>>();

            // Only 3D elements are considered, and only faces S1 to S4; a face counts when every
            // one of its node ids is in the set.
            var eleList = mesh.Elements.Values.OfType<FeElement3D>();
            foreach (var element in eleList)
            {
                var faceNames = new FeFaceName[] { FeFaceName.S1, FeFaceName.S2, FeFaceName.S3, FeFaceName.S4 };

                foreach (var faceName in faceNames)
                {
                    var faceNodeIds = element.GetNodeIdsFromFaceName(faceName);
                    if (faceNodeIds.All(x => nodeSet.Labels.Contains(x)))
                        list.Add(new Tuple<FeElement, FeFaceName>(element, faceName));
                }
            }

            return list;
        }

        // 寻找节点集中离指定节点最近的面
        public static List<int> GetClosestFaces(FeMesh mesh, string nodeSetName, FeNode _base, double minimum)
        {
            var nodes = GetClosestNodesInNodeSet(mesh, nodeSetName, _base, minimum)
                ?.Select(x => x.Id)
                .ToList();

            // Either list being null or empty makes the result null rather than empty.
            if (nodes == null || nodes.Count == 0) return null;

            var elements = FindAllElements(mesh, nodeSetName);
            if (elements == null || elements.Count == 0) return null;

            var result = new List<int>();
            foreach (var (element, faceName) in elements)
            {
                // A face qualifies if it shares at least one node with the nearby nodes, even when
                // its other nodes are farther away.
                var faceNodeIds = element.GetNodeIdsFromFaceName(faceName);

                // 检查面的节点是否包含最近点集合中的任何一个节点
                if (!faceNodeIds.Any(x => nodes.Contains(x)))
                {
                    continue;
                }

                // E.g. element 25 and a face whose enum value is 3 give 252; FindSurfaceAllFaces
                // recovers 252 / 10 = 25 and 252 % 10 + 1 = 3. Each element and face pair appears
                // once in elements, so keys do not repeat.
                int faceKey = element.Id * 10 + ((int)faceName) - 1; // 生成整数键
                result.Add(faceKey);
            }

            result.Sort();
            return result;
        }

        /// <summary>
        /// 寻找表面所有的面
        /// </summary>
        /// <param name="srfName"></param>
        /// <param name="mesh"></param>
        /// <returns></returns>
        public static List<FeFace> FindSurfaceAllFaces(string srfName, FeMesh mesh)
        {
            if (!mesh.Surfaces.TryGetValue(srfName, out var surface))
                return null;

            var ids = surface.FaceIds;
            // Face ids are decoded as element id = faceId / 10 and face enum = faceId % 10 + 1,
            // the inverse of the key built in GetClosestFaces.
            return ids.Select(faceId => new FeFace(mesh.Elements[faceId / 10], (FeFaceName)(faceId % 10 + 1)))
            .ToList();
        }
    }
}
