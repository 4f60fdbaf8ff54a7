/*
 * Writes small workbooks with NPOI and passes them to KnowledgeTools' loaders. The cutter sheet is
 * an .xlsx with 11 columns and the parameter sheet is an .xls with nine. A sheet with the wrong
 * column count, or a path that does not exist, must give an empty list rather than an exception.
 */
using CaeKnowledge;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.IO;
using Xunit;

public class ExcelImportTests
{
    static readonly object[] CutterHeader = { "Cid", "Cname", "Description", "Code", "Material", "Number", "Diameter", "ToolLength", "FluteLength", "Flute", "HelixAngle" };

    // 写一个临时Excel文件：第一行为表头，数字写成数值单元格
    static string WriteSheet(string extension, params object[][] rows)
    {
        // Any extension other than ".xls" produces an .xlsx workbook.
        IWorkbook workbook = extension == ".xls" ? new HSSFWorkbook() : new XSSFWorkbook();
        var sheet = workbook.CreateSheet("Sheet1");
        for (int i = 0; i < rows.Length; i++)
        {
            var row = sheet.CreateRow(i);
            for (int j = 0; j < rows[i].Length; j++)
            {
                // Only doubles become numeric cells, and everything else is cast to string. A
                // number must therefore be passed as a double such as 3.0, because a boxed int
                // would fail the string cast.
                if (rows[i][j] is double d) row.CreateCell(j).SetCellValue(d);
                else row.CreateCell(j).SetCellValue((string)rows[i][j]);
            }
        }
        var path = Path.GetTempFileName() + extension;
        using (var stream = File.Create(path)) workbook.Write(stream);
        return path;
    }

    /// <summary>
    /// The second row has an empty Description and a fractional diameter of 6.5, so both blank text
    /// cells and non-integer numbers are covered.
    /// </summary>
    static string CutterSheet() => WriteSheet(".xlsx", CutterHeader,
        new object[] { "C1", "立铣刀", "四刃", "EM10", "硬质合金", 3.0, 10.0, 75.0, 25.0, 4.0, 30.0 },
        new object[] { "C2", "球头刀", "", "BN6", "高速钢", 5.0, 6.5, 60.0, 12.0, 2.0, 35.0 });

    [Fact]
    public void LoadViewCutters_ReadsEachRowByPosition()
    {
        var cutters = KnowledgeTools.LoadViewCutters(CutterSheet());

        Assert.Equal(2, cutters.Count);
        var c = cutters[0];
        // Number and Flute are written as numeric cells 3.0 and 4.0 but expected as the ints 3 and
        // 4; boxed 3 and 3.0 are not equal, so the loader must convert those two columns to int.
        Assert.Equal(new object[] { "C1", "立铣刀", "四刃", "EM10", "硬质合金", 3, 10.0, 75.0, 25.0, 4, 30.0 },
            new object[] { c.Cid, c.Cname, c.Description, c.Code, c.Material, c.Number, c.Diameter, c.ToolLength, c.FluteLength, c.Flute, c.HelixAngle });
        Assert.Equal("C2", cutters[1].Cid);
        Assert.Equal(6.5, cutters[1].Diameter);
    }

    [Fact]
    public void LoadCuttingParameters_ReadsNineColumnsOfAnXlsSheet()
    {
        // The header text (Ae, Re, Te and so on) differs from the property names, yet every value
        // is expected to land in its property, so the columns are matched by position.
        var path = WriteSheet(".xls",
            new object[] { "Pid", "Cid", "Material", "Ae", "Re", "Te", "Ac", "Rc", "Tc" },
            new object[] { "P1", "C1", "Al7075", 1.1, 2.2, 3.3, 4.4, 5.5, 6.6 },
            new object[] { "P2", "C2", "Ti6Al4V", 1.0, 2.0, 3.0, 4.0, 5.0, 6.0 });

        var parameters = KnowledgeTools.LoadCuttingParameters(path);

        Assert.Equal(2, parameters.Count);
        var p = parameters[0];
        Assert.Equal(new object[] { "P1", "C1", "Al7075", 1.1, 2.2, 3.3, 4.4, 5.5, 6.6 },
            new object[] { p.Pid, p.Cid, p.Material, p.AxialForceCoefficient, p.RadialForceCoefficient, p.TangentialForceCoefficient,
                p.AxialForceConstant, p.RadialForceConstant, p.TangentialForceConstant });
    }

    [Fact]
    public void WrongColumnCountOrMissingFile_GivesAnEmptyList()
    {
        // The 11-column cutter sheet is given to the nine-column parameter loader.
        Assert.Empty(KnowledgeTools.LoadCuttingParameters(CutterSheet()));
        Assert.Empty(KnowledgeTools.LoadViewCutters(Path.GetTempFileName() + ".missing.xlsx"));
    }
}
