/*
 * Reads and updates contact rows in a SQLite database through static helpers whose SQL text and
 * parameter names come from DecryptString. patincontactidrefresh runs one parameterised non-query
 * and reports whether it touched exactly one row. ContactInfocid and ContactInfoid1 share one read
 * pattern. Each takes the database lock, opens a connection and transaction, runs a one-parameter
 * query and flattens the result row into a string array. All three methods log exceptions through
 * WriteLog and report failure through their return value instead of throwing.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SolteTro.LR.Dialog
{
  public partial class ContactsFrm : Form
  {
    /// <summary>
    /// Unlike the two readers below, this method does not call EnterDatabaseLock. It only opens its
    /// own connection for a single statement with one Int32 parameter bound to withLog.
    /// </summary>
    private static bool patincontactidrefresh(int withLog)
    {
      bool flag = false;
      string Str = GetDatabasePath(true);
      try
      {
        using (System.Data.SQLite.SQLiteConnection SQLiteConnection = new System.Data.SQLite.SQLiteConnection(GetConnectionString(Str)))
        {
          SQLiteConnection.Open();
          string Str1 = DecryptString(509636);
          using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(SQLiteConnection))
          {
            System.Data.SQLite.SQLiteParameter oParam2 = new System.Data.SQLite.SQLiteParameter(DecryptString(509776), DbType.Int32);
            cmd.Parameters.Add(oParam2);
            // The value is set after Add, which still works because the collection holds this same
            // parameter object.
            oParam2.Value = withLog;
            cmd.CommandText = Str1;
            // Success means exactly one affected row. Zero or several rows fall through to return
            // false, just like an exception does.
            if (cmd.ExecuteNonQuery() == 1)
            {
              flag = true;
              return flag;
            }
          }
        }
      }
      catch (Exception ex)
      {
        WriteLog(ex.ToString());
      }
      flag = false;
      return flag;
    }

    /// <summary>
    /// Returns null for an empty id, an exception or no matching row. Otherwise it returns one
    /// row's columns as strings, indexed by column position.
    /// </summary>
    public static string[] ContactInfocid(string cid)
    {
      if (string.IsNullOrEmpty(cid))
        return null;

      int rowCount = 0;
      // The query must return at most 32 columns. A wider result would throw, and the catch would
      // turn that into a null result. Slots past FieldCount stay null.
      string[] strArray = new string[32];
      string Str = GetDatabasePath(true);
      try
      {
        // Because this call sits inside the try, the finally block calls ExitDatabaseLock on every
        // path that leaves the try.
        EnterDatabaseLock();
        using (System.Data.SQLite.SQLiteConnection SQLiteConnection = new System.Data.SQLite.SQLiteConnection(GetConnectionString(Str)))
        {
          SQLiteConnection.Open();
          using (System.Data.SQLite.SQLiteTransaction SQLiteTransaction = SQLiteConnection.BeginTransaction())
          {
            using (System.Data.SQLite.SQLiteCommand SQLiteCommand1 = new System.Data.SQLite.SQLiteCommand(SQLiteConnection))
            {
              string Str1 = DecryptString(509802);
              System.Data.SQLite.SQLiteParameter oParam = new System.Data.SQLite.SQLiteParameter(DecryptString(50840), DbType.String);
              SQLiteCommand1.Parameters.Add(oParam);
              oParam.Value = cid;
              SQLiteCommand1.CommandText = Str1;
              SQLiteCommand1.Connection = SQLiteConnection;
              using (System.Data.SQLite.SQLiteDataReader SQLiteDataReader = SQLiteCommand1.ExecuteReader())
              {
                // Every row writes to the same slots, so when several rows match, the last row's
                // values are the ones returned.
                while (SQLiteDataReader.Read())
                {
                  rowCount++;
                  for (int index = 0; index < SQLiteDataReader.FieldCount; index++)
                  {
                    object obj = SQLiteDataReader.GetValue(index);
                    // DateTime columns become their tick count, so one second past
                    // DateTime.MinValue yields "10000000". A null date yields "".
                    if (SQLiteDataReader.GetFieldType(index) != typeof(DateTime))
                      strArray[index] = obj.ToString();
                    else if (!obj.Equals(DBNull.Value))
                      strArray[index] = ((DateTime) obj).Ticks.ToString();
                    else
                      strArray[index] = "";
                  }
                }
              }
            }
            // The commit runs only after the reader is disposed. If any step throws first, the
            // commit is skipped.
            SQLiteTransaction.Commit();
          }
        }
      }
      catch (Exception ex)
      {
        WriteLog(ex.ToString());
        return null;
      }
      finally
      {
        ExitDatabaseLock();
      }

      // The array is returned only if at least one row was read. Otherwise a never-filled array
      // would look like a real record.
      if (rowCount <= 0)
        return null;
      return strArray;
    }

    /// <summary>
    /// Works the same way as ContactInfocid, with the same 32-slot array, lock, DateTime-to-ticks
    /// rule and null results. Only the decrypted query and parameter name differ.
    /// </summary>
    public static string[] ContactInfoid1(string id1)
    {
      if (string.IsNullOrEmpty(id1))
        return null;

      int rowCount = 0;
      string[] strArray = new string[32];
      string Str = GetDatabasePath(true);
      try
      {
        EnterDatabaseLock();
        using (System.Data.SQLite.SQLiteConnection sqLiteConnection = new System.Data.SQLite.SQLiteConnection(GetConnectionString(Str)))
        {
          sqLiteConnection.Open();
          using (System.Data.SQLite.SQLiteTransaction sqLiteTransaction = sqLiteConnection.BeginTransaction())
          {
            using (System.Data.SQLite.SQLiteCommand SQLiteCommand1 = new System.Data.SQLite.SQLiteCommand(sqLiteConnection))
            {
              string Str1 = DecryptString(510348);
              System.Data.SQLite.SQLiteParameter oParam = new System.Data.SQLite.SQLiteParameter(DecryptString(505138), DbType.String);
              SQLiteCommand1.Parameters.Add(oParam);
              oParam.Value = id1;
              SQLiteCommand1.CommandText = Str1;
              SQLiteCommand1.Connection = sqLiteConnection;
              using (System.Data.SQLite.SQLiteDataReader SQLiteDataReader = SQLiteCommand1.ExecuteReader())
              {
                while (SQLiteDataReader.Read())
                {
                  rowCount++;
                  for (int index = 0; index < SQLiteDataReader.FieldCount; index++)
                  {
                    object obj = SQLiteDataReader.GetValue(index);
                    if (SQLiteDataReader.GetFieldType(index) != typeof(DateTime))
                      strArray[index] = obj.ToString();
                    else if (!obj.Equals(DBNull.Value))
                      strArray[index] = ((DateTime) obj).Ticks.ToString();
                    else
                      strArray[index] = "";
                  }
                }
              }
            }
            // The commit here also comes after the reader is closed.
            sqLiteTransaction.Commit();
          }
        }
      }
      catch (Exception ex)
      {
        WriteLog(ex.ToString());
        return null;
      }
      finally
      {
        ExitDatabaseLock();
      }

      // As in ContactInfocid, zero matched rows gives null instead of the empty array.
      if (rowCount <= 0)
        return null;
      return strArray;
    }
  }
}
