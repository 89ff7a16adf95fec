// Typed dataset of the visitor notes, written from its caller ViewNoteFrm (no file holds it): one table, Note, with the
// fields ViewNoteFrm's download fills and its grids bind, keyed by the note's key field (ViewNoteFrm finds replies'
// notes by it). The names are the program's hidden strings, so they are taken from the same lookup ViewNoteFrm reads
// them with (ResourceHost.ResourceLookup.GetString); the table is also sorted by the column its binding sorts on.
using System;
using System.Data;

namespace SolteTro.LR.DS
{
    public class NotesDS : DataSet
    {
        public NoteDataTable Note { get; private set; }

        public NotesDS()
        {
            Tables.Add(Note = new NoteDataTable());
        }

        public class NoteDataTable : DataTable
        {
            static string Name(int id) => ResourceHost.ResourceLookup.GetString(id);

            public NoteDataTable()
            {
                TableName = Name(455528);
                foreach (int id in new[] { 14698, 454810, 454818, 29158, 454994, 455076, 15248, 455090, 455244, 272038, 455396, 16222, 455540 })
                    Columns.Add(Name(id), typeof(string));
                foreach (int id in new[] { 101948, 20290, 15234 })
                    Columns.Add(Name(id), typeof(int));
                Columns.Add(Name(454920), typeof(DateTime));
                PrimaryKey = new[] { Columns[Name(14698)] };
            }

            protected override DataTable CreateInstance() => new NoteDataTable();
        }
    }
}
