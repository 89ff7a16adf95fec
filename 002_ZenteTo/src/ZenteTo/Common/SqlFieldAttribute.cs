/*
 * Internal marker attribute carrying no data; without AttributeUsage, any target is allowed.
 */
using System;
using System.Data.OleDb;

namespace ZenteTo.Common
{
    /// <summary>
    /// Sql数据表属性
    /// </summary>
    internal class SqlFieldAttribute : Attribute
    { 
        /// <summary>
        /// Takes no arguments, so the attribute is applied bare, with no values.
        /// </summary>
        public SqlFieldAttribute()
        {

        }
         
    }

}
