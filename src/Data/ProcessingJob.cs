/*
 * A plain record with no logic that holds a step name, a surface name, a point X/Y/Z and force
 * components Fx/Fy/Fz. The tests save a list of these with KnowledgeTools.SaveDatabase and read it
 * back with LoadDatabase.
 */
namespace CaeKnowledge.Data
{
    /// <summary>
    /// 加工任务：分析步、表面及作用点的位置和切削力，保存在 "jobs" 集合中。
    /// </summary>
    public class ProcessingJob
    {
        public string StepName { get; set; }
        public string SurfaceName { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Fx { get; set; }
        public double Fy { get; set; }
        public double Fz { get; set; }
    }
}
