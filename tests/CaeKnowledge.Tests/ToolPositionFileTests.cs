/*
 * Saves two tool positions with ToolPositionFileHelper while the current culture uses a comma as
 * decimal mark, then appends a three-field line and expects the loader to skip it. It also expects
 * a missing file to load as an empty list.
 */
using CaeKnowledge;
using CaeKnowledge.Data;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

public class ToolPositionFileTests
{
    /// <summary>
    /// Flattens the 21 properties in a fixed order, casting the enum to double, so that two
    /// positions compare field by field.
    /// </summary>
    static double[] Fields(ToolPosition p) => new[]
    {
        p.X, p.Y, p.Z, p.I, p.J, p.K, (double)p.SegmentType, p.Cx, p.Cy, p.Cz, p.FeedRate, p.SpindleSpeed, p.RadialDepth,
        p.AxialDepth, p.CurvatureRadius, p.AverageFx, p.AverageFy, p.AverageFz, p.MaxFx, p.MaxFy, p.MaxFz
    };

    [Fact]
    public void SaveThenLoad_GivesBackAllFieldsAndSkipsMalformedRows()
    {
        // 逗号作小数点的区域设置下保存和读取
        var culture = CultureInfo.CurrentCulture;
        // de-DE formats 1.5 as "1,5", so this checks that numbers survive a culture whose decimal
        // mark is a comma.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var arc = new ToolPosition
        {
            X = 1.5, Y = 2, Z = -3, I = 0, J = 0, K = 1, SegmentType = EnumSegmentType.Arc, Cx = 4, Cy = 5, Cz = 6,
            FeedRate = 800, SpindleSpeed = 12000, RadialDepth = 0.5, AxialDepth = 2, CurvatureRadius = 15,
            AverageFx = 11, AverageFy = 12, AverageFz = 13, MaxFx = 21, MaxFy = 22, MaxFz = 23
        };
        // The remaining fields stay at their defaults, so zeros and the default segment type must
        // round-trip as well.
        var line = new ToolPosition { X = 7, FeedRate = 600, MaxFz = 9.25 };
        var path = Path.GetTempFileName();

        ToolPositionFileHelper.SaveToolPositionsToFile(new List<ToolPosition> { arc, line }, path);
        // A row with 3 fields instead of 21; the expected result has only the two saved positions,
        // so this row must be skipped.
        File.AppendAllLines(path, new[] { "1,2,3" });
        var loaded = ToolPositionFileHelper.LoadToolPositionsFromFile(path);
        CultureInfo.CurrentCulture = culture;

        Assert.Equal(new[] { arc, line }.Select(Fields), loaded.Select(Fields));
        Assert.Empty(ToolPositionFileHelper.LoadToolPositionsFromFile(path + ".missing"));
    }
}
