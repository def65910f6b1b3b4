// Stand-in for FangPage.Data, the data layer of the FangPage WMS site system, written from
// LorleVik's calls only. It works on one SQLite file, lorlevik.db in |DataDirectory| (under
// ASP.NET the web root's App_Data), through Mono's own Mono.Data.Sqlite. A model maps to the
// table "<first part of its namespace>_<class name less Info>", e.g. [LorleVik_News], its
// columns being the model's read-write properties that are not [BindField(false)].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FangPage.MVC;
using Mono.Data.Sqlite;

namespace FangPage.Data
{
    public enum WhereType { Equal, In, Like, Custom }

    public enum OrderBy { ASC, DESC }

    [AttributeUsage(AttributeTargets.Class)]
    public class ModelPrefixAttribute : Attribute
    {
        public ModelPrefixAttribute(string prefix) { this.prefix = prefix; }
        public string prefix;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute(bool primarykey) { this.primarykey = primarykey; }
        public bool primarykey;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class IdentityAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class BindFieldAttribute : Attribute
    {
        public BindFieldAttribute(bool bind) { this.bind = bind; }
        public bool bind;
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class NTextAttribute : Attribute { }

    /// <summary>
    /// 查询条件或更新字段
    /// </summary>
    public class SqlParam
    {
        public string field;
        public WhereType wheretype;
        public object value;
        public bool isset;
    }

    /// <summary>
    /// 排序字段
    /// </summary>
    public class OrderByParam
    {
        public string field;
        public OrderBy orderby;
    }

    /// <summary>
    /// 分页信息
    /// </summary>
    public class Pager
    {
        public int pageindex { get; set; } = 1;
        public int pagesize { get; set; } = 20;
        public int total { get; set; }
    }

    public class DbUtils
    {
        public static DateTime GetDateTime()
        {
            return DateTime.Now;
        }
    }

    public class DbHelper
    {
        public static SqlParam MakeAndWhere(string field, object value)
        {
            return MakeAndWhere(field, WhereType.Equal, value);
        }

        public static SqlParam MakeAndWhere(string field, WhereType wheretype, object value)
        {
            return new SqlParam { field = field, wheretype = wheretype, value = value };
        }

        public static SqlParam MakeSet(string field, object value)
        {
            return new SqlParam { field = field, value = value, isset = true };
        }

        public static OrderByParam MakeOrderBy(string field)
        {
            return MakeOrderBy(field, OrderBy.ASC);
        }

        public static OrderByParam MakeOrderBy(string field, OrderBy orderby)
        {
            return new OrderByParam { field = field, orderby = orderby };
        }

        /// <summary>
        /// 主键为id的记录，不存在时返回新实例
        /// </summary>
        public static T ExecuteModel<T>(int id) where T : new()
        {
            List<T> list = Select<T>(1, 0, new OrderByParam[0], MakeAndWhere(Key(typeof(T)).Name, id));
            return list.Count > 0 ? list[0] : new T();
        }

        public static List<T> ExecuteList<T>(params SqlParam[] sqlparams) where T : new()
        {
            return Select<T>(-1, 0, new OrderByParam[0], sqlparams);
        }

        public static List<T> ExecuteList<T>(OrderByParam orderby, params SqlParam[] sqlparams) where T : new()
        {
            return Select<T>(-1, 0, new OrderByParam[] { orderby }, sqlparams);
        }

        /// <summary>
        /// 分页列表，总数记入pager.total
        /// </summary>
        public static List<T> ExecuteList<T>(Pager pager, OrderByParam[] orderby, params SqlParam[] sqlparams) where T : new()
        {
            pager.total = Execute(cmd => "SELECT COUNT(*) FROM " + Table(typeof(T)) + Where(cmd, sqlparams), cmd => Convert.ToInt32(cmd.ExecuteScalar()));
            return Select<T>(pager.pagesize, (pager.pageindex - 1) * pager.pagesize, orderby, sqlparams);
        }

        public static List<T> ExecuteTopList<T>(int num, OrderByParam[] orderby, params SqlParam[] sqlparams) where T : new()
        {
            return Select<T>(num, 0, orderby, sqlparams);
        }

        /// <summary>
        /// 插入记录，自增列[Identity]除外
        /// </summary>
        public static void ExecuteInsert<T>(T model)
        {
            SqlParam[] values = Values(model, p => !p.IsDefined(typeof(IdentityAttribute), false));
            Execute(cmd => "INSERT INTO " + Table(typeof(T)) + " (" + string.Join(",", values.Select(v => "[" + v.field + "]"))
                + ") VALUES (" + string.Join(",", values.Select(v => Param(cmd, v.value))) + ")", cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 按主键更新记录
        /// </summary>
        public static void ExecuteUpdate<T>(T model)
        {
            PropertyInfo key = Key(typeof(T));
            ExecuteUpdate<T>(Values(model, p => p != key).Concat(new SqlParam[] { MakeAndWhere(key.Name, key.GetValue(model)) }).ToArray());
        }

        /// <summary>
        /// 更新记录：MakeSet为更新字段，其余为条件
        /// </summary>
        public static void ExecuteUpdate<T>(params SqlParam[] sqlparams)
        {
            Execute(cmd => "UPDATE " + Table(typeof(T)) + " SET " + Clause(cmd, sqlparams, true) + Where(cmd, sqlparams), cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 按主键删除记录，ids以逗号隔开
        /// </summary>
        public static void ExecuteDelete<T>(string ids)
        {
            SqlParam[] sqlparams = { MakeAndWhere(Key(typeof(T)).Name, WhereType.In, ids) };
            Execute(cmd => "DELETE FROM " + Table(typeof(T)) + Where(cmd, sqlparams), cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 实体的数据字段
        /// </summary>
        internal static PropertyInfo[] Fields(Type type)
        {
            return type.GetProperties().Where(p => p.CanRead && p.CanWrite
                && p.GetCustomAttributes(typeof(BindFieldAttribute), false).Cast<BindFieldAttribute>().All(a => a.bind)).ToArray();
        }

        private static PropertyInfo Key(Type type)
        {
            return Fields(type).First(p => p.GetCustomAttributes(typeof(PrimaryKeyAttribute), false).Cast<PrimaryKeyAttribute>().Any(a => a.primarykey));
        }

        private static string Table(Type type)
        {
            return "[" + type.Namespace.Split('.')[0] + "_" + type.Name.Substring(0, type.Name.Length - "Info".Length) + "]";
        }

        private static SqlParam[] Values(object model, Func<PropertyInfo, bool> included)
        {
            return Fields(model.GetType()).Where(included).Select(p => MakeSet(p.Name, p.GetValue(model))).ToArray();
        }

        private static List<T> Select<T>(int limit, int offset, OrderByParam[] orderby, params SqlParam[] sqlparams) where T : new()
        {
            string order = orderby.Length == 0 ? "" : " ORDER BY " + string.Join(",", orderby.Select(o => "[" + o.field + "] " + o.orderby));
            return Execute(cmd => "SELECT * FROM " + Table(typeof(T)) + Where(cmd, sqlparams) + order + " LIMIT " + limit + " OFFSET " + offset, cmd =>
            {
                List<T> list = new List<T>();
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T model = new T();
                        foreach (PropertyInfo p in Fields(typeof(T)))
                        {
                            int i = reader.GetOrdinal(p.Name);
                            if (!reader.IsDBNull(i))
                            {
                                p.SetValue(model, Convert.ChangeType(reader.GetValue(i), p.PropertyType));
                            }
                        }
                        list.Add(model);
                    }
                }
                return list;
            });
        }

        private static string Where(SqliteCommand cmd, SqlParam[] sqlparams)
        {
            string where = Clause(cmd, sqlparams, false);
            return where == "" ? "" : " WHERE " + where;
        }

        /// <summary>
        /// SET字段(isset)或WHERE条件，值作为参数加入cmd；In的值取其中的数字，Custom的field即条件本身
        /// </summary>
        private static string Clause(SqliteCommand cmd, SqlParam[] sqlparams, bool isset)
        {
            List<string> list = new List<string>();
            foreach (SqlParam p in sqlparams.Where(x => x.isset == isset))
            {
                if (p.wheretype == WhereType.Custom)
                {
                    list.Add(p.field);
                }
                else if (p.wheretype == WhereType.In)
                {
                    list.Add("[" + p.field + "] IN (" + string.Join(",", FPUtils.SplitInt(Convert.ToString(p.value))) + ")");
                }
                else if (p.wheretype == WhereType.Like)
                {
                    list.Add("[" + p.field + "] LIKE " + Param(cmd, "%" + p.value + "%"));
                }
                else
                {
                    list.Add("[" + p.field + "]=" + Param(cmd, p.value));
                }
            }
            return string.Join(isset ? "," : " AND ", list);
        }

        private static string Param(SqliteCommand cmd, object value)
        {
            string name = "@p" + cmd.Parameters.Count;
            cmd.Parameters.AddWithValue(name, value);
            return name;
        }

        private static TResult Execute<TResult>(Func<SqliteCommand, string> sql, Func<SqliteCommand, TResult> run)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=|DataDirectory|lorlevik.db"))
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = sql(cmd);
                return run(cmd);
            }
        }
    }
}
