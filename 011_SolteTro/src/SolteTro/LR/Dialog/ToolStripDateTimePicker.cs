// The date picker that the history, note and reservation dialogs put on their tool strips, which no file holds
// (written from its callers): a tool-strip item hosting a DateTimePicker and passing its members through.
// ImeMode is also called imemode by some callers.
using System;
using System.Windows.Forms;

namespace SolteTro.LR
{
    public class ToolStripDateTimePicker : ToolStripControlHost
    {
        public ToolStripDateTimePicker() : base(new DateTimePicker()) { }

        public DateTimePicker DateTimePicker => (DateTimePicker)Control;
        public DateTime Value { get => DateTimePicker.Value; set => DateTimePicker.Value = value; }
        public DateTime MaxDate { get => DateTimePicker.MaxDate; set => DateTimePicker.MaxDate = value; }
        public DateTimePickerFormat Format { get => DateTimePicker.Format; set => DateTimePicker.Format = value; }
        public string CustomFormat { get => DateTimePicker.CustomFormat; set => DateTimePicker.CustomFormat = value; }
        public ImeMode ImeMode { get => DateTimePicker.ImeMode; set => DateTimePicker.ImeMode = value; }
        public ImeMode imemode { get => ImeMode; set => ImeMode = value; }

        public event EventHandler ValueChanged { add => DateTimePicker.ValueChanged += value; remove => DateTimePicker.ValueChanged -= value; }
    }
}
