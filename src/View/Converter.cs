/*
 * Three property-grid converters turn string properties into drop-down lists filled from the
 * LiteDB file whose path Tools.GetLiteDatabase returns. On each call, GetStandardValues opens the
 * database, reads one field from one collection, and disposes the connection before handing the
 * list to the grid. CutterConverter reads Cid from "cutters", CuttingParameterConverter reads Pid
 * from "cutting_parameters", and ElasticWithDensityConverter reads Name from
 * "elastic_with_densities". The view classes attach them through TypeConverter attributes, so a
 * cutter, parameter set or material is referenced by the chosen key string. A null path or a
 * missing file yields an empty list.
 */
using CaeKnowledge.Data;
using LiteDB;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CaeGlobals;

namespace CaeKnowledge.View
{
    // 刀具库号
    internal class CutterConverter : StringConverter
    {
        /// <summary>
        /// Returning true makes the property grid show a drop-down list for this property.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        /// <summary>
        /// Exclusive values mean the grid accepts only listed entries and free text cannot be typed
        /// in, so an empty list leaves nothing to choose.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> stringValues = new List<string>();
            string? databasePath = Tools.GetLiteDatabase();
            if (databasePath == null || !File.Exists(databasePath))
            {
                return new StandardValuesCollection(stringValues); // 返回空列表
            }

            // The using block closes the file before returning, so each call reopens the database
            // and the list reflects its contents at that moment.
            using (var db = new LiteDatabase(databasePath))
            {
                var collection = db.GetCollection<Cutter>("cutters");
                if (collection.Count() > 0)
                {
                    // Keys are compared as strings, so for example "T10" sorts before "T2".
                    stringValues.AddRange(collection.Query().OrderBy(x => x.Cid).Select(x => x.Cid).ToEnumerable());
                }
            }
            return new StandardValuesCollection(stringValues); // 返回数据列表
        }
    }

    // 切削力参数
    internal class CuttingParameterConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> stringValues = new List<string>();
            string? databasePath = Tools.GetLiteDatabase();
            if (databasePath == null || !File.Exists(databasePath))
            {
                return new StandardValuesCollection(stringValues); // 返回空列表
            }

            using (var db = new LiteDatabase(databasePath))
            {
                var collection = db.GetCollection<CuttingParameter>("cutting_parameters");
                if (collection.Count() > 0)
                {
                    // Same pattern as CutterConverter, listing Pid keys in ascending string order.
                    stringValues.AddRange(collection.Query().OrderBy(x => x.Pid).Select(x => x.Pid).ToEnumerable());
                }
            }
            return new StandardValuesCollection(stringValues); // 返回数据列表
        }
    }

    public class ElasticWithDensityConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> stringValues = new List<string>();
            string? databasePath = Tools.GetLiteDatabase();
            if (databasePath == null || !File.Exists(databasePath))
            {
                return new StandardValuesCollection(stringValues);
            }

            using (var db = new LiteDatabase(databasePath))
            {
                // The collection is read as ViewElasticWithDensity and only Name is listed. There
                // is no OrderBy here, so names come in whatever order the query yields them, and
                // an empty collection simply gives an empty list.
                var collection = db.GetCollection<ViewElasticWithDensity>("elastic_with_densities");
                stringValues.AddRange(collection.Query().Select(x => x.Name).ToEnumerable());
                return new StandardValuesCollection(stringValues);
            }
        }
    }
}
