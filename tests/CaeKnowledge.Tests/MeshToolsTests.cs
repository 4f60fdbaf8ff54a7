/*
 * Builds a mesh of two tetrahedra that share a face and checks MeshTools' radius queries for
 * nodes, elements, node-set nodes and faces. It also checks how surface face ids are decoded into
 * an element and a face name.
 */
using CaeKnowledge;
using CaeMesh;
using System.Linq;
using Xunit;

public class MeshToolsTests
{
    // 两个四面体共用面 2-3-4：单元1 = 1-2-3-4，单元2 = 2-3-4-5，单元2先加入
    static FeMesh TwoTetrahedra()
    {
        var mesh = new FeMesh();
        foreach (var n in new[] { new FeNode(1, 0, 0, 0), new FeNode(2, 1, 0, 0), new FeNode(3, 0, 1, 0), new FeNode(4, 0, 0, 1), new FeNode(5, 1, 1, 1) })
            mesh.Nodes.Add(n.Id, n);
        // The elements are added out of id order, so the id-ordered face list expected below does
        // not follow insertion order.
        mesh.Elements.Add(2, new FeElement3D(2, new[] { 2, 3, 4, 5 }));
        mesh.Elements.Add(1, new FeElement3D(1, new[] { 1, 2, 3, 4 }));
        mesh.NodeSets.Add("Base", new FeNodeSet { Labels = new[] { 1, 2, 3 } });
        mesh.NodeSets.Add("All", new FeNodeSet { Labels = new[] { 1, 2, 3, 4, 5 } });
        // The assertion below decodes these keys as element 1 face S1 and element 2 face S4: 10
        // gives element 1 and face index 0, and 23 gives element 2 and face index 3.
        mesh.Surfaces.Add("Surf", new FeSurface { FaceIds = new[] { 10, 23 } });
        return mesh;
    }

    [Fact]
    public void ClosestNodesAndElements_LeaveOutTheRadiusItself()
    {
        var mesh = TwoTetrahedra();
        var origin = new FeNode(0, 0, 0, 0);

        Assert.Equal(5, MeshTools.Distance(0, 0, 0, 3, 4, 0));
        // Nodes 2, 3 and 4 lie exactly 1 from the origin and are excluded at radius 1, so the
        // comparison is strict. At radius 1.5 they are included, and node 5, at about 1.732, is
        // not.
        Assert.Equal(new[] { 1 }, MeshTools.GetClosestNodes(mesh, origin, 1).Select(n => n.Id));
        Assert.Equal(new[] { 1, 2, 3, 4 }, MeshTools.GetClosestNodes(mesh, origin, 1.5).Select(n => n.Id));
        // Element 2 is left out even though three of its nodes lie at distance 1, so having some
        // nodes inside the radius is not enough.
        Assert.Equal(new[] { 1 }, MeshTools.GetClosestElements(mesh, origin, 1.5).Select(e => e.Id));
        // From (0,0,0.5) nodes 1 and 4 are both 0.5 away, and nodes 2 and 3 are about 1.118 away;
        // node 4 is excluded because it is not in "Base".
        Assert.Equal(new[] { 1 }, MeshTools.GetClosestNodesInNodeSet(mesh, "Base", new FeNode(0, 0, 0, 0.5), 0.8).Select(n => n.Id));
        // An unknown node set gives null, not an empty sequence.
        Assert.Null(MeshTools.GetClosestNodesInNodeSet(mesh, "Unknown", origin, 1));
    }

    [Fact]
    public void Faces_AreFoundByNodeSetAndDecodedFromSurfaceKeys()
    {
        var mesh = TwoTetrahedra();

        // Element 1's face S1 is nodes 1-2-3, which is exactly the "Base" set. Element 2 contains
        // 2 and 3 but not 1, so only one pair is found.
        var faces = MeshTools.FindAllElements(mesh, "Base");
        Assert.Equal(1, faces.Single().Item1.Id);
        Assert.Equal(FeFaceName.S1, faces.Single().Item2);
        // The point coincides with node 3, and no other node is within 0.5 of it.
        Assert.Equal(new[] { 10, 11, 12, 20, 21, 23 }, MeshTools.GetClosestFaces(mesh, "All", new FeNode(0, 1, 0, 0), 0.5));

        var surface = MeshTools.FindSurfaceAllFaces("Surf", mesh);
        Assert.Equal(new[] { (1, FeFaceName.S1), (2, FeFaceName.S4) }, surface.Select(f => (f.Element.Id, f.FaceName)));
    }
}
