/*
 * Fills every public field of a type, found by metadata token, with a delegate bound to a method
 * from the same module.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace ObdaRa.Runtime
{
	internal class DelegateProxyInitializer
	{
		static DelegateProxyInitializer()
		{
			DelegateProxyInitializer.module = typeof(DelegateProxyInitializer).Assembly.ManifestModule;
		}

		internal static void InitializeDelegates(int typemdt)
		{
			// Adding 0x02000000 turns the type's row number into a TypeDef token.
			Type type = DelegateProxyInitializer.module.ResolveType(33554432 + typemdt);
			FieldInfo[] fields = type.GetFields();
			for (int i = 0; i < fields.Length; i++)
			{
				FieldInfo fieldInfo = fields[i];
				MethodInfo methodInfo = (MethodInfo)DelegateProxyInitializer.module.ResolveMethod(fieldInfo.MetadataToken + 100663296);
				fieldInfo.SetValue(null, Delegate.CreateDelegate(type, methodInfo));
			}
		}

		internal static Module module;

		internal delegate void ObjectCallback(object o);
	}
}
