/*
 * Exercises KnowledgeTools' LiteDB persistence. Cutters, cutting parameters, materials and
 * processing jobs are saved to a fresh temporary file, loaded back and compared. A second cutter
 * save is checked to replace the first rather than add to it. One test uses the shared default
 * database to check Find lookups and the sorted drop-down values offered by the view classes' type
 * converters. Another round-trips a cutter through a DataRow.
 */
using CaeGlobals;
using CaeKnowledge;
using CaeKnowledge.Data;
using CaeKnowledge.View;
using LiteDB;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xunit;

public class DatabaseTests
{
    /// <summary>
    /// GetTempFileName creates an empty file at its own path, so appending ".db" names a file that
    /// does not exist yet; each test therefore starts on a new database.
    /// </summary>
    static string TempDb() => Path.GetTempFileName() + ".db";

    static Cutter NewCutter(string cid, double diameter) =>
        new Cutter(ObjectId.NewObjectId()) { Cid = cid, Cname = "立铣刀", Number = 2, Diameter = diameter, Flute = 4 };

    /// <summary>
    /// Every parameter has Cid "C1" and Material "Al7075"; only Pid and the tangential force
    /// constant vary, and the default-database test reads the constant back to tell P1 from P2.
    /// </summary>
    static CuttingParameter NewParameter(string pid, double tc) =>
        new CuttingParameter(ObjectId.NewObjectId()) { Pid = pid, Cid = "C1", Material = "Al7075", AxialForceCoefficient = 1.5, TangentialForceConstant = tc };

    [Fact]
    public void Cutters_SecondSaveReplacesTheFirst()
    {
        var path = TempDb();
        KnowledgeTools.SaveDatabase(path, new List<Cutter> { NewCutter("C1", 10), NewCutter("C2", 12) });
        var second = new List<Cutter> { NewCutter("C3", 8.5), NewCutter("C4", 6) };
        // The second list has different Cids. The assertion below expects exactly these two
        // records in this order, so the first save's C1 and C2 must be gone.
        KnowledgeTools.SaveDatabase(path, second);

        var loaded = KnowledgeTools.LoadCuttersFromDatabase(path);

        Assert.Equal(second, loaded);
    }

    [Fact]
    public void CuttingParameters_RoundTrip()
    {
        var path = TempDb();
        var saved = new List<CuttingParameter> { NewParameter("P1", 6.5), NewParameter("P2", 7) };
        KnowledgeTools.SaveDatabase(path, saved);

        Assert.Equal(saved, KnowledgeTools.LoadCuttingParametersFromDatabase(path));
    }

    [Fact]
    public void Materials_RoundTrip()
    {
        var path = TempDb();
        // The second material sets only Name and DisplayName, so the test also checks that a
        // record with default numeric fields loads and keeps its display name.
        KnowledgeTools.SaveDatabase(path, new List<ViewElasticWithDensity>
        {
            new ViewElasticWithDensity { Name = "Al7075", YoungsModulus = 71.7, PoissonsRatio = 0.33, Density = 2.81 },
            new ViewElasticWithDensity { Name = "Ti6Al4V", DisplayName = "钛合金" }
        });

        var loaded = KnowledgeTools.LoadElasticWithDensitiesFromDatabase(path);

        Assert.Equal(new[] { "Al7075", "Ti6Al4V" }, loaded.Select(m => m.Name));
        Assert.Equal(0.33, loaded[0].PoissonsRatio);
        Assert.Equal("钛合金", loaded[1].DisplayName);
    }

    [Fact]
    public void ProcessingJobs_RoundTrip()
    {
        var path = TempDb();
        KnowledgeTools.SaveDatabase(path, new List<ProcessingJob>
        {
            new ProcessingJob { StepName = "Step-1", SurfaceName = "Surf-1", X = 1, Y = 2, Z = 3, Fx = 10, Fy = 20, Fz = 30 },
            new ProcessingJob { StepName = "Step-2", SurfaceName = "Surf-2" }
        });

        // Called without a type, LoadDatabase returns the processing jobs saved above.
        var loaded = KnowledgeTools.LoadDatabase(path);

        Assert.Equal(new[] { "Step-1", "Step-2" }, loaded.Select(j => j.StepName));
        var job = loaded[0];
        Assert.Equal("Surf-1", job.SurfaceName);
        // The leading 1.0 makes this a double array, so the integer literals after it become 2.0,
        // 3.0 and so on, which matches the double properties.
        Assert.Equal(new[] { 1.0, 2, 3, 10, 20, 30 }, new[] { job.X, job.Y, job.Z, job.Fx, job.Fy, job.Fz });
    }

