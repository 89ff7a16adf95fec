/*
 * Turns the rows of a DataTable into a flat JSON array of tree items and stores it on payload.
 * importMode picks how rows become TreeNode2 objects. Mode 0 keeps each row's own id and parent
 * and then prunes some nodes. Modes 1 and 2 group rows under generated root nodes, one per
 * type-name value. All modes then number the nodes again, starting above the largest id found in
 * CannDS, and put a single dated top item ahead of them.
 */
namespace App.Export
{
internal partial class BindingHelpers
{
/// <summary>
/// Builds the node list for the current importMode and then writes it to payload in list order; the
/// JSON parent of each item depends on that order, not on its stored parent id.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private void BuildTree(System.Data.DataTable table)
{
try
{
// A null table or one with no rows leaves payload untouched.
if ((object)table == null || !(GetCollectionCount(GetRows(table)) > 0))
{
return;
}
System.Collections.Generic.List<BindingHelpers.TreeNode2> nodes = new System.Collections.Generic.List<BindingHelpers.TreeNode2>();
int nextId = 1;
BindingHelpers.PruneContext pruneContext = new BindingHelpers.PruneContext();
System.Collections.IEnumerator rows;
System.IDisposable disposable;
switch (importMode)
{
case 0:
{
// Only the first parent-less row becomes a level-1 node; any later parent-less row gets level 2.
bool rootSeen = false;
rows = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(table));
try
{
while (MoveNextItem(rows))
{
System.Data.DataRow row = (System.Data.DataRow)GetCurrentItem(rows);
BindingHelpers.TreeNode2 node = new BindingHelpers.TreeNode2();
SetNodeId(node, ParseInt(GetRowValue(row, BoxInt(14698)).ToString()));
SetNodeTitle(node, GetRowValue(row, BoxInt(29396)).ToString());
SetNodeCode(node, GetRowValue(row, BoxInt(36698)).ToString());
SetNodeHtml(node, GetRowValue(row, BoxInt(1238)).ToString());
string parentText = (string)ConvertToText(GetRowValue(row, BoxInt(430454)));
// An empty parent cell marks the row as parent-less (-1); a filled cell is parsed with ParseInt2.
if (!IsNullOrEmptyText(parentText))
{
SetParentId(node, ParseInt2(GetRowValue(row, BoxInt(430454))));
}
else
{
SetParentId(node, -1);
}
if (GetParentId(node) != -1)
{
// Keys and modifiers are read from the row only for child nodes with non-empty html; other nodes
// get 0 for both.
if (!IsNullOrEmptyText(GetHtml(node)))
{
SetKeys(node, ParseInt2(GetRowValue(row, BoxInt(430496)).ToString()));
SetModifiers(node, ParseInt2(GetRowValue(row, BoxInt(430474)).ToString()));
}
else
{
SetKeys(node, 0);
SetModifiers(node, 0);
}
SetLevel(node, 2);
}
else
{
SetKeys(node, 0);
SetModifiers(node, 0);
if (rootSeen)
{
SetLevel(node, 2);
}
else
{
SetLevel(node, 1);
rootSeen = true;
}
}
nodes.Add(node);
}
}
finally
{
// The row enumerator is disposed even when a row fails to parse, and the exception then reaches
// the outer catch.
disposable = (object)rows as System.IDisposable;
if ((object)disposable != null)
{
DisposeResource(disposable);
}
}

int lastParentId = -2;
System.Collections.Generic.List<BindingHelpers.TreeNode2> removed = new System.Collections.Generic.List<BindingHelpers.TreeNode2>();
System.Predicate<BindingHelpers.TreeNode2> childFilter = null;
BindingHelpers.FilterState filter = new BindingHelpers.FilterState();
filter.Exclusions = pruneContext;
// A node is removed when its title contains the BoxInt(731374) text and it has zero modifiers,
// zero keys and empty html.
foreach (BindingHelpers.TreeNode2 candidate in nodes)
{
filter.item = candidate;
if (IndexOfText(GetTitle(filter.item), BoxInt(731374)) == -1
|| GetModifiers(filter.item) != 0
|| GetKeys(filter.item) != 0
|| !IsNullOrEmptyText(GetHtml(filter.item)))
{
continue;
}
if ((object)childFilter == null)
{
// The predicate is bound to the one FilterState instance, and that instance's item is reassigned
// on each pass, so the delegate is created only once.
childFilter = new System.Predicate<BindingHelpers.TreeNode2>(filter.IsChildOfNode);
}
System.Collections.Generic.List<BindingHelpers.TreeNode2> children = nodes.FindAll(childFilter);
if (lastParentId == -2 || GetId(filter.item) > lastParentId)
{
if (GetListCount(children) > 0)
{
lastParentId = GetId(filter.item);
}
}
removed.Add(filter.item);
}

pruneContext.removeIDList = new System.Collections.Generic.List<int>();
// Nodes are removed after the scan, because removing from a List while a foreach enumerates it
// throws InvalidOperationException.
foreach (BindingHelpers.TreeNode2 node in removed)
{
nodes.Remove(node);
pruneContext.removeIDList.Add(GetId(node));
}
// Nodes matched by pruneContext.IsRemoved, which now holds the removed ids, are made parent-less.
System.Collections.Generic.List<BindingHelpers.TreeNode2> orphans = nodes.FindAll(new System.Predicate<BindingHelpers.TreeNode2>(pruneContext.IsRemoved));
foreach (BindingHelpers.TreeNode2 orphan in orphans)
{
SetParentId(orphan, -1);
}
break;
}
case 1:
rows = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(table));
try
{
while (MoveNextItem(rows))
{
System.Data.DataRow row = (System.Data.DataRow)GetCurrentItem(rows);
BindingHelpers.RootTypeFilter typeFilter = new BindingHelpers.RootTypeFilter();
typeFilter.Exclusions = pruneContext;
typeFilter.strTypeName = GetRowValue(row, BoxInt(731382)).ToString();
// Rows with a blank type name add no nodes at all.
if ((object)typeFilter.strTypeName == null || GetTextLength(TrimText(typeFilter.strTypeName)) == 0)
{
continue;
}
int parentId = 0;
// A type name that already has a root reuses that root's id as the parent.
if (nodes.Exists(new System.Predicate<BindingHelpers.TreeNode2>(typeFilter.IsRootTitle)))
{
BindingHelpers.TreeNode2 root = nodes.Find(new System.Predicate<BindingHelpers.TreeNode2>(typeFilter.IsRootTitleCheck));
parentId = GetId(root);
}
else
{
// For example, with nextId at 1 and a new type "A", the root gets id 1 and nextId moves to 2, so
// the row's own node gets id 2.
BindingHelpers.TreeNode2 root = new BindingHelpers.TreeNode2();
SetNodeId(root, nextId);
SetNodeTitle(root, typeFilter.strTypeName);
SetParentId(root, -1);
SetNodeCode(root, "");
SetModifiers(root, -1);
SetKeys(root, -1);
SetModifiers(root, 0);
SetKeys(root, 0);
SetNodeHtml(root, "");
SetLevel(root, 1);
nodes.Add(root);
parentId = nextId;
nextId++;
}
BindingHelpers.TreeNode2 node = new BindingHelpers.TreeNode2();
SetNodeId(node, nextId);
SetParentId(node, parentId);
string title = GetRowValue(row, BoxInt(153186)).ToString();
string html = GetRowValue(row, BoxInt(153258)).ToString();
// A row with a blank title is skipped after its root may already have been created, so a root can
// end up with no children.
if ((object)title == null || GetTextLength(TrimText(title)) == 0)
{
continue;
}
if ((object)html == null)
{
html = "";
}
SetNodeTitle(node, title);
SetNodeHtml(node, html);
SetKeys(node, 0);
SetModifiers(node, 0);
SetNodeCode(node, "");
SetLevel(node, 2);
nodes.Add(node);
nextId++;
}
}
finally
{
disposable = (object)rows as System.IDisposable;
if ((object)disposable != null)
{
DisposeResource(disposable);
}
}
break;
case 2:
rows = (System.Collections.IEnumerator)GetCollectionEnumerator(GetRows(table));
try
{
while (MoveNextItem(rows))
{
System.Data.DataRow row = (System.Data.DataRow)GetCurrentItem(rows);
BindingHelpers.RootTitleFilter titleFilter = new BindingHelpers.RootTitleFilter();
titleFilter.Exclusions = pruneContext;
titleFilter.strTypeName = GetRowValue(row, BoxInt(731382)).ToString();
if ((object)titleFilter.strTypeName == null || GetTextLength(TrimText(titleFilter.strTypeName)) == 0)
{
continue;
}
int parentId = 0;
if (nodes.Exists(new System.Predicate<BindingHelpers.TreeNode2>(titleFilter.IsTitleRootMatch)))
{
BindingHelpers.TreeNode2 root = nodes.Find(new System.Predicate<BindingHelpers.TreeNode2>(titleFilter.IsTitleRootMatchCheck));
parentId = GetId(root);
}
else
{
BindingHelpers.TreeNode2 root = new BindingHelpers.TreeNode2();
SetNodeId(root, nextId);
SetNodeTitle(root, titleFilter.strTypeName);
SetParentId(root, -1);
SetNodeCode(root, "");
SetModifiers(root, -1);
SetKeys(root, -1);
SetModifiers(root, 0);
SetKeys(root, 0);
SetNodeHtml(root, "");
SetLevel(root, 1);
nodes.Add(root);
parentId = 0;
nextId++;
}
BindingHelpers.TreeNode2 node = new BindingHelpers.TreeNode2();
SetNodeId(node, nextId);
SetParentId(node, parentId);
string title = GetRowValue(row, BoxInt(153186)).ToString();
string html = GetRowValue(row, BoxInt(153258)).ToString();
// In mode 2 a blank title is kept if the html has content. An empty title is replaced with the
// BoxInt(731394) value, and a whitespace-only title longer than three characters is cut to its
// first three.
if ((object)title == null || GetTextLength(TrimText(title)) == 0)
{
if ((object)html == null || GetTextLength(TrimText(html)) == 0)
{
continue;
}
if (GetTextLength(title) == 0)
{
title = (string)BoxInt(731394);
}
else if (GetTextLength(title) > 3)
{
title = (string)GetSubstring(title, 0, 3);
}
}
if ((object)html == null)
{
html = "";
}
SetNodeTitle(node, title);
SetNodeHtml(node, html);
SetKeys(node, 0);
SetModifiers(node, 0);
SetNodeCode(node, "");
SetLevel(node, 2);
nodes.Add(node);
nextId++;
}
}
finally
{
disposable = (object)rows as System.IDisposable;
if ((object)disposable != null)
{
DisposeResource(disposable);
}
}
break;
}

Newtonsoft.Json.Linq.JArray items = new Newtonsoft.Json.Linq.JArray();
SolteTro.LR.DS.CannDS cannData = ((SolteTro.LR.PublicData)GetPublicDataInstance()).CannDS;
int maxId = 0;
// Scans CannDS for the largest existing id so that new ids start above it; with no rows, maxId
// stays 0.
rows = (System.Collections.IEnumerator)GetCannRowEnumerator(GetCannValue(cannData));
try
{
while (MoveNextItem(rows))
{
System.Data.DataRow existing = (System.Data.DataRow)GetCurrentItem(rows);
int existingId = ConvertToInt(GetRowValue(existing, BoxInt(14698)));
if (existingId > maxId)
{
maxId = existingId;
}
}
}
finally
{
disposable = (object)rows as System.IDisposable;
if ((object)disposable != null)
{
DisposeResource(disposable);
}
}

Newtonsoft.Json.Linq.JObject rootItem = new Newtonsoft.Json.Linq.JObject();
// The top item takes maxId + 1, for example 41 when the largest existing id is 40. Its parent is
// -1 and its level is 0.
AddJsonProperty(rootItem, BoxInt(14698), ToJTokenFromInt(maxId + 1));
maxId++;
AddJsonProperty(rootItem, BoxInt(29396), ParseJToken(ConcatTwo(GetNow().ToString((string)BoxInt(197132)), BoxInt(731374))));
AddJsonProperty(rootItem, BoxInt(430454), ToJTokenFromInt(-1));
AddJsonProperty(rootItem, BoxInt(36698), ParseJToken(""));
AddJsonProperty(rootItem, BoxInt(430474), ToJTokenFromInt(-1));
AddJsonProperty(rootItem, BoxInt(430496), ToJTokenFromInt(-1));
AddJsonProperty(rootItem, BoxInt(1238), ParseJToken(""));
AddJsonProperty(rootItem, BoxInt(430508), ToJTokenFromInt(0));
AddJsonItem(items, rootItem);

// For example, with a top item of id 41, a parent-less node gets id 42 and parent 41. The nodes
// after it get parent 42 until the next parent-less node appears. Nodes that come before any
// parent-less node attach to 41.
int currentParentId = maxId;
int topId = maxId;
foreach (BindingHelpers.TreeNode2 node in nodes)
{
Newtonsoft.Json.Linq.JObject item = new Newtonsoft.Json.Linq.JObject();
AddJsonProperty(item, BoxInt(14698), ToJTokenFromInt(maxId + 1));
maxId++;
AddJsonProperty(item, BoxInt(29396), ParseJToken(GetTitle(node)));
if (GetParentId(node) != -1)
{
AddJsonProperty(item, BoxInt(430454), ToJTokenFromInt(currentParentId));
}
else
{
currentParentId = ConvertToInt(GetJsonValue(item, BoxInt(14698)));
AddJsonProperty(item, BoxInt(430454), ToJTokenFromInt(topId));
}
AddJsonProperty(item, BoxInt(36698), ParseJToken(GetCode(node)));
AddJsonProperty(item, BoxInt(430474), ToJTokenFromInt(GetModifiers(node)));
AddJsonProperty(item, BoxInt(430496), ToJTokenFromInt(GetKeys(node)));
// The html is passed through UrlEncodeText before it is stored.
AddJsonProperty(item, BoxInt(1238), ParseJToken(UrlEncodeText(GetHtml(node))));
AddJsonProperty(item, BoxInt(430508), ToJTokenFromInt(GetLevel(node)));
AddJsonItem(items, item);
}
// The whole array goes into payload under one key, including the top item when no nodes were
// built.
AddJsonProperty(payload, BoxInt(272590), items);
}
catch (System.Exception ex)
{
// Any failure is rethrown as a plain System.Exception whose message is the original exception's
// full ToString text.
throw new System.Exception(ex.ToString());
}
}
}
}
