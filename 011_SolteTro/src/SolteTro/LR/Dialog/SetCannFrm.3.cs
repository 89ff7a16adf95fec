/*
 * Turns an imported DataTable into a tree of CannItem entries and writes a new root for them into
 * both the typed Cann table of lR_CannDS1 and the untyped cannTable. The loadState field picks how
 * rows are read. Mode 0 takes ids, parents, keys and modifiers from the rows, then drops entries
 * that carry a marker text in their title and have no keys, modifiers or html. Modes 1 and 2 group
 * rows under generated type items numbered from 1. After the switch, the entries matched by
 * IsNegative and the full item list are passed, with each new root's id, to euoyfN9HtBH and
 * P1gyfGqFkWa.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SolteTro.LR.DS;

namespace SolteTro.LR.Dialog
{
    public partial class SetCannFrm : Form
    {
        /// <summary>
        /// NoInlining keeps FillImportTable as its own frame, so it is never folded into a caller
        /// and appears by name in the stack trace that the catch block turns into text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillImportTable(DataTable table)
        {
            try
            {
                // A null or row-less table adds nothing to either table, not even the root rows.
                if (table != null && table.Rows.Count > 0)
                {
                    List<CannItem> items = new List<CannItem>();
                    // nextId numbers the items built in modes 1 and 2, starting at 1 and rising by
                    // one per item added; mode 0 keeps the ids read from the rows.
                    int nextId = 1;
                    // removals is handed to every scope object created below, so those objects and
                    // the orphan search all see the same instance.
                    RemovalSet removals = new RemovalSet();
                    // A loadState other than 0, 1 or 2 adds no items, yet both root rows below are
                    // still created.
                    switch (loadState)
                    {
                        case 0:
                            {
                                // rootFound makes only the first parentless row level 1; every
                                // later parentless row gets level 2.
                                bool rootFound = false;
                                foreach (DataRow row in table.Rows)
                                {
                                    CannItem entry = new CannItem();
                                    SetEntryId(entry, CheckIntValue(GetDataRowValue(row, LookupText(14698))));
                                    SetEntryTitle(entry, CheckStringValue(GetDataRowValue(row, LookupText(29396))));
                                    SetEntryCode(entry, CheckStringValue(GetDataRowValue(row, LookupText(36698))));
                                    SetEntryHtml(entry, CheckStringValue(GetDataRowValue(row, LookupText(1238))));
                                    // The parent column is first read as text so that an empty
                                    // value maps to -1 instead of being converted to an int.
                                    string parentText = (string)CheckStringValue(GetDataRowValue(row, LookupText(430454)));
                                    if (!IsNullOrEmptyText(parentText))
                                    {
                                        SetEntryParentId(entry, CheckIntValue(GetDataRowValue(row, LookupText(430454))));
                                    }
                                    else
                                    {
                                        SetEntryParentId(entry, -1);
                                    }

                                    // Parentless rows get zero keys and modifiers. Rows with a
                                    // parent and non-empty html take keys and modifiers from their
                                    // columns. Rows with a parent but no html get zeros. Example:
                                    // a row with parent 5 and html "x" reads both columns and gets
                                    // level 2.
                                    if (GetEntryParentId(entry) == -1)
                                    {
                                        SetEntryKeys(entry, 0);
                                        SetEntryModifiers(entry, 0);
                                        if (rootFound)
                                        {
                                            SetEntryLevel(entry, 2);
                                        }
                                        else
                                        {
                                            SetEntryLevel(entry, 1);
                                            rootFound = true;
                                        }
                                    }
                                    else if (!IsNullOrEmptyText(GetEntryHtml(entry)))
                                    {
                                        SetEntryKeys(entry, CheckIntValue(GetDataRowValue(row, LookupText(430496))));
                                        SetEntryModifiers(entry, CheckIntValue(GetDataRowValue(row, LookupText(430474))));
                                        SetEntryLevel(entry, 2);
                                    }
                                    else
                                    {
                                        SetEntryKeys(entry, 0);
                                        SetEntryModifiers(entry, 0);
                                        SetEntryLevel(entry, 2);
                                    }
                                    items.Add(entry);
                                }

                                // maxId starts at -2 as a "not set" mark, so the first qualifying
                                // entry that has matches sets it whatever its value.
                                int maxId = -2;
                                List<CannItem> selected = new List<CannItem>();
                                Predicate<CannItem> sameItem = null;
                                ItemScope scope = new ItemScope();
                                scope.Removals = removals;
                                foreach (CannItem current in items)
                                {
                                    scope.Current2 = current;
                                    // An entry is selected only if its title contains the
                                    // LookupText(731374) text, the same text appended to the new
                                    // root titles below, and it has zero modifiers, zero keys and
                                    // empty html; every other entry is skipped.
                                    if (IndexOfText(GetEntryTitle(scope.Current2), LookupText(731374)) == -1
                                        || GetEntryModifiers(scope.Current2) != 0
                                        || GetEntryKeys(scope.Current2) != 0
                                        || !IsNullOrEmptyText(GetEntryHtml(scope.Current2)))
                                    {
                                        continue;
                                    }
                                    // The delegate is built once and bound to the single scope
                                    // object; because Current2 is reassigned on every pass, the
                                    // same delegate is reused with the current entry held in
                                    // scope.
                                    if (sameItem == null)
                                    {
                                        sameItem = new Predicate<CannItem>(scope.kd);
                                    }
                                    List<CannItem> matches = items.FindAll(sameItem);
                                    // maxId is raised to the value ymgBOnTeAwBtaAdicLgo gives for
                                    // the current entry when that value is larger and FindAll
                                    // returned at least one match; the entry is added to selected
                                    // either way.
                                    if ((maxId == -2 || ymgBOnTeAwBtaAdicLgo(scope.Current2) > maxId) && GetEntryCount(matches) > 0)
                                    {
                                        maxId = ymgBOnTeAwBtaAdicLgo(scope.Current2);
                                    }
                                    selected.Add(scope.Current2);
                                }

                                // removeIDList is assigned only here, after selection is complete
                                // and before removals.kb is used in the orphan search.
                                removals.removeIDList = new List<int>();
                                foreach (CannItem entry in selected)
                                {
                                    // Removing from items while iterating the separate selected
                                    // list avoids changing the list being enumerated.
                                    items.Remove(entry);
                                    // The ymgBOnTeAwBtaAdicLgo value of each removed entry is
                                    // recorded in removals.removeIDList.
                                    removals.removeIDList.Add(ymgBOnTeAwBtaAdicLgo(entry));
                                }

                                // Entries matched by removals.kb are given parent -1 once the
                                // selected entries are gone.
                                List<CannItem> orphans = items.FindAll(new Predicate<CannItem>(removals.kb));
                                foreach (CannItem entry in orphans)
                                {
                                    SetEntryParentId(entry, -1);
                                }
                                break;
                            }
                        case 1:
                            {
                                foreach (DataRow row in table.Rows)
                                {
                                    // findType is declared inside the loop, so it is null on every
                                    // row and its delegate is rebuilt per row; each row also gets
                                    // its own TypeScope holding that row's type name.
                                    Predicate<CannItem> findType = null;
                                    TypeScope scope = new TypeScope();
                                    scope.Removals = removals;
                                    scope.strTypeName = (string)CheckStringValue(GetDataRowValue(row, LookupText(731382)));
                                    // Rows with a missing or whitespace-only type column are
                                    // skipped before any item is created.
                                    if (scope.strTypeName == null || GetStringLength(TrimText(scope.strTypeName)) == 0)
                                    {
                                        continue;
                                    }

                                    int parentId = 0;
                                    // If items already has an entry matched by scope.kf, the entry
                                    // found by scope.kg supplies the parent id through
                                    // ymgBOnTeAwBtaAdicLgo; otherwise a new parentless level-1
                                    // type item with id nextId is added and becomes the parent.
                                    if (items.Exists(new Predicate<CannItem>(scope.kf)))
                                    {
                                        if (findType == null)
                                        {
                                            findType = new Predicate<CannItem>(scope.kg);
                                        }
                                        CannItem typeItem = items.Find(findType);
                                        parentId = ymgBOnTeAwBtaAdicLgo(typeItem);
                                    }
                                    else
                                    {
                                        CannItem typeItem = new CannItem();
                                        SetEntryId(typeItem, nextId);
                                        SetEntryTitle(typeItem, scope.strTypeName);
                                        SetEntryParentId(typeItem, -1);
                                        SetEntryCode(typeItem, "");
                                        SetEntryModifiers(typeItem, 0);
                                        SetEntryKeys(typeItem, 0);
                                        SetEntryHtml(typeItem, "");
                                        SetEntryLevel(typeItem, 1);
                                        items.Add(typeItem);
                                        // Trace: the first row with a new type gives the type item
                                        // id 1 and nextId becomes 2; its entry then gets id 2 with
                                        // parent 1, and nextId ends at 3.
                                        parentId = nextId;
                                        nextId++;
                                    }

                                    CannItem entry = new CannItem();
                                    SetEntryId(entry, nextId);
                                    SetEntryParentId(entry, parentId);
                                    string title = (string)CheckStringValue(GetDataRowValue(row, LookupText(153186)));
                                    string html = (string)CheckStringValue(GetDataRowValue(row, LookupText(153258)));
                                    // A row with an empty title is skipped here, after any new
                                    // type item for its type has already been added to items, and
                                    // nextId is not raised for the skipped entry.
                                    if (title == null || GetStringLength(TrimText(title)) == 0)
                                    {
                                        continue;
                                    }
                                    // A null html value is stored as an empty string.
                                    if (html == null)
                                    {
                                        html = "";
                                    }
                                    SetEntryTitle(entry, title);
                                    SetEntryHtml(entry, html);
                                    SetEntryKeys(entry, 0);
                                    SetEntryModifiers(entry, 0);
                                    SetEntryCode(entry, "");
                                    SetEntryLevel(entry, 2);
                                    items.Add(entry);
                                    nextId++;
                                }
                                break;
                            }
                        case 2:
                            {
                                foreach (DataRow row in table.Rows)
                                {
                                    Predicate<CannItem> findName = null;
                                    NameScope scope = new NameScope();
                                    scope.Removals = removals;
                                    // Mode 2 reads the same type column as mode 1 and skips rows
                                    // with an empty type name in the same way.
                                    scope.strTypeName = (string)CheckStringValue(GetDataRowValue(row, LookupText(731382)));
                                    if (scope.strTypeName == null || GetStringLength(TrimText(scope.strTypeName)) == 0)
                                    {
                                        continue;
                                    }

                                    int parentId = 0;
                                    // Existing type items are found through scope.ki and scope.kj;
                                    // when a new type item is created it takes id nextId while
                                    // parentId stays 0.
                                    if (items.Exists(new Predicate<CannItem>(scope.ki)))
                                    {
                                        if (findName == null)
                                        {
                                            findName = new Predicate<CannItem>(scope.kj);
                                        }
                                        CannItem typeItem = items.Find(findName);
                                        parentId = ymgBOnTeAwBtaAdicLgo(typeItem);
                                    }
                                    else
                                    {
                                        CannItem typeItem = new CannItem();
                                        SetEntryId(typeItem, nextId);
                                        SetEntryTitle(typeItem, scope.strTypeName);
                                        SetEntryParentId(typeItem, -1);
                                        SetEntryCode(typeItem, "");
                                        SetEntryModifiers(typeItem, 0);
                                        SetEntryKeys(typeItem, 0);
                                        SetEntryHtml(typeItem, "");
                                        SetEntryLevel(typeItem, 1);
                                        items.Add(typeItem);
                                        // Trace: the first row with a new type gives the type item
                                        // id 1 and nextId becomes 2; the entry then gets id 2 with
                                        // parent 0, and nextId ends at 3.
                                        parentId = 0;
                                        nextId++;
                                    }

                                    CannItem entry = new CannItem();
                                    SetEntryId(entry, nextId);
                                    SetEntryParentId(entry, parentId);
                                    string title = (string)CheckStringValue(GetDataRowValue(row, LookupText(153186)));
                                    string html = (string)CheckStringValue(GetDataRowValue(row, LookupText(153258)));
                                    // Unlike mode 1, an empty title does not skip the row;
                                    // LookupText(731394) is used as the title instead.
                                    if (title == null || GetStringLength(TrimText(title)) == 0)
                                    {
                                        title = (string)LookupText(731394);
                                    }
                                    if (html == null)
                                    {
                                        html = "";
                                    }
                                    SetEntryTitle(entry, title);
                                    SetEntryHtml(entry, html);
                                    SetEntryKeys(entry, 0);
                                    SetEntryModifiers(entry, 0);
                                    SetEntryCode(entry, "");
                                    SetEntryLevel(entry, 2);
                                    items.Add(entry);
                                    nextId++;
                                }
                                break;
                            }
                    }

                    // roots holds the entries matched by IsNegative; the full items list is passed
                    // alongside it to both calls below.
                    List<CannItem> roots = items.FindAll(new Predicate<CannItem>(IsNegative));

                    // The new row in the typed Cann table of lR_CannDS1 is titled with the current
                    // time, formatted with LookupText(197132) and followed by the
                    // LookupText(731374) text, and has parent -1, -1 for keys and for
                    // Dsq4Y6TebqusTHZxot9v, and level 0.
                    CannDS.CannRow rootRow = (CannDS.CannRow)CreateCannRow(GetCannTable(lR_CannDS1));
                    SetCannRowTitle(rootRow, ConcatStrings(GetCurrentTime().ToString((string)LookupText(197132)), LookupText(731374)));
                    SetCannRowParentId(rootRow, -1);
                    SetCannRowCode(rootRow, "");
                    Dsq4Y6TebqusTHZxot9v(rootRow, -1);
                    SetCannRowKeys(rootRow, -1);
                    SetCannRowHtml(rootRow, "");
                    SetCannRowLevel(rootRow, 0);
                    // The row's id is read only after the row is added to the table, and it is
                    // passed with roots and items to euoyfN9HtBH.
                    AddCannRowToTable(GetCannTable(lR_CannDS1), rootRow);
                    euoyfN9HtBH(roots, items, GetCannRowId(rootRow));

                    // The same values go into a plain row of cannTable under the column names used
                    // in mode 0; the LookupText(430474) and LookupText(430496) columns, which mode
                    // 0 reads as modifiers and keys, are set to -1.
                    DataRow dataRow = (DataRow)CreateDataRow(cannTable);
                    // GetCurrentTime is called again here, so this title can differ from the typed
                    // row's title if the clock moves between the two calls.
                    SetRowValue(dataRow, LookupText(29396), ConcatStrings(GetCurrentTime().ToString((string)LookupText(197132)), LookupText(731374)));
                    SetRowValue(dataRow, LookupText(430454), -1);
                    SetRowValue(dataRow, LookupText(36698), "");
                    SetRowValue(dataRow, LookupText(430474), -1);
                    SetRowValue(dataRow, LookupText(430496), -1);
                    SetRowValue(dataRow, LookupText(1238), "");
                    SetRowValue(dataRow, LookupText(430508), 0);
                    AddDataRow(GetDataTableRows(cannTable), dataRow);
                    // The id handed to P1gyfGqFkWa is read back from the added row's
                    // LookupText(14698) column, the same column mode 0 reads entry ids from.
                    P1gyfGqFkWa(roots, items, CheckIntValue(GetDataRowValue(dataRow, LookupText(14698))));
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception whose message is the original
                // exception's full ToString text, including its type and stack trace.
                throw new Exception(ex.ToString());
            }
        }
    }
}
