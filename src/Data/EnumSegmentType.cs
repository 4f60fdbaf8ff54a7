/*
 * Distinguishes the two kinds of segment, straight line and arc.
 */
namespace CaeKnowledge.Data
{
    public enum EnumSegmentType
    {
        Line,
        Arc
    }
}
