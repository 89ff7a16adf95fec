namespace SolteTro.LR.Dialog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class Frm_Consumekeywords : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetTimerInterval(object target, int value) {
            ((Timer) target).Interval = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddTimerTick(object target, object handler) {
            ((Timer) target).Tick += (EventHandler) handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetWorkerSupportsCancellation(object target, bool value) {
            ((BackgroundWorker) target).WorkerSupportsCancellation = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerDoWork(object target, object handler) {
            ((BackgroundWorker) target).DoWork += (DoWorkEventHandler) handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddWorkerRunWorkerCompleted(object target, object handler) {
            ((BackgroundWorker) target).RunWorkerCompleted += (RunWorkerCompletedEventHandler) handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShortcutKeyDisplayString(object target, object value) {
            ((ToolStripMenuItem) target).ShortcutKeyDisplayString = (string) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddItemClick(object target, object handler) {
            ((ToolStripItem) target).Click += (EventHandler) handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetRedColor() {
            return Color.Red;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetForeColor(object target, Color value) {
            ((Control) target).ForeColor = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAcceptButton(object target, object value) {
            ((Form) target).AcceptButton = (IButtonControl) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccessibleDescription(object target, object value) {
            ((Control) target).AccessibleDescription = (string) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAccessibleName(object target, object value) {
            ((Control) target).AccessibleName = (string) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetAutoScaleMode(object target, AutoScaleMode value) {
            ((ContainerControl) target).AutoScaleMode = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetCancelButton(object target, object value) {
            ((Form) target).CancelButton = (IButtonControl) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetControls(object target) {
            return ((Control) target).Controls;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetIcon(object target, object value) {
            ((Form) target).Icon = (Icon) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetName(object target, object value) {
            ((Control) target).Name = (string) value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowIcon(object target, bool value) {
            ((Form) target).ShowIcon = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetShowInTaskbar(object target, bool value) {
            ((Form) target).ShowInTaskbar = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddFormClosing(object target, object handler) {
            ((Form) target).FormClosing += (FormClosingEventHandler) handler;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeChildLayout(object target, bool performLayout) {
            ((Control) target).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EndInit(object target) {
            ((ISupportInitialize) target).EndInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformChildLayout(object target) {
            ((Control) target).PerformLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeFormLayout(object target, bool performLayout) {
            ((Control) target).ResumeLayout(performLayout);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformFormLayout(object target) {
            ((Control) target).PerformLayout();
        }
    }
}
