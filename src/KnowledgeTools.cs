/*
 * Moves cutter and cutting-parameter records between Excel sheets, LiteDB database files and UI
 * DataRows. Excel import goes through LoadExcelFile, then builds one entity per row with a fresh
 * ObjectId, parses numeric cells leniently through IntParse and DoubleParse, and wraps each entity
 * in a view object. The SaveDatabase overloads replace a whole named collection, and the matching
 * Load methods read it back, so the collection names "cutters", "cutting_parameters",
 * "elastic_with_densities" and "jobs" must stay identical on both sides. FindCutter and
 * FindCuttingParameter do not take a path; they open the one returned by Tools.GetLiteDatabase.
 */
using CaeGlobals;
using CaeKnowledge.Data;
using CaeKnowledge.View;
using LiteDB;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace CaeKnowledge
{
    public class KnowledgeTools
    {

        #region 根据编号查找刀具或者切削参数
        /// <summary>
        /// Opens the database at the path from Tools.GetLiteDatabase on each call and returns the
        /// first cutter whose Cid equals cid; the connection is disposed before returning, so
        /// nothing stays open after the lookup.
        /// </summary>
        public static Cutter FindCutter(string cid)
        {
            string fullPath = Tools.GetLiteDatabase();

            using (var db = new LiteDatabase(fullPath))
            {
                var col = db.GetCollection<Cutter>("cutters", BsonAutoId.ObjectId);
                return col.FindOne(x => x.Cid == cid);
            }
        }
      
       
        /// <summary>
        /// Same lookup as FindCutter, against the cutting_parameters collection and keyed on Pid.
        /// </summary>
        public static CuttingParameter FindCuttingParameter(string pid)
        {
            string fullPath = Tools.GetLiteDatabase();
            using (var db = new LiteDatabase(fullPath))
            {
                var col = db.GetCollection<CuttingParameter>("cutting_parameters", BsonAutoId.ObjectId);
                return col.FindOne(x => x.Pid == pid);
            }
        }
        #endregion

        /// <summary>
        /// Reads an Excel sheet of exactly 11 columns in the fixed order Cid, Cname, Description,
        /// Code, Material, Number, Diameter, ToolLength, FluteLength, Flute, HelixAngle. Errors are
        /// shown through ExceptionTools.Show rather than thrown, so the caller always gets a list,
        /// empty when the import failed before any row was added.
        /// </summary>
        public static List<ViewCutter> LoadViewCutters(string fullPath)
        {
            var list = new List<ViewCutter>();

            try
            {
                var dt = LoadExcelFile(fullPath, out var isSuccess, out string resultMsg);
                // The column check runs before isSuccess is looked at; a missing file yields an
                // empty DataTable with 0 columns, so it is reported here as a column-count error
                // rather than through resultMsg.
                if (dt.Columns.Count != 11)
                {
                    throw new CaeException($"导入Excel文件的刀具数据要求11个列，当前列数：{dt.Columns.Count}");
                }
                if (isSuccess)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each row gets a new ObjectId, so importing the same sheet twice produces
                        // distinct records with the same Cid. Unparsable numeric cells become 0,
                        // e.g. an empty Diameter cell gives 0.0.
                        var cutter = new Cutter(ObjectId.NewObjectId())
                        {
                            Cid = row[0].ToString(),
                            Cname = row[1].ToString(),
                            Description = row[2].ToString(),
                            Code = row[3].ToString(),
                            Material = row[4].ToString(),
                            Number = IntParse(row[5].ToString()),
                            Diameter = DoubleParse(row[6].ToString()),
                            ToolLength = DoubleParse(row[7].ToString()),
                            FluteLength = DoubleParse(row[8].ToString()),
                            Flute = IntParse(row[9].ToString()),
                            HelixAngle = DoubleParse(row[10].ToString())
                        };

                        list.Add(new ViewCutter(cutter));
                    }
                }
                else
                {
                    ExceptionTools.Show(resultMsg);
                }
            }
            catch (Exception ex)
            {
                ExceptionTools.Show(ex);
            }
            return list;
        }

        /// <summary>
        /// Parameter counterpart of LoadViewCutters: 9 columns in the order Pid, Cid, Material,
        /// then the three force coefficients and the three force constants (axial, radial,
        /// tangential), with the same error handling and the same column check before isSuccess.
        /// </summary>
        public static List<ViewCuttingParameter> LoadCuttingParameters(string fullPath)
        {
            var list = new List<ViewCuttingParameter>();

            try
            {
                var dt = LoadExcelFile(fullPath, out var isSuccess, out string resultMsg);
                if (dt.Columns.Count != 9)
                {
                    throw new CaeException($"导入Excel文件的参数数据要求9个列，当前列数：{dt.Columns.Count}");
                }
                if (isSuccess)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var parameter = new CuttingParameter(ObjectId.NewObjectId())
                        {
                            Pid = row[0].ToString(),
                            Cid = row[1].ToString(),
                            Material = row[2].ToString(),
                            AxialForceCoefficient = DoubleParse(row[3].ToString()),
                            RadialForceCoefficient = DoubleParse(row[4].ToString()),
                            TangentialForceCoefficient = DoubleParse(row[5].ToString()),
                            AxialForceConstant = DoubleParse(row[6].ToString()),
                            RadialForceConstant = DoubleParse(row[7].ToString()),
                            TangentialForceConstant = DoubleParse(row[8].ToString()),
                        };

                        list.Add(new ViewCuttingParameter(parameter));
                    }
                }
                else
                {
                    ExceptionTools.Show(resultMsg);
                }
            }
            catch (Exception ex)
            {
                ExceptionTools.Show(ex);
            }
            return list;
        }

        /// <summary>
        /// Returns an empty table with isSuccess false and the default message when the file does
        /// not exist; otherwise the helper sets both out values.
        /// </summary>
        static DataTable LoadExcelFile(string fullPath, out bool isSuccess, out string resultMsg)
        {
            isSuccess = false;
            resultMsg = "读取Excel文件错误";
            if (!File.Exists(fullPath))
                return new DataTable();

            // FileShare.ReadWrite lets the file be read while another process holds it open for
            // writing.
            using (var stream = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Path.GetExtension keeps the leading dot, e.g. ".xlsx", and that string is what
                // the helper receives as the file type.
                var excelType = Path.GetExtension(fullPath);
                return NpoiExcelImportHelper.Self.ExcelToDataTable(stream, excelType, out isSuccess, out resultMsg);
            }
        }

        /// <summary>
        /// Replaces the cutters collection: DeleteAll then InsertBulk, so the file ends up holding
        /// exactly the given list. Failures are shown, not rethrown.
        /// </summary>
        public static void SaveDatabase(string fullPath, List<Cutter> cutters)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<Cutter>("cutters", BsonAutoId.ObjectId);
                    col.DeleteAll();
                    col.InsertBulk(cutters);
                }
            }
            catch (Exception ex)
            {
                ExceptionTools.Show(ex);
            }
        }

        public static void SaveDatabase(string fullPath, List<CuttingParameter> cuttingParameters)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<CuttingParameter>("cutting_parameters", BsonAutoId.ObjectId);
                    col.DeleteAll();
                    col.InsertBulk(cuttingParameters);
                }
            }
            catch (Exception ex)
            {
                ExceptionTools.Show(ex);
            }
        }

        /// <summary>
        /// Stores the view objects themselves, unlike the cutter and parameter overloads, which
        /// store data entities.
        /// </summary>
        public static void SaveDatabase(string fullPath, List<ViewElasticWithDensity> elasticWithDensities)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<ViewElasticWithDensity>("elastic_with_densities", BsonAutoId.ObjectId);
                    col.DeleteAll();
                    col.InsertBulk(elasticWithDensities);
                }
            }
            catch (Exception ex)
            {
                ExceptionTools.Show(ex);
            }
        }

        /// <summary>
        /// ToList runs inside the using block because FindAll is enumerated lazily and the database
        /// closes on dispose. Any exception, including an unreadable file, quietly yields an empty
        /// list, so callers cannot tell an empty collection from a failure.
        /// </summary>
        public static List<Cutter> LoadCuttersFromDatabase(string fullPath)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<Cutter>("cutters", BsonAutoId.ObjectId);
                    return col.FindAll().ToList();
                }
            }
            catch (Exception)
            {
                return new List<Cutter>();
            }
        }

        public static List<CuttingParameter> LoadCuttingParametersFromDatabase(string fullPath)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<CuttingParameter>("cutting_parameters", BsonAutoId.ObjectId);
                    return col.FindAll().ToList();
                }
            }
            catch (Exception)
            {
                return new List<CuttingParameter>();
            }
        }

        public static List<ViewElasticWithDensity> LoadElasticWithDensitiesFromDatabase(string fullPath)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<ViewElasticWithDensity>("elastic_with_densities", BsonAutoId.ObjectId);
                    return col.FindAll().ToList();
                }
            }
            catch (Exception)
            {
                return new List<ViewElasticWithDensity>();
            }
        }

        #region UI用到的工具类方法
        /// <summary>
        /// The row must already have all twelve named columns; a missing one makes the indexer
        /// throw.
        /// </summary>
        public static void FromCutter(ViewCutter cutter, ref DataRow row)
        {
            row["Id"] = cutter.Id;
            row["Cid"] = cutter.Cid;
            row["Cname"] = cutter.Cname;
            row["Description"] = cutter.Description;
            row["Code"] = cutter.Code;
            row["Material"] = cutter.Material;
            row["Number"] = cutter.Number;
            row["Diameter"] = cutter.Diameter;
            row["ToolLength"] = cutter.ToolLength;
            row["FluteLength"] = cutter.FluteLength;
            row["Flute"] = cutter.Flute;
            row["HelixAngle"] = cutter.HelixAngle;
        }

        /// <summary>
        /// Inverse of FromCutter. Direct casts require each cell to hold exactly the boxed type: a
        /// DBNull, or an int in a double column, throws InvalidCastException, while Id becomes null
        /// when the cell is not an ObjectId.
        /// </summary>
        public static ViewCutter ToCutter(DataRow row)
        {
            var cutter = new Cutter(row["Id"] as ObjectId)
            {
                Cid = (string)row["Cid"],
                Cname = (string)row["Cname"],
                Description = (string)row["Description"],
                Code = (string)row["Code"],
                Material = (string)row["Material"],
                Number = (int)row["Number"],
                Diameter = (double)row["Diameter"],
                ToolLength = (double)row["ToolLength"],
                FluteLength = (double)row["FluteLength"],
                Flute = (int)row["Flute"],
                HelixAngle = (double)row["HelixAngle"]
            };
            return new ViewCutter(cutter);
        }
        #endregion
        /// <summary>
        /// Lenient parse under the current culture: any text int.TryParse rejects, such as "" or
        /// "3.5", gives 0.
        /// </summary>
        static int IntParse(string s)
        {
            int ret = 0;
            if (int.TryParse(s, out var c))
            {
                ret = c;
            }
            return ret;
        }

        /// <summary>
        /// Same rule as IntParse for doubles; the decimal separator follows the current culture, so
        /// text like "2.5" is not read as 2.5 under every culture.
        /// </summary>
        static double DoubleParse(string s)
        {
            double ret = 0;
            if (double.TryParse(s, out var c))
            {
                ret = c;
            }
            return ret;
        }


        /// <summary>
        /// Gives callers the LiteDB ObjectId type, the type FromCutter writes into the Id column
        /// and ToCutter expects back.
        /// </summary>
        public static Type ObjectIdType => typeof(ObjectId);

        /// <summary>
        /// Replaces the jobs collection with the same delete-then-insert rule as the other
        /// SaveDatabase overloads; LoadDatabase reads it back.
        /// </summary>
        public static void SaveDatabase(string fullPath, List<ProcessingJob> jobs)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<ProcessingJob>("jobs", BsonAutoId.ObjectId);
                    col.DeleteAll();
                    col.InsertBulk(jobs);
                }
            }
            catch (Exception ex)
            {
                ExceptionTools.Show(ex);
            }
        }

        /// <summary>
        /// Reads all jobs; like the other loaders, any failure returns an empty list.
        /// </summary>
        public static List<ProcessingJob> LoadDatabase(string fullPath)
        {
            try
            {
                using (var db = new LiteDatabase(fullPath))
                {
                    var col = db.GetCollection<ProcessingJob>("jobs", BsonAutoId.ObjectId);
                    return col.FindAll().ToList();
                }
            }
            catch (Exception)
            {
                return new List<ProcessingJob>();
            }
        }
    }
}
