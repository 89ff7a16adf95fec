// The system-wide hotkey MainFrm registers for screen capture (MainFrm.50's wrappers; MainForm2.8 ReG_mouseCapture_Hotkey),
// which no file holds: written from its callers. Setting Modifiers and Keys registers the combination with Windows
// (RegisterHotKey on a hidden message window); Pressed is raised on WM_HOTKEY. Where the system refuses it or has no
// such call, IsRegistered stays false, which the callers report.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZoosHotKey
{
    public class SystemHotkey : Component
    {
        private const int WM_HOTKEY = 0x0312;
        private static int nextId = 0xA000;
        private readonly int id = nextId++;
        private readonly MessageWindow window;
        private Modifiers modifiers;
        private Keys keys;

        public event EventHandler Pressed;

        public SystemHotkey()
        {
            window = new MessageWindow(this);
        }

        public bool IsRegistered { get; private set; }

        public Modifiers Modifiers
        {
            get => modifiers;
            set { modifiers = value; Register(); }
        }

        public Keys Keys
        {
            get => keys;
            set { keys = value; Register(); }
        }

        private void Register()
        {
            Unregister();
            if (keys == Keys.None) return;
            try { IsRegistered = RegisterHotKey(window.Handle, id, (uint)modifiers, (uint)keys); }
            catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) { IsRegistered = false; }
        }

        private void Unregister()
        {
            if (!IsRegistered) return;
            try { UnregisterHotKey(window.Handle, id); } catch (Exception) { }
            IsRegistered = false;
        }

        protected override void Dispose(bool disposing)
        {
            Unregister();
            // Only when disposed by its owner (not on the finalizer's thread); Mono's X11 layer can't destroy a plain
            // NativeWindow (it takes it for a control's window), so there the handle is released instead.
            if (disposing)
                try { window.DestroyHandle(); } catch (InvalidCastException) { window.ReleaseHandle(); }
            base.Dispose(disposing);
        }

        private sealed class MessageWindow : NativeWindow
        {
            private readonly SystemHotkey owner;
            public MessageWindow(SystemHotkey owner) { this.owner = owner; CreateHandle(new CreateParams { Caption = string.Empty }); }
            protected override void WndProc(ref Message m)
            {
                if (m.Msg == WM_HOTKEY && (int)m.WParam == owner.id) owner.Pressed?.Invoke(owner, EventArgs.Empty);
                base.WndProc(ref m);
            }
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }
}