    // 默认知识库文件被各个断言共用，放在一个测试里依次进行
    [Fact]
    public void DefaultDatabase_FindsRecordsAndFillsTheDropDowns()
    {
        // Other code also uses this default path. Deleting the file first is what lets the empty
        // drop-down assertions hold regardless of earlier runs.
        var path = Tools.GetLiteDatabase();
        File.Delete(path);
        // The same converter objects are queried before and after the saves, so their standard
        // values must be read from the database each time rather than fixed when the converter is
        // created.
        var cutterValues = TypeDescriptor.GetProperties(typeof(ViewCuttingForceCalc))["Cutter"].Converter;
        var parameterValues = TypeDescriptor.GetProperties(typeof(ViewCuttingForceCalc))["CuttingParameter"].Converter;
        var materialValues = TypeDescriptor.GetProperties(typeof(ViewCuttingParameter))["Material"].Converter;
        Assert.Empty(cutterValues.GetStandardValues());
        Assert.Empty(materialValues.GetStandardValues());

        // The records are saved in reverse order (C2 then C1, P2 then P1), while the assertions
        // below expect C1, C2 and P1, P2, so the drop-down values must come back in ascending id
        // order.
        KnowledgeTools.SaveDatabase(path, new List<Cutter> { NewCutter("C2", 12), NewCutter("C1", 10) });
        KnowledgeTools.SaveDatabase(path, new List<CuttingParameter> { NewParameter("P2", 7), NewParameter("P1", 6.5) });
        KnowledgeTools.SaveDatabase(path, new List<ViewElasticWithDensity> { new ViewElasticWithDensity { Name = "Al7075" } });

        Assert.Equal(10, KnowledgeTools.FindCutter("C1").Diameter);
        Assert.Equal(6.5, KnowledgeTools.FindCuttingParameter("P1").TangentialForceConstant);
        Assert.Equal(new[] { "C1", "C2" }, cutterValues.GetStandardValues().Cast<string>());
        Assert.Equal(new[] { "P1", "P2" }, parameterValues.GetStandardValues().Cast<string>());
        Assert.Equal(new[] { "Al7075" }, materialValues.GetStandardValues().Cast<string>());
    }

    [Fact]
    public void GridRow_FromCutterThenToCutter_GivesTheSameCutter()
    {
        var table = new System.Data.DataTable();
        // The row has an ObjectId column plus string, int and double columns named after the
        // Cutter properties; FromCutter fills a row of this shape and ToCutter reads it back.
        table.Columns.Add("Id", KnowledgeTools.ObjectIdType);
        foreach (var name in new[] { "Cid", "Cname", "Description", "Code", "Material" }) table.Columns.Add(name, typeof(string));
        foreach (var name in new[] { "Number", "Flute" }) table.Columns.Add(name, typeof(int));
        foreach (var name in new[] { "Diameter", "ToolLength", "FluteLength", "HelixAngle" }) table.Columns.Add(name, typeof(double));
        var cutter = new Cutter(ObjectId.NewObjectId())
        {
            Cid = "C1", Cname = "立铣刀", Description = "四刃", Code = "EM10", Material = "硬质合金",
            Number = 3, Diameter = 10, ToolLength = 75, FluteLength = 25, Flute = 4, HelixAngle = 30
        };
        var row = table.NewRow();

        KnowledgeTools.FromCutter(new ViewCutter(cutter), ref row);

        // GetBase unwraps the view so that the rebuilt record, including its ObjectId, can be
        // compared with the original.
        Assert.Equal(cutter, KnowledgeTools.ToCutter(row).GetBase());
    }
}
