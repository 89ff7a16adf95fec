/*
 * Describes a type through two freely settable string properties, TypeID and TypeName, which start
 * out null; the constructor calls the same bootstrapper entry as the other classes, then passes
 * the instance to SVgFORt6XkOVR8mkbtp.
 */
using ZenteTo.Common;
using System.Runtime.CompilerServices;

namespace TypeDescriptors
{
    partial class TypeDescriptor
    {
        public string TypeID
        {
            get;
            set;
        }

        public string TypeName
        {
            get;
            set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypeDescriptor()
        {
            InitializeTypes();
            SVgFORt6XkOVR8mkbtp(this);
        }

        #region Inlines
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeTypes()
        {
            Bootstrap.Bootstrapper.cc7jYNrzUwyi9();
        }
        #endregion
    }
}
