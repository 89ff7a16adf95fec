namespace TokenBinding {
    using System;
    using System.Reflection;

    internal class TypeResolver
    {
        internal static object LoadedModule;

        /// <summary>
        /// Fills every static field of the given type with a delegate to a method whose token is
        /// derived from that field's own token.
        /// </summary>
        internal static void BindDelegateFields(int typemdt)
        {
            // 33554432 is 0x02000000, the TypeDef table tag, so typemdt is a TypeDef row number.
            Type delegateType = ResolveType2(LoadedModule, 33554432 + typemdt);
            FieldInfo[] fields = delegateType.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                // 100663296 is 0x06000000. A field token such as 0x04000005 becomes 0x0A000005, a
                // MemberRef with the same row number.
                MethodInfo method = (MethodInfo)ResolveMethod2(LoadedModule, GetMetadataToken(field) + 100663296);
                // Static fields take a null target. The field type and the method signature must
                // match or CreateDelegate throws.
                SetFieldValue(field, null, CreateDelegate(delegateType, method));
            }
        }

        public TypeResolver()
        {
        }

        static TypeResolver()
        {
            // Every token is resolved against this assembly's manifest module only.
            LoadedModule = GetManifestModule(typeof(TypeResolver).Assembly);
        }

        internal static Type ResolveType2(object module, int token) => ((Module)module).ResolveType(token);

        internal static int GetMetadataToken(object member) => ((MemberInfo)member).MetadataToken;

        internal static object ResolveMethod2(object module, int token) => ((Module)module).ResolveMethod(token);

        internal static object CreateDelegate(Type type, object method)
        {
            return Delegate.CreateDelegate(type, (MethodInfo)method);
        }

        internal static void SetFieldValue(object field, object target, object value) => ((FieldInfo)field).SetValue(target, value);

        internal static object GetManifestModule(object assembly) => ((Assembly)assembly).ManifestModule;

        internal delegate void ObjectAction(object o);
    }
}
