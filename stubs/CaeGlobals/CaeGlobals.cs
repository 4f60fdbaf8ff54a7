// 宿主程序 CaeGlobals 程序集的替身（stand-in for the host program）：只含 CaeKnowledge 调用的成员，
// 宿主弹出消息框之处这里写到标准错误。
using System;
using System.ComponentModel;
using System.IO;

namespace CaeGlobals
{
    /// <summary>
    /// Gives a database path beside the executable, a blank-string check, an exception type, error
    /// output to standard error, and display names prefixed with tabs for ordering.
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// 默认知识库文件：运行程序旁的 Knowledge.db
        /// </summary>
        public static string GetLiteDatabase()
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Knowledge.db");
        }

        public static bool IsNullOrEmptyOrWhiteSpace(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }

    public class CaeException : Exception
    {
        public CaeException(string message) : base(message) { }
    }

    public static class ExceptionTools
    {
        public static void Show(Exception ex)
        {
            Show(ex.Message);
        }

        public static void Show(string message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// PropertyGrid 按名称排序，名称前加 (count - index) 个制表符，使同一类别的属性按 index 排列，
    /// 制表符不显示。
    /// </summary>
    public class OrderedDisplayNameAttribute : DisplayNameAttribute
    {
        public OrderedDisplayNameAttribute(int index, int count, string name)
            : base(new string('\t', count - index) + name)
        {
        }
    }
}
