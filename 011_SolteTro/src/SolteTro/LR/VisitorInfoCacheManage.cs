/*
 * Holds the live visitor chat cache as a static typed DataSet shared by the whole process, and
 * offers add, remove, update, query and change-tracking operations on its Chattb table. Rows are
 * found by their sessionid value: the sid-based methods resolve a row through
 * GetVisitorCacheDataBySid and pass it to the matching row-based method, which takes the writer
 * lock and writes through show_Row or add_Col. Query methods take the reader lock. Writes assign
 * columns directly, so each row's RowState records unaccepted edits that callers can poll with
 * HasRowChangesData or GetVisitorCacheChangesData and clear with the accept methods. Failures are
 * logged through MyDeBug and come back as false or null instead of exceptions.
 */
using SolteTro.LR.DS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Newtonsoft.Json;
using System.Linq;

namespace SolteTro.LR
{
    public partial class VisitorInfoCacheManage
    {
        #region 基础公共方法

        //定义用于对实时缓存数据的操作锁
        private static ReaderWriterLock rw_lock = new ReaderWriterLock();

        /// <summary>
        /// 访客聊天信息
        /// </summary>
        public static VisitorChatDS visitorChatData = null;
        #region 刷新当前行
        /// <summary>
        /// Assigns one column of a cache row and reports whether that worked. It takes no lock
        /// itself, so UpdateDataByPropertyByRow and UpdateDataByOnePropertyByRow call it while they
        /// hold the writer lock. A null row, a row without a sessionid or an empty column name is
        /// left untouched and yields false.
        /// </summary>
        private static bool show_Row(DataRow row, string columnName, object value)
        {
            bool f = false;
            if (row == null ||
                string.IsNullOrEmpty(CheckData.Check_String(row["sessionid"])) ||
                string.IsNullOrEmpty(columnName))
            {
                return f;
            }
            // The indexer throws for an unknown column or for a value the column type cannot hold.
            // The catch logs area, sid, column and value and returns false instead of propagating.
            // A successful write moves an Unchanged row to Modified, which the change-tracking
            // methods then report.
            try
            {
                row[columnName] = value;
                f = true;
            }
            catch (Exception ex)
            {
                f = false;
                MyDeBug.debug(string.Format("1Row:$:$:Set:$:value:$,$e:$", CheckData.Check_String(row["areaname"]), CheckData.Check_String(row["sessionid"]), columnName, CheckData.Check_String(value), ex.ToString()));
            }
            return f;
        }
        #endregion

        #region 增加Col

        /// <summary>
        /// Adds value onto the column's current content according to dataType, converting both
        /// sides through the matching CheckData routine. Like show_Row it takes no lock. It is
        /// reached through UpdateDataByOnePropertyByRowForCumulativeIncrease, which holds the
        /// writer lock.
        /// </summary>
        private static bool add_Col(DataRow row, string columnName, object value, CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum dataType)
        {
            bool f = false;
            if (row == null ||
                string.IsNullOrEmpty(CheckData.Check_String(row["sessionid"])) ||
                string.IsNullOrEmpty(columnName))
            {
                return f;
            }
            try
            {
                // Example: with dataType Int, a column whose value converts to 3 plus an increment
                // that converts to 2 ends at 5. With String, "ab" plus "c" becomes "abc". An enum
                // value outside these five cases changes nothing but still returns true.
                switch (dataType)
                {
                    case CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum.Int:
                        row[columnName] = CheckData.Check_Int(row[columnName]) + CheckData.Check_Int(value);
                        break;
                    case CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum.Long:
                        row[columnName] = CheckData.Check_Long(row[columnName]) + CheckData.Check_Long(value);
                        break;
                    case CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum.Decimal:
                        row[columnName] = CheckData.Check_Decimal(row[columnName]) + CheckData.Check_Decimal(value);
                        break;
                    case CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum.Double:
                        row[columnName] = CheckData.Check_Double(row[columnName]) + CheckData.Check_Double(value);
                        break;
                    case CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum.String:
                        row[columnName] = CheckData.Check_String(row[columnName]) + CheckData.Check_String(value);
                        break;
                    default:
                        break;
                }
                f = true;
            }
            catch (Exception ex)
            {
                f = false;
                MyDeBug.debug(string.Format("2Row:$:$:$:$:$,$e:$", CheckData.Check_String(row["areaname"]), CheckData.Check_String(row["sessionid"]), columnName, CheckData.Check_String(value), dataType, ex.ToString()));
            }
            return f;
        }
        #endregion



