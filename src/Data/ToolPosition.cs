/*
 * A mutable data carrier with no logic. ToolPositionFileHelper.SaveToolPositionsToFile writes a
 * list of these and LoadToolPositionsFromFile reads them back. The tests expect every property to
 * survive that round trip, including under a culture whose decimal mark is a comma.
 */
namespace CaeKnowledge.Data
{
    /// <summary>
    /// 刀位点：位置、刀轴方向、段类型、圆心、切削参数和切削力，字段与刀位文件的21列一一对应。
    /// </summary>
    public class ToolPosition
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double I { get; set; }
        public double J { get; set; }
        public double K { get; set; }
        /// <summary>
        /// This is the only property that is not a double; the round-trip test casts it to double
        /// so that it can be compared alongside the others.
        /// </summary>
        public EnumSegmentType SegmentType { get; set; }
        public double Cx { get; set; }
        public double Cy { get; set; }
        public double Cz { get; set; }
        public double FeedRate { get; set; }
        public double SpindleSpeed { get; set; }
        public double RadialDepth { get; set; }
        public double AxialDepth { get; set; }
        public double CurvatureRadius { get; set; }
        public double AverageFx { get; set; }
        public double AverageFy { get; set; }
        public double AverageFz { get; set; }
        public double MaxFx { get; set; }
        public double MaxFy { get; set; }
        public double MaxFz { get; set; }
    }
}
