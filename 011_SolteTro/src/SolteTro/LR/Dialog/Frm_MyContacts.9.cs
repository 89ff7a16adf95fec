/*
 * Stores category and service-type records in a local SQLite database, and builds the DataTables
 * that list them along with a fixed set of levels. Each write method gets a connection string from
 * Get_cnnStr(true), opens its own connection, runs one parameterized statement and disposes
 * everything before returning. Failures are caught and their text is passed to DthanhcongMessage
 * rather than thrown, so callers get no error signal. The two table properties read rows matching
 * CurrentLng and query the database again on every access. LevelTb uses no database and is built
 * from resource strings each time it is read.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Serialization;
using System.IO;
using System.Media;
using System.Security.Cryptography;
using System.Data.SQLite;
using Path = System.IO.Path;
using SolteTro.LR.Dialog;
using C1.Win.C1FlexGrid;
using File = System.IO.File;

namespace SolteTro.LR.Dialog
{
    public partial class ContactsFrm
        : System.Windows.Forms.Form
    {
        /// <summary>
        /// Renames the Category row whose Id equals Categoryid. If no row has that Id,
        /// ExecuteNonQuery changes nothing and raises no error. Parameters are added before their
        /// values are set, which works because the command keeps references to the parameter
        /// objects, and binding is by name, so the order of Add calls does not matter.
        /// </summary>
        public static void UpdateCategoryToLocalDB(int Categoryid, string Name)
        {
            string cnnStr = Get_cnnStr(true);
            try
            {
                using (var consql = new SQLiteConnection(cnnStr))
                {
                    consql.Open();
                    var s_update = "UPDATE Category SET Name=@Name WHERE Id=@Id;";
                    using (var mySQLiteCmd = new SQLiteCommand(consql))
                    {
                        var Idparameter = new SQLiteParameter("@Id", DbType.Int64);
                        var nameparameter = new SQLiteParameter("@Name", DbType.String);
                        mySQLiteCmd.Parameters.Add(nameparameter);
                        mySQLiteCmd.Parameters.Add(Idparameter);
                        mySQLiteCmd.CommandText = s_update;
                        Idparameter.Value = Categoryid;
                        nameparameter.Value = Name;
                        mySQLiteCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text, prefixed with "1. ", goes to DthanhcongMessage and the
                // method returns normally, so a failed update looks the same to the caller as a
                // successful one.
                DthanhcongMessage("1. " + ex.ToString());
            }
        }

        /// <summary>
        /// Removes the Category row with Id equal to Categoryid. Deleting an Id that is not present
        /// affects zero rows and is not treated as an error. Service types that carry this
        /// category's Id are not touched here.
        /// </summary>
        public static void DeleteCategoryToLocalDB(int Categoryid)
        {
            string cnnStr = Get_cnnStr(true);
            try
            {
                using (var consql = new SQLiteConnection(cnnStr))
                {
                    consql.Open();
                    var s_update = "DELETE FROM Category WHERE Id=@Id;";
                    using (var mySQLiteCmd = new SQLiteCommand(consql))
                    {
                        var Idparameter = new SQLiteParameter("@Id", DbType.Int64);
                        mySQLiteCmd.Parameters.Add(Idparameter);
                        mySQLiteCmd.CommandText = s_update;
                        Idparameter.Value = Categoryid;
                        mySQLiteCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                DthanhcongMessage("1. " + ex.ToString());
            }
        }
        //ServiceTypeTb
        public static void AddServiceTypeToLocalDB(int Categoryid, string Name, string lng)
        {
            string cnnStr = Get_cnnStr(true);
            try
            {
                using (var consql = new SQLiteConnection(cnnStr))
                {
                    consql.Open();
                    var s_update = "INSERT INTO ServiceType (Categoryid,Name,Lng) VALUES (@Id,@Name,@Lng);";
                    using (var mySQLiteCmd = new SQLiteCommand(consql))
                    {
                        var Idparameter = new SQLiteParameter("@Id", DbType.Int64);
                        var nameparameter = new SQLiteParameter("@Name", DbType.String);
                        var lngparameter = new SQLiteParameter("@Lng", DbType.String);
                        mySQLiteCmd.Parameters.Add(nameparameter);
                        mySQLiteCmd.Parameters.Add(Idparameter);
                        mySQLiteCmd.Parameters.Add(lngparameter);
                        mySQLiteCmd.CommandText = s_update;
                        Idparameter.Value = Categoryid;
                        nameparameter.Value = Name;
                        lngparameter.Value = lng;
                        mySQLiteCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                DthanhcongMessage("1. " + ex.ToString());
            }
        }

        public static void UpdateServiceTypeToLocalDB(int Categoryid, string Name)
        {
            string cnnStr = Get_cnnStr(true);
            try
            {
                using (var consql = new SQLiteConnection(cnnStr))
                {
                    consql.Open();
                    var s_update = "UPDATE ServiceType SET Name=@Name WHERE Id=@Id;";
                    using (var mySQLiteCmd = new SQLiteCommand(consql))
                    {
                        var Idparameter = new SQLiteParameter("@Id", DbType.Int64);
                        var nameparameter = new SQLiteParameter("@Name", DbType.String);
                        mySQLiteCmd.Parameters.Add(nameparameter);
                        mySQLiteCmd.Parameters.Add(Idparameter);
                        mySQLiteCmd.CommandText = s_update;
                        Idparameter.Value = Categoryid;
                        nameparameter.Value = Name;
                        mySQLiteCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                DthanhcongMessage("1. " + ex.ToString());
            }
        }

        /// <summary>
        /// Categoryid is matched against ServiceType.Id, so one service-type row is deleted, not
        /// all the rows of a category.
        /// </summary>
        public static void DeleteServiceTypeToLocalDB(int Categoryid)
        {
            string cnnStr = Get_cnnStr(true);
            try
            {
                using (var consql = new SQLiteConnection(cnnStr))
                {
                    consql.Open();
                    var s_update = "DELETE FROM ServiceType WHERE Id=@Id;";
                    using (var mySQLiteCmd = new SQLiteCommand(consql))
                    {
                        var Idparameter = new SQLiteParameter("@Id", DbType.Int64);
                        mySQLiteCmd.Parameters.Add(Idparameter);
                        mySQLiteCmd.CommandText = s_update;
                        Idparameter.Value = Categoryid;
                        mySQLiteCmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                DthanhcongMessage("1. " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns a new table of Id and Name for categories whose Lng equals CurrentLng, and it
        /// opens a connection on each read. Lng is selected but not copied into the table.
        /// </summary>
        public static DataTable CategoryTb
        {
            get
            {
                var dt = new DataTable();
                dt.Columns.Add("Id", System.Type.GetType("System.Int64"));
                dt.Columns.Add("Name", System.Type.GetType("System.String"));
                // Id is the primary key, so Rows.Find works on the result, and a repeated Id
                // raises a ConstraintException inside the loop.
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };

                DataRow dr;
                string cnnStr = Get_cnnStr(true);
                try
                {
                    using (var conn = new SQLiteConnection(cnnStr))
                    {
                        conn.Open();

                        string sqlTable = "SELECT Id,Name,Lng FROM Category WHERE Lng=@Lng;";

                        using (var cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = sqlTable;
                            cmd.Parameters.AddWithValue("@Lng", CurrentLng);
                            using (var dr2 = cmd.ExecuteReader())
                            {
                                while (dr2.Read())
                                {
                                    dr = dt.NewRow();
                                    dr["Id"] = dr2["Id"];
                                    dr["Name"] = dr2["Name"];
                                    dt.Rows.Add(dr);
                                }
                            }
                            // Marks the loaded rows as Unchanged, so that GetChanges on the
                            // returned table reports only edits made later by callers.
                            dt.AcceptChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a duplicate Id, ends the read early: the rows added
                    // so far are returned, and AcceptChanges may not have run, which leaves them
                    // in the Added state.
                    DthanhcongMessage(ex.ToString());
                }

                return dt;
            }
        }

        /// <summary>
        /// Works the same way as CategoryTb for ServiceType rows in CurrentLng. The Categoryid
        /// column is not read, so the result cannot be filtered by category.
        /// </summary>
        public static DataTable ServiceTypeTb
        {
            get
            {
                var dt = new DataTable();
                dt.Columns.Add("Id", System.Type.GetType("System.Int64"));
                dt.Columns.Add("Name", System.Type.GetType("System.String"));

                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };

                DataRow dr;
                string cnnStr = Get_cnnStr(true);
                try
                {
                    using (var conn = new SQLiteConnection(cnnStr))
                    {
                        conn.Open();

                        string sqlTable = "SELECT Id,Name FROM ServiceType WHERE Lng=@Lng;";

                        using (var cmd = new SQLiteCommand(conn))
                        {
                            cmd.CommandText = sqlTable;
                            cmd.Parameters.AddWithValue("@Lng", CurrentLng);
                            using (var dr2 = cmd.ExecuteReader())
                            {
                                while (dr2.Read())
                                {
                                    dr = dt.NewRow();
                                    dr["Id"] = dr2["Id"];
                                    dr["Name"] = dr2["Name"];
                                    dt.Rows.Add(dr);
                                }
                            }
                            // As in CategoryTb, resets row states so that the returned table
                            // starts with no pending changes.
                            dt.AcceptChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    DthanhcongMessage(ex.ToString());
                }

                return dt;
            }
        }

        /// <summary>
        /// Builds a fixed four-row lookup without touching the database, and the captions are taken
        /// from resources on every read. Id 1 has an empty name and ids 2 to 4 take their captions
        /// from resource strings. For example, a grid column bound to a value of 3 shows the
        /// LiveReception_Text32 caption.
        /// </summary>
        public static DataTable LevelTb
        {
            get
            {
                var dt = new System.Data.DataTable();

                dt.Columns.Add("Id", System.Type.GetType("System.Int64"));
                dt.Columns.Add("Name", System.Type.GetType("System.String"));
                dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
                {
                    // The bare braces only scope withBlock. Each Add(object[]) fills Id and then
                    // Name by column position.
                    var withBlock = dt.Rows;
                    withBlock.Add(1, "");
                    withBlock.Add(2, My.Resources.Resources.LiveReception_Text0);
                    withBlock.Add(3, My.Resources.Resources.LiveReception_Text32);
                    withBlock.Add(4, My.Resources.Resources.LiveReception_Text33);
                }
                // Without this, the four fixed rows would stay in the Added state and show up as
                // pending inserts in GetChanges.
                dt.AcceptChanges();
                return dt;
            }
        }
    }
}
