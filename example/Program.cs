// 宿主程序使用知识库的示例：导入刀具表和切削力参数表，存入默认知识库，再按编号读回。
using CaeGlobals;
using CaeKnowledge;
using System;
using System.Linq;

class Program
{
    static int Main(string[] args)
    {
        // Both paths are required, the cutter workbook first and the parameter workbook second;
        // with fewer arguments the program prints usage and exits with code 1 before touching any
        // file or database.
        if (args.Length < 2)
        {
            Console.WriteLine("usage: mono Example.exe cutters.xlsx parameters.xlsx");
            return 1;
        }

        var cutters = KnowledgeTools.LoadViewCutters(args[0]);
        var parameters = KnowledgeTools.LoadCuttingParameters(args[1]);
        // GetBase unwraps each view object into its stored record, and both saves go to the same
        // default database path, which is the database that FindCutter and FindCuttingParameter
        // read below.
        KnowledgeTools.SaveDatabase(Tools.GetLiteDatabase(), cutters.Select(c => c.GetBase()).ToList());
        KnowledgeTools.SaveDatabase(Tools.GetLiteDatabase(), parameters.Select(p => p.GetBase()).ToList());

        // The ids come from the imported lists, so each printed line shows the copy read back from
        // the database for an id that was just saved.
        foreach (var cid in cutters.Select(c => c.Cid))
        {
            var c = KnowledgeTools.FindCutter(cid);
            Console.WriteLine($"Cutter {c.Cid}: {c.Cname}, D = {c.Diameter}, F = {c.Flute}");
        }
        foreach (var pid in parameters.Select(p => p.Pid))
        {
            var p = KnowledgeTools.FindCuttingParameter(pid);
            Console.WriteLine($"Parameter {p.Pid}: Cid = {p.Cid}, {p.Material}, Ae = {p.AxialForceCoefficient}, Re = {p.RadialForceCoefficient}, " +
                $"Te = {p.TangentialForceCoefficient}, Ac = {p.AxialForceConstant}, Rc = {p.RadialForceConstant}, Tc = {p.TangentialForceConstant}");
        }
        return 0;
    }
}