		/// <summary>
        /// 实时访客信息数据集初始化
        /// </summary>
        /// <returns></returns>
        public static bool Init()
        {
            // Resets the cache to an empty VisitorChatDS under the writer lock. An existing
            // DataSet is cleared and then replaced by a fresh instance. DataRow references that
            // callers obtained earlier therefore no longer belong to the cached table, and later
            // edits through them do not reach it.
            bool result = false;
            try
            {
                rw_lock.AcquireWriterLock(-1);

                if (visitorChatData == null)
                {
                    visitorChatData = new VisitorChatDS();
                }
                else
                {
                    visitorChatData.Clear();
                    visitorChatData.AcceptChanges();
                    visitorChatData = new VisitorChatDS();
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("3Row:$", ex.ToString()));
            }
            finally
            {
                // Release is wrapped because ReaderWriterLock.ReleaseWriterLock throws when the
                // thread does not hold the lock, for example when acquisition itself failed.
                // Swallowing that exception keeps the finally block from replacing the method's
                // result with an exception.
                try
                {
                    rw_lock.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// 实时访客信息销毁
        /// </summary>
        /// <returns></returns>
        public static bool Dispose()
        {
            // Empties and disposes the current DataSet, then installs a new empty one instead of
            // leaving the field null, so methods called afterwards still find a usable instance.
            // When no DataSet exists the field stays null and true is still returned.
            bool result = false;
            try
            {
                rw_lock.AcquireWriterLock(-1);
                
                if (visitorChatData != null)
                {
                    visitorChatData.Clear();
                    visitorChatData.AcceptChanges();
                    visitorChatData.Dispose();
                    visitorChatData = new VisitorChatDS();
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("4Row:$", ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// 检测是否已经有实时访客数据
        /// </summary>
        /// <returns></returns>
        public static bool CheckIsHasVisitorCacheData()
        {
            // True only when the DataSet, its Chattb table and at least one row all exist. It
            // reads the shared field without taking rw_lock, so GetDataBySID and the query methods
            // can call it before they acquire the reader lock. Any exception during the checks
            // counts as no data.
            bool result = false;
            try
            {
                if (visitorChatData != null &&
                    visitorChatData.Chattb != null &&
                    visitorChatData.Chattb.Rows != null &&
                    visitorChatData.Chattb.Rows.Count > 0)
                {
                    result = true;
                    return result;
                }
            }
            catch
            {
            }
            return result;
        }


        #endregion

        #region 实时访客表增加，删除，更新方法

        #region 增
        /// <summary>
        /// 给实时数据添加一条数据
        /// </summary>
        /// <param name="Sdr"></param>
        /// <returns></returns>
        public static bool AddData(string visitorSID, ref DataRow Sdr)
        {
            // Appends a row for visitorSID and hands it back through Sdr. Sdr is reset to null
            // first, so a failed call never leaves an old row in the caller's variable. The
            // DataSet is created on demand, so this also works before Init has run.
            bool blTemp = false;
            Sdr = null;
            if (string.IsNullOrEmpty(visitorSID))
            {
                return blTemp;
            }
            try
            {
                rw_lock.AcquireWriterLock(-1);
                
                if (null == visitorChatData)
                {
                    visitorChatData = new VisitorChatDS();
                }
                // The object array fills columns in schema order, so only the first column
                // receives the sid and the others take their defaults. If the table's constraints
                // reject the row, Add throws and the catch returns false with Sdr still null.
                Sdr = visitorChatData.Chattb.Rows.Add(new object[]{visitorSID});
                // Accepting at once puts the new row in the Unchanged state. It is therefore not
                // reported by HasChangesData, HasRowChangesData or GetVisitorCacheChangesData
                // until one of its columns is later written.
                Sdr.AcceptChanges();
                blTemp = true;
            }
            catch (Exception ex)
            {
                blTemp = false;
                MyDeBug.debug(string.Format("5Row:$,6e:$", visitorSID, ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return blTemp;
        }
        #endregion

        #region 删
        /// <summary>
        /// 删除实时访客信息
        /// </summary>
        /// <param name="visitorSID"></param>
        /// <returns></returns>
        public static bool DeleteDataBySid(string visitorSID)
        {
            // Finds the row by sid and removes it through DeleteDataByRow. Returns true whenever
            // the cache holds rows, even if no row matched the sid. An empty sid or an empty cache
            // returns false.
            bool result = false;
            string areaName = string.Empty;
            DataRow Sdr = null;
            if (string.IsNullOrEmpty(visitorSID))
            {
                return result;
            }
            else
            {
                try
                {
                    if (visitorChatData != null &&
                            visitorChatData.Chattb != null &&
                            visitorChatData.Chattb.Rows != null &&
                            visitorChatData.Chattb.Rows.Count > 0)
                    {
                        // The lookup runs under its own reader lock and finishes before
                        // DeleteDataByRow takes the writer lock, so the two lock sections never
                        // overlap on this thread.
                        Sdr = GetVisitorCacheDataBySid(visitorSID);

                        if (Sdr != null)
                        {
                            areaName = CheckData.Check_String(Sdr["areaname"]);
                            
                            DeleteDataByRow(Sdr);//删除数据
                        }
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("7Row:$,Row:$,8e:$", areaName, visitorSID, ex.ToString()));
                }
                return result;
            }
        }

        /// <summary>
        /// 删除指定的实时访客数据行
        /// </summary>
        /// <param name="drVisitor"></param>
        /// <returns></returns>
        public static bool DeleteDataByRow(DataRow drVisitor)
        {
            bool result = false;
            string areaName = string.Empty,
              visitorSid = string.Empty;
            if (drVisitor == null)
            {
                return result;
            }
            try
            {
                rw_lock.AcquireWriterLock(-1);
                areaName = CheckData.Check_String(drVisitor["areaname"]);
                visitorSid = CheckData.Check_String(drVisitor["sessionid"]);
                if (visitorChatData != null)
                {
                    // Rows.Remove deletes the row and accepts that deletion at once, leaving the
                    // row Detached. A removal therefore never appears in HasChangesData or
                    // GetVisitorCacheChangesData. A row that is not in Chattb makes Remove throw,
                    // which is logged and gives false.
                    visitorChatData.Chattb.Rows.Remove(drVisitor);
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("DeleteDataByRow:{0},{1},e:{2}", areaName, visitorSid, ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 根据指定的属性值对更新指定sid的访客信息
        /// </summary>
        /// <param name="visitorSID"></param>
        /// <param name="propertyData"></param>
        /// <returns></returns>
        public static bool UpdateDataByPropertyBySid(string visitorSID, Dictionary<string, object> propertyData)
        {
            // Resolves the sid to a row and applies every key/value pair of propertyData through
            // UpdateDataByPropertyByRow, which does the locking. Empty input or an empty cache
            // ends the call before any lookup. An unknown sid leaves the cache unchanged.
            bool result = false;
            if (string.IsNullOrEmpty(visitorSID) || propertyData == null || propertyData.Count == 0)
            {
                return result;
            }
            else
            {
                try
                {
                    if (visitorChatData == null ||
                        visitorChatData.Chattb == null ||
                        visitorChatData.Chattb.Rows == null ||
                        visitorChatData.Chattb.Rows.Count == 0)
                    {
                        return result;
                    }
                    DataRow drData = GetVisitorCacheDataBySid(visitorSID);
                    if (drData != null)
                    {
                        UpdateDataByPropertyByRow(drData, propertyData);
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("UpdateDataByPropertyBySid:{0},e:{1}", visitorSID, ex.ToString()));
                }
                return result;
            }
        }

        /// <summary>
        /// 根据指定的属性值对，给Datarow赋值
        /// </summary>
        /// <param name="drData"></param>
        /// <param name="propertyData"></param>
        /// <returns></returns>
        public static bool UpdateDataByPropertyByRow(DataRow drData, Dictionary<string, object> propertyData)
        {
            // Writes each dictionary entry into the column named by its key. All entries are
            // written in one writer-lock section, so readers that take rw_lock never see only part
            // of the set applied.
            bool result = false;
            if (drData == null ||
                string.IsNullOrEmpty(CheckData.Check_String(drData["sessionid"])) ||
                propertyData == null || propertyData.Count == 0)
            {
                return result;
            }
            else
            {
                try
                {
                    rw_lock.AcquireWriterLock(-1);
                    if (drData != null)
                    {
                            // Each entry is applied on its own. For {"areaname": "x", "nosuchcol":
                            // 1}, the first assignment succeeds, while show_Row logs the second
                            // and skips it. The method still returns true, so its result does not
                            // tell whether every column was written.
                            foreach (KeyValuePair<string, object> property in propertyData)
                            {
                                try
                                {
                                    string propertyName = property.Key;
                                    object propertyValue = property.Value;
                                    show_Row(drData, propertyName, propertyValue);
                                }
                                catch
                                {
                                }
                            }
                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("9Row:$,Row:$,i e:$", CheckData.Check_String(drData["areaname"]), CheckData.Check_String(drData["sessionid"]),ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseWriterLock();
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 根据指定的属性更新指定sid的访客信息（一个属性）
        /// </summary>
        /// <param name="visitorSID"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public static bool UpdateDataByOnePropertyBySid(string visitorSID, string propertyName, object propertyValue)
        {
            // Single-column counterpart of UpdateDataByPropertyBySid. It finds the row by sid and
            // passes it to UpdateDataByOnePropertyByRow, which takes the writer lock. An empty
            // sid, empty column name, empty cache or unknown sid leaves the cache unchanged.
            bool result = false;
            DataRow drData = null;
            if (string.IsNullOrEmpty(visitorSID) || string.IsNullOrEmpty(propertyName))
            {
                return result;
            }
            else
            {
                try
                {
                    if (visitorChatData != null &&
                       visitorChatData.Chattb != null &&
                       visitorChatData.Chattb.Rows != null &&
                       visitorChatData.Chattb.Rows.Count > 0)
                    {
                        drData = GetVisitorCacheDataBySid(visitorSID);

                        if (drData != null)
                        {
                            UpdateDataByOnePropertyByRow(drData, propertyName, propertyValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("a Row:$,Row:$,Row,i e:$",visitorSID,propertyName,CheckData.Check_String(propertyValue),ex.ToString()));
                }
                return result;
            }
        }

        /// <summary>
        /// 根据指定的属性值，给Datarow赋值(一个属性)
        /// </summary>
        /// <param name="drData"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public static bool UpdateDataByOnePropertyByRow(DataRow drData, string propertyName, object propertyValue)
        {
            // Sets one column through show_Row under the writer lock. True means the lock section
            // ran. A failed assignment is only logged by show_Row and does not make the result
            // false.
            bool result = false;
            if (drData == null ||
                string.IsNullOrEmpty(CheckData.Check_String(drData["sessionid"])) ||
                string.IsNullOrEmpty(propertyName))
            {
                return result;
            }
            else
            {
                try
                {
                    rw_lock.AcquireWriterLock(-1);
                    if (drData != null)
                    {
                        show_Row(drData, propertyName, propertyValue);

                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("UpdateDataByOnePropertyByRow:{0},{1},{2},{3},e:{4}", CheckData.Check_String(drData["areaname"]), CheckData.Check_String(drData["sessionid"]), propertyName, CheckData.Check_String(propertyValue), ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseWriterLock();
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 根据指定的属性值对，给Datarow赋值(指定属性自增)
        /// </summary>
        /// <param name="drData"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValueIncrease"></param>
        /// <returns></returns>
        public static bool UpdateDataByOnePropertyByRowForCumulativeIncrease(DataRow drData,string propertyName, object propertyValueIncrease, CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum dataType)
        {
            // Increments one column through add_Col under the writer lock, so reading the old
            // value and writing the sum happen in one section. Two concurrent calls adding 1 to a
            // value of 5 therefore end at 7, not 6. The method returns true even when add_Col
            // fails.
            bool result = false;
            if (drData == null ||
                string.IsNullOrEmpty(CheckData.Check_String(drData["sessionid"])) ||
                string.IsNullOrEmpty(propertyName))
            {
                return result;
            }
            else
            {
                try
                {
                    rw_lock.AcquireWriterLock(-1);
                    if (drData != null)
                    {
                        add_Col(drData,
                            propertyName,
                            propertyValueIncrease,
                            dataType);

                        result = true;
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("b Row:$,Row:$,Row:$,Row:$,Row:$,e:$",CheckData.Check_String(drData["areaname"]),CheckData.Check_String(drData["sessionid"]),propertyName,CheckData.Check_String(propertyValueIncrease),dataType,ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseWriterLock();
                    }
                    catch
                    {
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// 根据指定的属性更新指定sid的访客信息(一个属性)--(指定属性自增)
        /// </summary>
        /// <param name="visitorSID"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyValueIncrease"></param>
        /// <returns></returns>
        public static bool UpdateDataByOnePropertyBySidForCumulativeIncrease(string visitorSID,
            string propertyName,
            object propertyValueIncrease,
            CommonEnum.UpdateVisitorCachePropertyCumulativeIncreaseTypeEnum dataType)
        {
            // Finds the row by sid and forwards the increment to
            // UpdateDataByOnePropertyByRowForCumulativeIncrease. Nothing is written for an empty
            // sid or column name, an empty cache or an unknown sid.
            bool result = false;
            DataRow drData = null;
            if (string.IsNullOrEmpty(visitorSID) || string.IsNullOrEmpty(propertyName))
            {
                return result;
            }
            else
            {
                try
                {
                    if (visitorChatData != null &&
                       visitorChatData.Chattb != null &&
                       visitorChatData.Chattb.Rows != null &&
                       visitorChatData.Chattb.Rows.Count > 0)
                    {
                        drData = GetVisitorCacheDataBySid(visitorSID);

                        if (drData != null)
                        {
                            UpdateDataByOnePropertyByRowForCumulativeIncrease(drData,
                                propertyName,
                                propertyValueIncrease,
                                dataType);
                        }
                    }
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("c Row:$,Row:$,Row:$,Row:$,Row:$,e:$",visitorSID, propertyName, CheckData.Check_String(propertyValueIncrease), dataType, ex.ToString()));
                }
                return result;
            }
        }

        /// <summary>
        /// 检测指定的实时访客数据行是否有变化
        /// </summary>
        /// <returns></returns>
        public static bool HasRowChangesData(DataRow drData)
        {
            // Reports whether one row has edits that are not yet accepted. Any state other than
            // Unchanged counts, so Added, Modified, Deleted and Detached rows all give true. Rows
            // from AddData start Unchanged and become Modified on their first column write.
            bool result = false;
            string areaName = string.Empty,
              visitorSid = string.Empty;
            if (drData == null)
            {
                return result;
            }
            // Area and sid are read before the lock only to label a possible log entry.
            areaName = CheckData.Check_String(drData["areaname"]);
            visitorSid = CheckData.Check_String(drData["sessionid"]);
            try
            {
                rw_lock.AcquireReaderLock(-1);
                if (drData.RowState != DataRowState.Unchanged)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("HasRowChangesData:{0},{1},e:{2}", areaName, visitorSid, ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseReaderLock();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// AcceptRowChangesData
        /// </summary>
        /// <returns></returns>
        public static bool AcceptRowChangesData(DataRow drData)
        {
            // Commits the pending edits of one row under the writer lock and returns it to
            // Unchanged. The next HasRowChangesData call then gives false until the row is written
            // again. A row that is already Unchanged is skipped but still yields true.
            bool result = false;
            string areaName = string.Empty,
              visitorSid = string.Empty;
            if (drData == null)
            {
                return result;
            }
            areaName = CheckData.Check_String(drData["areaname"]);
            visitorSid = CheckData.Check_String(drData["sessionid"]);
            try
            {
                rw_lock.AcquireWriterLock(-1);
                if (drData.RowState != DataRowState.Unchanged)
                {
                    drData.AcceptChanges();
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("f Row:$,Row:$,Row:$", areaName, visitorSid, ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// 检测实时数据集是否有变化
        /// </summary>
        /// <returns></returns>
        public static bool HasChangesData()
        {
            // Asks the whole DataSet, not only Chattb, whether any table holds unaccepted changes.
            // Gives false when no DataSet exists or the check throws.
            bool result = false;
            try
            {
                rw_lock.AcquireReaderLock(-1);
                if (visitorChatData != null)
                {
                    result = visitorChatData.HasChanges();
                }
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("Row:$",ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseReaderLock();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// AcceptChangesData
        /// </summary>
        /// <returns></returns>
        public static bool AcceptChangesData()
        {
            // Checks the whole DataSet for changes but accepts only those in Chattb, then returns
            // true. Other tables in the DataSet keep their pending changes, so HasChangesData can
            // still give true afterwards if those tables were edited.
            bool result = false;
            
            try
            {
                rw_lock.AcquireWriterLock(-1);
                if (visitorChatData != null)
                {
                    if (visitorChatData.HasChanges())
                    {
                        visitorChatData.Chattb.AcceptChanges();
                    }
                    
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("Row:$",ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// 根据访客的sid获取实时访客数据(指定sid)
        /// </summary>
        /// <param name="visitorSID"></param>
        /// <returns></returns>
        public static DataRow GetDataBySID(string visitorSID)
        {
            // Direct lookup of a row by sid through the typed table's FindBysessionid, under the
            // reader lock. Returns null for an empty sid, an empty cache, no match or a lookup
            // error.
            DataRow drVisitor = null;
            bool dataFlag = false;
            if (string.IsNullOrEmpty(visitorSID))
            {
                return drVisitor;
            }
            else
            {
                // The emptiness check runs before the reader lock is taken. When it passes,
                // visitorChatData and Chattb are known to be non-null for the lookup that follows.
                dataFlag = CheckIsHasVisitorCacheData();
                if (dataFlag)
                {
                    try
                    {
                        rw_lock.AcquireReaderLock(-1);
                        drVisitor = visitorChatData.Chattb.FindBysessionid(visitorSID);
                    }
                    catch (Exception ex)
                    {
                        drVisitor = null;
                        MyDeBug.debug(string.Format("d Row:$,Row:Row:$,e:$",visitorSID,ex.ToString()));
                    }
                    finally
                    {
                        try
                        {
                            rw_lock.ReleaseReaderLock();
                        }
                        catch
                        {
                        }
                    }
                }
                return drVisitor;
            }
        }

        /// <summary>
        /// 根据实时访客sid去获取对应的实时访客datarow
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public static DataRow GetVisitorCacheDataBySid(string sid)
        {
            // Main sid lookup used by the delete and update methods. It tries GetDataBySID first.
            // If that gives null or a row whose sessionid differs from sid, it falls back to a
            // filtered Select and takes the first match. Every failure is swallowed, so callers
            // only ever get a row or null.
            DataRow drVisitor = null;
            try
            {
                if (!string.IsNullOrEmpty(sid))
                {
                    if (CheckIsHasVisitorCacheData())
                    {
                        try
                        {
                            drVisitor = GetDataBySID(sid);
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                // Lookup logging runs only when one of the two PublicData log
                                // flags is on, so the normal path makes no debug writes.
                                if (PublicData.IsOpenGetVisitorInfoFromCacheLog || PublicData.IsOpenNotGetVisitorInfoFromCacheLog)
                                {
                                    MyDeBug.debug(string.Format("27Row:$,Row:$,e:$",sid,ex.ToString()));
                                }
                            }
                            catch
                            {
                            }
                        }
                        try
                        {
                            if ((null == drVisitor) || (CheckData.Check_String(drVisitor["sessionid"]) != sid))
                            {
                                // Single quotes are doubled to fit DataTable filter syntax, so a
                                // sid such as ab'c becomes the literal 'ab''c' and does not end
                                // the string early. An empty or null result leaves drVisitor as it
                                // was.
                                DataRow[] dtl = GetVisitorCacheDataByCondition(string.Format("sid='{0}'", sid.Replace("'", "''")), string.Empty);
                                if ((dtl != null) && (dtl.Length > 0))
                                {
                                    drVisitor = dtl[0];
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            try
                            {
                                if (PublicData.IsOpenGetVisitorInfoFromCacheLog || PublicData.IsOpenNotGetVisitorInfoFromCacheLog)
                                {
                                    MyDeBug.debug(string.Format("30Row:$,Row:$,e:$",sid,ex.ToString()));
                                }
                            }
                            catch
                            {
                            }
                        }
                        try
                        {
                            // With logging on, a hit logs both the requested sid and the found
                            // sessionid, and a miss logs only the requested sid.
                            if (PublicData.IsOpenGetVisitorInfoFromCacheLog || PublicData.IsOpenNotGetVisitorInfoFromCacheLog)
                            {
                                if ((null != drVisitor))
                                {
                                    MyDeBug.debug(string.Format("35Row:$,Row:$",sid, CheckData.Check_String(drVisitor["sessionid"])));
                                }
                                else
                                {
                                    MyDeBug.debug(string.Format("36Row:$",sid));
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            return drVisitor;
        }

        /// <summary>
        /// 检测访客是否存在会话关系
        /// </summary>
        /// <param name="sid"></param>
        /// <returns></returns>
        public static bool CheckIsChatExistBySid(string sid)
        {
            // True only when the sid resolves to a cached row whose sessionid is not empty. An
            // empty sid, a miss or a lookup failure gives false.
            bool result = false;
            DataRow drVisitor = null;
            try
            {
                if (!string.IsNullOrEmpty(sid))
                {
                    drVisitor = GetVisitorCacheDataBySid(sid);
                    result =
                        (drVisitor != null) &&
                        (!string.IsNullOrEmpty(CheckData.Check_String(drVisitor["sessionid"])));
                }
            }
            catch (Exception ex)
            {
                result = false;
                MyDeBug.debug(string.Format("Row:$,Row:$,e:$",sid, ex.ToString()));
            }
            return result;
        }

        /// <summary>
        /// 根据条件获取实时访客列表。
        /// </summary>
        /// <param name="condition">查找条件，必须满足SQL查询规则</param>
        /// <param name="Sort">排序方式，必须满足SQL查询规则</param>
        /// <returns></returns>
        public static DataRow[] GetVisitorCacheDataByCondition(string condition,string sort)
        {
            // Filters Chattb with a DataTable expression and sort string under the reader lock,
            // limited to CurrentRows so rows in the Deleted state are left out. Returns null when
            // the cache is empty or the expression is invalid, and an empty array when nothing
            // matches. The returned rows are the live cache rows, not copies.
            DataRow[] drList = null;
            if (CheckIsHasVisitorCacheData())
            {
                try
                {
                    rw_lock.AcquireReaderLock(-1);
                    drList = visitorChatData.Chattb.Select(condition, sort, DataViewRowState.CurrentRows);
                }
                catch (Exception ex)
                {
                    drList = null;
                    MyDeBug.debug(string.Format("Row:$,Row:$,e:$",condition,sort,ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return drList;
        }

        /// <summary>
        /// 根据条件获取实时访客列表。
        /// </summary>
        /// <param name="condition">查找条件，必须满足SQL查询规则</param>
        /// <param name="Sort">排序方式，必须满足SQL查询规则</param>
        /// <returns></returns>
        public static DataRow[] GetVisitorCacheDataByCondition(string condition, string sort, DataViewRowState rowState)
        {
            // Same as the two-argument overload, except the caller picks the row-state filter. For
            // example, DataViewRowState.ModifiedCurrent returns only rows edited since the last
            // accept.
            DataRow[] drList = null;
            if (CheckIsHasVisitorCacheData())
            {
                try
                {
                    rw_lock.AcquireReaderLock(-1);
                    drList = visitorChatData.Chattb.Select(condition, sort, rowState);
                }
                catch (Exception ex)
                {
                    drList = null;
                    MyDeBug.debug(string.Format("Row:$,Row:$,Row:$,e:$",condition,sort,rowState,ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return drList;
        }

        /// <summary>
        /// 根据条件快捷计算获取快捷计算结果(使用dataview自带的compute)。
        /// </summary>
        /// <param name="computeExpression">计算表达式</param>
        /// <param name="filterCondition">计算条件</param>
        /// <returns></returns>
        public static bool ComputeVisitorCacheDataByCondition(string computeExpression, string filterCondition, out object computeResult)
        {
            // Evaluates an aggregate such as Count(sessionid) over the rows matching
            // filterCondition, using DataTable.Compute under the reader lock. An empty cache skips
            // the call, leaves computeResult as boxed 0 and returns true, so no rows reads as a
            // zero result. Only a failing expression or filter returns false.
            bool result = false;
            computeResult = 0;
            if (CheckIsHasVisitorCacheData())
            {
                try
                {
                    rw_lock.AcquireReaderLock(-1);
                    computeResult = visitorChatData.Chattb.Compute(computeExpression, filterCondition);
                    result = true;
                }
                catch (Exception ex)
                {
                    result = false;
                    MyDeBug.debug(string.Format("Row:$,Row:$,e:$",computeExpression, filterCondition, ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            else
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// 获取实时访客数据集datarow项的集合
        /// </summary>
        /// <returns></returns>
        public static DataRowCollection GetVisitorCacheChangesData()
        {
            // Returns the rows of the table copy that DataTable.GetChanges builds from Added,
            // Modified and Deleted rows. The result is a snapshot, and edits to it do not reach
            // the cache. When nothing has changed, GetChanges returns null, the call ends in the
            // catch, and the method returns null, just as it does when the DataSet is missing.
            DataRowCollection drc = null;
            if ((visitorChatData != null) && (visitorChatData.Chattb != null))
            {
                try
                {
                    rw_lock.AcquireReaderLock(-1);
                    drc = visitorChatData.Chattb.GetChanges().Rows;
                }
                catch (Exception ex)
                {
                    drc = null;
                    MyDeBug.debug(string.Format("Row:$",ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return drc;
        }

        /// <summary>
        /// 根据条件生成实时访客列表数据集副本
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static DataTable GetVisitorCacheDataCopyData(string condition,string sort)
        {
            // Builds a detached copy of Chattb under the reader lock. Clone copies only the
            // schema, and ImportRow copies each row's values and row state into it, so later edits
            // to the copy leave the cache untouched.
            DataTable dt = null;
            if ((visitorChatData != null) && (visitorChatData.Chattb != null))
            {
                try
                {
                    rw_lock.AcquireReaderLock(-1);
                    dt = visitorChatData.Chattb.Clone();
                    // With no condition, every row is copied in table order and sort is ignored.
                    // With a condition, only current rows that match are copied, in the given sort
                    // order. Returns null when the DataSet is missing or the expression is
                    // invalid.
                    if (string.IsNullOrEmpty(condition))
                    {
                        if (visitorChatData.Chattb.Rows != null)
                        {
                            for (int i = 0; i < visitorChatData.Chattb.Rows.Count; i++)
                            {
                                dt.ImportRow(visitorChatData.Chattb.Rows[i]);
                            }
                        }
                    }
                    else
                    {
                        DataRow[] drCMList = visitorChatData.Chattb.Select(condition, sort, DataViewRowState.CurrentRows);
                        if ((drCMList != null) && (drCMList.Length > 0))
                        {
                            for (int i = 0; i < drCMList.Length; i++)
                            {
                                dt.ImportRow(drCMList[i]);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    dt = null;
                    MyDeBug.debug(string.Format("Row:$,Row:$,e:$",condition,sort,ex.ToString()));
                }
                finally
                {
                    try
                    {
                        rw_lock.ReleaseReaderLock();
                    }
                    catch
                    {
                    }
                }
            }
            return dt;
        }

        #endregion

        #region 轨迹增加
        /// <summary>
        /// 给实时数据添加一条轨迹数据
        /// </summary>
        /// <param name="Sdr"></param>
        /// <returns></returns>
        public static bool AddTrack(DataRow Sdr, ModSwtTrackInfo trackInfo)
        {
            // Appends one track entry to a JSON array that is stored in a string column of the
            // visitor's row, all under the writer lock. A null row, a row without a sessionid or a
            // null trackInfo returns false before the lock is taken.
            bool blTemp = false;
            if ((Sdr == null) || (string.IsNullOrEmpty(CheckData.Check_String(Sdr["sessionid"]))) || (trackInfo == null))
            {
                return blTemp;
            }
            try
            {
                rw_lock.AcquireWriterLock(-1);
                
                
                if (null != Sdr)
                {
                    // The column is added to the table on first use. This happens under the writer
                    // lock because it changes the schema shared by every row; from then on, every
                    // row carries the column, empty until written.
                    if (!Sdr.Table.Columns.Contains(PublicDSColTrackName))
                    {
                        Sdr.Table.Columns.Add(PublicDSColTrackName, typeof(string));
                    }
                    List<ModSwtTrackInfo> swtTtackList = new List<ModSwtTrackInfo>();
                    string swtTrackJson = CheckData.Check_String(Sdr[PublicDSColTrackName]);
                    // Example: a column holding a JSON array of two entries is read back as a list
                    // of two, gets trackInfo appended, and is written back as a three-entry array.
                    // An empty column starts a new one-entry list. Text that fails to parse is
                    // replaced by a list that holds only the new entry.
                    if (!string.IsNullOrEmpty(swtTrackJson))
                    {
                        try
                        {
                            swtTtackList = JsonConvert.DeserializeObject<List<ModSwtTrackInfo>>(swtTrackJson);
                        }
                        catch
                        {
                            swtTtackList = new List<ModSwtTrackInfo>();
                        }
                    }
                    swtTtackList.Add(trackInfo);
                    string swtTrackJsonNew = JsonConvert.SerializeObject(swtTtackList);
                    Sdr[PublicDSColTrackName] = swtTrackJsonNew;
                    blTemp = true;
                }
                else
                {
                    blTemp = false;
                }
            }
            catch (Exception ex)
            {
                blTemp = false;
                MyDeBug.debug(string.Format("e:$",ex.ToString()));
            }
            finally
            {
                try
                {
                    rw_lock.ReleaseWriterLock();
                }
                catch
                {
                }
            }
            return blTemp;
        }
        #endregion
    }

}
