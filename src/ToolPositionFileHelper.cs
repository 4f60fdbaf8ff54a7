/*
 * Writes ToolPosition records to a comma-separated text file with a header row and 21 fields per
 * record, and reads them back in the same field order. SaveToolPositionsToFile and
 * LoadToolPositionsFromFile must keep that order and count in step, since loading maps fields by
 * index and skips any line whose field count is not 21. Both log progress to the console and
 * rethrow unexpected exceptions after logging them.
 */
using CaeKnowledge.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using static System.FormattableString;

namespace CaeKnowledge
{
    public static class ToolPositionFileHelper
    {
        /// <summary>
        /// 保存刀具位置列表到文件
        /// </summary>
        /// <param name="positions">要保存的刀具位置列表</param>
        /// <param name="filePath">文件完整路径</param>
        public static void SaveToolPositionsToFile(List<ToolPosition> positions, string filePath)
        {
            // The whole file is built in memory and written at once, replacing any existing file
            // at filePath.
            try
            {
                // 1. 定义CSV文件的表头
                string header = "X,Y,Z,I,J,K,SegmentType,Cx,Cy,Cz,FeedRate,SpindleSpeed,RadialDepth,AxialDepth,CurvatureRadius,AverageFx,AverageFy,AverageFz,MaxFx,MaxFy,MaxFz";
                // 2. 准备要写入的内容列表
                List<string> lines = new List<string> { header };

                // 3. 遍历每一个刀具位置对象，将其转换为CSV格式的一行字符串
                foreach (var pos in positions)
                {
                    // Numbers are written in the invariant culture, so a culture with comma
                    // decimals adds no extra commas and loading reads the same 21 fields.
                    string line = Invariant($"{pos.X},{pos.Y},{pos.Z},") +
                                  Invariant($"{pos.I},{pos.J},{pos.K},") +
                                  Invariant($"{(int)pos.SegmentType},") + // 枚举要转换为整数
                                  Invariant($"{pos.Cx},{pos.Cy},{pos.Cz},") +
                                  Invariant($"{pos.FeedRate},{pos.SpindleSpeed},{pos.RadialDepth},") +
                                  Invariant($"{pos.AxialDepth},{pos.CurvatureRadius},{pos.AverageFx},{pos.AverageFy},{pos.AverageFz},") +
                                  Invariant($"{pos.MaxFx},{pos.MaxFy},{pos.MaxFz}");
                    lines.Add(line);
                }

                // 4. 使用 File.WriteAllLines 将所有行一次性写入文件
                File.WriteAllLines(filePath, lines, Encoding.UTF8);
                // Reached only after a successful write; positions must be non-null, otherwise the
                // foreach throws and the catch logs and rethrows.
                Console.WriteLine($"成功保存 {positions.Count} 条数据到文件：{filePath}");
            }
            catch (Exception ex)
            {
                Console.WriteLine("保存文件失败：" + ex.Message);
                throw; // 重新抛出异常，让调用者知道出错了
            }
        }

        /// <summary>
        /// 从文件中读取刀具位置列表
        /// </summary>
        /// <param name="filePath">文件完整路径</param>
        /// <returns>读取到的刀具位置列表</returns>
        public static List<ToolPosition> LoadToolPositionsFromFile(string filePath)
        {
            // A missing file returns this empty list without throwing, whereas read errors are
            // rethrown.
            var positions = new List<ToolPosition>();

            try
            {
                if (!File.Exists(filePath))
                {
                    Console.WriteLine("文件不存在：" + filePath);
                    return positions; // 返回空列表
                }

                // 1. 读取文件的所有行
                var lines = File.ReadAllLines(filePath, Encoding.UTF8).Skip(1).ToList(); // 跳过表头行

                // 2. 遍历每一行，将其解析为 ToolPosition 对象
                foreach (var line in lines)
                {
                    // The header was skipped by position, so the first line is dropped whatever it
                    // holds; blank lines after it are ignored.
                    if (string.IsNullOrWhiteSpace(line))
                        continue; // 跳过空行

                    // 按逗号分割，提取各个值
                    var values = line.Split(',');
                    // Assumes no field contains a comma; an extra or missing field skips the line
                    // with only a console message.
                    if (values.Length != 21) // 确保列数正确
                    {
                        Console.WriteLine("跳过格式错误的行：" + line);
                        continue;
                    }

                    // Fields are parsed into pos before it is added, so a line failing midway
                    // leaves nothing in the result.
                    var pos = new ToolPosition();
                    try
                    {
                        // 3. 将字符串转换为对应的数据类型
                        pos.X = double.Parse(values[0], CultureInfo.InvariantCulture);
                        pos.Y = double.Parse(values[1], CultureInfo.InvariantCulture);
                        pos.Z = double.Parse(values[2], CultureInfo.InvariantCulture);
                        pos.I = double.Parse(values[3], CultureInfo.InvariantCulture);
                        pos.J = double.Parse(values[4], CultureInfo.InvariantCulture);
                        pos.K = double.Parse(values[5], CultureInfo.InvariantCulture);
                        // The integer is cast without a range check, so a value that matches no
                        // EnumSegmentType member is still accepted.
                        pos.SegmentType = (EnumSegmentType)int.Parse(values[6]); // 枚举类型转换
                        pos.Cx = double.Parse(values[7], CultureInfo.InvariantCulture);
                        pos.Cy = double.Parse(values[8], CultureInfo.InvariantCulture);
                        pos.Cz = double.Parse(values[9], CultureInfo.InvariantCulture);
                        pos.FeedRate = double.Parse(values[10], CultureInfo.InvariantCulture);
                        pos.SpindleSpeed = double.Parse(values[11], CultureInfo.InvariantCulture);
                        pos.RadialDepth = double.Parse(values[12], CultureInfo.InvariantCulture);
                        pos.AxialDepth = double.Parse(values[13], CultureInfo.InvariantCulture);
                        pos.CurvatureRadius = double.Parse(values[14], CultureInfo.InvariantCulture);
                        pos.AverageFx = double.Parse(values[15], CultureInfo.InvariantCulture);
                        pos.AverageFy = double.Parse(values[16], CultureInfo.InvariantCulture);
                        pos.AverageFz = double.Parse(values[17], CultureInfo.InvariantCulture);
                        pos.MaxFx = double.Parse(values[18], CultureInfo.InvariantCulture);
                        pos.MaxFy = double.Parse(values[19], CultureInfo.InvariantCulture);
                        pos.MaxFz = double.Parse(values[20], CultureInfo.InvariantCulture);

                        positions.Add(pos);
                    }
                    catch (FormatException fe)
                    {
                        // Only FormatException is caught per line; an OverflowException, e.g. from
                        // an integer too large in the segment field, reaches the outer catch and
                        // aborts the whole load.
                        Console.WriteLine($"解析行数据失败：{line}，错误：{fe.Message}");
                    }
                }

                Console.WriteLine($"成功读取 {positions.Count} 条数据从文件：{filePath}");
            }
            catch (Exception ex)
            {
                Console.WriteLine("读取文件失败：" + ex.Message);
                throw;
            }

            return positions;
        }
    }
}
