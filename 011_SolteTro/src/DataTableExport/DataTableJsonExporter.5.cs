/*
 * Turns a DataTable into a two-level tree of nodes and writes that tree into payload as a flat
 * JSON array of rows. pendingCount decides how table rows become nodes. In case 0 the rows already
 * carry their own parent links, and some of them are filtered out. In cases 1 and 2 child nodes
 * are grouped under type nodes built from a type column and a text/name column pair. An export
 * step then gives every node a new id counting up from the highest id already in
 * PublicData.Instance.CannDS.HC4Info, puts a time-stamped header row first, and links each node
 * through those new ids.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SolteTro.LR;
using SolteTro.LR.DS;
using Newtonsoft.Json.Linq;
namespace DataTableExport
{
    internal partial class DataTableJsonExporter
    {
        /// <summary>
        /// Builds the node list for the current pendingCount and stores its JSON rows in payload. A
        /// null or row-less table returns early and leaves payload untouched. Any failure,
        /// including the deliberate throw when a column pair is missing, is rethrown as a plain
        /// Exception whose message is the original exception's full ToString text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void BuildHierarchy(DataTable DT)
        {
            // Running id counter for the export step: it first holds the highest HC4Info id, then
            // the last id handed out.
            int temp2;
            try
            {
                if (DT == null || DT.Rows.Count <= 0) return;
                // Nodes in export order; the order matters because export attaches each child to
                // the most recent top-level node before it.
                List<TreeNode> remveInfoList = new List<TreeNode>();
                // Next id for nodes built in cases 1 and 2. For example, a first row with a new
                // type gives the type node Id 1 and the child Id 2, leaving t_l at 3.
                int t_l = 1;
                RemovalTracker tracker = new RemovalTracker();
                TreeNode info;
                TreeNode typeNode;
                int parentId;
                string x;
                string y;
                // Any other pendingCount leaves the list empty, so only the header row is
                // exported.
                switch (pendingCount)
                {
                    case 0:
                        {
                            bool rootFound = false;
                            foreach (DataRow r in DT.Rows)
                            {
                                info = new TreeNode();
                                // Id must parse as an int; a non-numeric value throws and is
                                // rewrapped by the catch.
                                info.Id = int.Parse(r[GetString(14698)].ToString());
                                info.Text = r[GetString(16766)].ToString();
                                info.Value = r[GetString(24068)].ToString();
                                info.Name = r[GetString(1238)].ToString();
                                // An empty parent value makes the node top-level, marked by
                                // ParentId -1.
                                if (!string.IsNullOrEmpty(Convert.ToString(r[GetString(439170)])))
                                    info.ParentId = Convert.ToInt32(r[GetString(439170)]);
                                else
                                    info.ParentId = -1;
                                if (info.ParentId != -1)
                                {
                                    // Child rows read State and Flag from the table only when they
                                    // have a Name; otherwise both are 0.
                                    if (!string.IsNullOrEmpty(info.Name))
                                    {
                                        info.State = Convert.ToInt32(r[GetString(439212)].ToString());
                                        info.Flag = Convert.ToInt32(r[GetString(439190)].ToString());
                                    }
                                    else
                                    {
                                        info.State = 0;
                                        info.Flag = 0;
                                    }
                                    info.Level = 2;
                                }
                                else
                                {
                                    info.State = 0;
                                    info.Flag = 0;
                                    // Only the first top-level row in table order gets Level 1;
                                    // later top-level rows get Level 2 like children.
                                    if (rootFound)
                                    {
                                        info.Level = 2;
                                    }
                                    else
                                    {
                                        info.Level = 1;
                                        rootFound = true;
                                    }
                                }
                                remveInfoList.Add(info);
                            }

                            // t ends as the largest Id among removable nodes for which
                            // filter.Match finds at least one node; -2 means none has been found
                            // yet.
                            int t = -2;
                            List<TreeNode> removeAllList = new List<TreeNode>();
                            FilterState filter = new FilterState();
                            filter.tracker = tracker;
                            foreach (TreeNode item in remveInfoList)
                            {
                                filter.item = item;
                                // A node is dropped only when its Text contains GetString(758700),
                                // which is also the suffix given to the exported header text. Its
                                // Flag and State must also be 0 and its Name empty; every other
                                // node is kept.
                                if (item.Text.IndexOf(GetString(758700)) == -1
                                    || item.Flag != 0
                                    || item.State != 0
                                    || string.IsNullOrEmpty(item.Name) == false)
                                {
                                    continue;
                                }

                                // filter.item was set to this node just above, so filter.Match is
                                // evaluated against it.
                                List<TreeNode> children = remveInfoList.FindAll(filter.Match);
                                if ((t == -2 || item.Id > t)
                                    && children.Count > 0)
                                {
                                    t = item.Id;
                                }

                                removeAllList.Add(item);
                            }

                            // Removal runs after the loop because removing from remveInfoList
                            // while foreach enumerates it would throw InvalidOperationException.
                            tracker.removeIDList = new List<int>();
                            foreach (var item in removeAllList)
                            {
                                remveInfoList.Remove(item);
                                tracker.removeIDList.Add(item.Id);
                            }

                            // tracker now holds the removed ids in removeIDList; each remaining
                            // node accepted by tracker.Match becomes top-level, so export starts a
                            // new group at it.
                            var removelist = remveInfoList.FindAll(tracker.Match);
                            foreach (var item in removelist)
                            {
                                item.ParentId = -1;
                            }
                        }
                        break;
                    case 1:
                        foreach (DataRow r in DT.Rows)
                        {
                            TypeLookup typeLookup = new TypeLookup();
                            typeLookup.tracker = tracker;
                            // Rows whose type column is blank or whitespace are skipped without
                            // consuming an id.
                            typeLookup.strTypeName = r[GetString(758708)].ToString();
                            if (typeLookup.strTypeName == null || typeLookup.strTypeName.Trim().Length == 0)
                                continue;
                            parentId = 0;
                            // If some node passes IsTypeMatch, the row takes the node returned by
                            // IsTypeNode as its parent. Otherwise a new Level 1 type node with
                            // ParentId -1 is appended ahead of the child.
                            if (remveInfoList.Exists(typeLookup.IsTypeMatch))
                            {
                                typeNode = remveInfoList.Find(typeLookup.IsTypeNode);
                                parentId = typeNode.Id;
                            }
                            else
                            {
                                typeNode = new TreeNode();
                                typeNode.Id = t_l;
                                typeNode.Text = typeLookup.strTypeName;
                                typeNode.ParentId = -1;
                                typeNode.Value = "";
                                typeNode.Flag = -1;
                                typeNode.State = -1;
                                typeNode.Flag = 0;
                                typeNode.State = 0;
                                typeNode.Name = "";
                                typeNode.Level = 1;
                                remveInfoList.Add(typeNode);
                                parentId = t_l;
                                t_l++;
                            }
                            info = new TreeNode();
                            // The child borrows t_l without advancing it; t_l only advances after
                            // the child is added, so a skipped row leaves the id for the next
                            // node.
                            info.Id = t_l;
                            info.ParentId = parentId;
                            x = "";
                            y = "";
                            // Text and Name come from the GetString(758720)/GetString(758734) pair
                            // when the table has both columns, and otherwise from the
                            // GetString(101954)/GetString(102026) pair. A table with neither pair
                            // resets status and throws.
                            if (r.Table.Columns.IndexOf(GetString(758720)) > -1
                                && r.Table.Columns.IndexOf(GetString(758734)) > -1)
                            {
                                x = Convert.ToString(r[GetString(758720)]);
                                y = Convert.ToString(r[GetString(758734)]);
                            }
                            else if (r.Table.Columns.IndexOf(GetString(101954)) > -1
                                && r.Table.Columns.IndexOf(GetString(102026)) > -1)
                            {
                                x = Convert.ToString(r[GetString(101954)]);
                                y = Convert.ToString(r[GetString(102026)]);
                            }
                            else
                            {
                                ResetStatus(GetDefaultStatus());
                                throw new Exception(GetString(758748));
                            }
                            // A blank text skips the child, but a type node just created for this
                            // row stays in the list with no child after it.
                            if (x == null || x.Trim().Length == 0)
                                continue;
                            if (y == null)
                                y = "";
                            info.Text = x;
                            info.Name = y;
                            info.State = 0;
                            info.Flag = 0;
                            info.Value = "";
                            info.Level = 2;
                            remveInfoList.Add(info);
                            t_l++;
                        }
                        break;
                    case 2:
                        foreach (DataRow r in DT.Rows)
                        {
                            ColumnLookup columnLookup = new ColumnLookup();
                            columnLookup.tracker = tracker;
                            columnLookup.strTypeName = r[GetString(758708)].ToString();
                            if (columnLookup.strTypeName == null || columnLookup.strTypeName.Trim().Length == 0)
                                continue;
                            parentId = 0;
                            if (remveInfoList.Exists(columnLookup.IsTypeMatch))
                            {
                                typeNode = remveInfoList.Find(columnLookup.IsTypeNode);
                                parentId = typeNode.Id;
                            }
                            else
                            {
                                typeNode = new TreeNode();
                                typeNode.Id = t_l;
                                typeNode.Text = columnLookup.strTypeName;
                                typeNode.ParentId = -1;
                                typeNode.Value = "";
                                typeNode.Flag = -1;
                                typeNode.State = -1;
                                typeNode.Flag = 0;
                                typeNode.State = 0;
                                typeNode.Name = "";
                                typeNode.Level = 1;
                                remveInfoList.Add(typeNode);
                                // Unlike case 1, a new type's child gets ParentId 0. Export only
                                // tests for -1, so the child still lands under this type node,
                                // which directly precedes it.
                                parentId = 0;
                                t_l++;
                            }
                            info = new TreeNode();
                            info.Id = t_l;
                            info.ParentId = parentId;
                            // Case 2 reads only the second column pair; the DataRow indexer throws
                            // if either column is absent.
                            x = r[GetString(101954)].ToString();
                            y = r[GetString(102026)].ToString();
                            // A non-blank x is kept as is. A blank x with a blank y skips the row.
                            // A whitespace-only x is cut to at most three characters, so five
                            // spaces become three. An empty x is replaced by GetString(758778).
                            if (x == null || x.Trim().Length == 0)
                            {
                                if (y == null || y.Trim().Length == 0)
                                    continue;
                                if (x.Length != 0)
                                {
                                    if (x.Length > 3)
                                        x = x.Substring(0, 3);
                                }
                                else
                                {
                                    x = GetString(758778);
                                }
                            }
                            if (y == null)
                                y = "";
                            info.Text = x;
                            info.Name = y;
                            info.State = 0;
                            info.Flag = 0;
                            info.Value = "";
                            info.Level = 2;
                            remveInfoList.Add(info);
                            t_l++;
                        }
                        break;
                }

                JArray rows = new JArray();
                CannDS.HC4InfoDataTable hInfo = PublicData.Instance.CannDS.HC4Info;
                // New ids start above the highest HC4Info id. For example, ids 3 and 7 give a
                // header id of 8, and the first node gets 9; an empty HC4Info gives a header id of
                // 1.
                temp2 = 0;
                foreach (var child in hInfo)
                {
                    if (Convert.ToInt32(child[GetString(14698)]) > temp2)
                        temp2 = Convert.ToInt32(child[GetString(14698)]);
                }
                JObject temp_OB = new JObject();
                temp_OB[GetString(14698)] = temp2 + 1;
                temp2++;
                // The header text is the current time in the GetString(147160) format plus
                // GetString(758700). The header's parent, flag and state are -1 and its level is
                // 0.
                temp_OB[GetString(16766)] = DateTime.Now.ToString(GetString(147160)) + GetString(758700);
                temp_OB[GetString(439170)] = -1;
                temp_OB[GetString(24068)] = "";
                temp_OB[GetString(439190)] = -1;
                temp_OB[GetString(439212)] = -1;
                temp_OB[GetString(1238)] = "";
                temp_OB[GetString(439224)] = 0;
                rows.Add(temp_OB);

                // cell is the new id of the latest top-level node. It starts at the header id, so
                // children listed before any top-level node export under the header.
                int cell = temp2;
                int headerId = temp2;
                JObject temp_OB1;
                // Original Ids and ParentIds are not carried over; only ParentId -1 matters. For
                // example, with a header of 8, the list [top, child, child, top, child] gets ids 9
                // to 13 and parents 8, 9, 9, 8, 12.
                foreach (TreeNode i in remveInfoList)
                {
                    temp_OB1 = new JObject();
                    temp_OB1[GetString(14698)] = temp2 + 1;
                    temp2++;
                    temp_OB1[GetString(16766)] = i.Text;
                    if (i.ParentId != -1)
                    {
                        temp_OB1[GetString(439170)] = cell;
                    }
                    else
                    {
                        // Each top-level node hangs under the header and becomes the parent for
                        // the children that follow it.
                        cell = Convert.ToInt32(temp_OB1[GetString(14698)]);
                        temp_OB1[GetString(439170)] = headerId;
                    }
                    temp_OB1[GetString(24068)] = i.Value;
                    temp_OB1[GetString(439190)] = i.Flag;
                    temp_OB1[GetString(439212)] = i.State;
                    temp_OB1[GetString(1238)] = FormatName(i.Name);
                    temp_OB1[GetString(439224)] = i.Level;
                    rows.Add(temp_OB1);
                }
                // The whole array replaces whatever payload held under this key.
                payload[GetString(221660)] = rows;
            }
            catch (Exception e)
            {
                // The rethrown exception keeps the original's type, message and stack trace only
                // as text, so callers can catch just Exception.
                throw new Exception(e.ToString());
            }
        }
    }
}
