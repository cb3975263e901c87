/*
 * Fills a type's delegate fields with delegates to methods whose tokens come from each field's own
 * token, using the manifest module that the static constructor caches.
 */
using System;
using System.Reflection;
namespace DelegateBinding
{
    internal class DelegateBinder
    {
        internal static System.Reflection.Module currentModule;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void BindDelegates(int typemdt)
        {
            // 0x02000000 is the TypeDef token prefix, so typemdt is a row number; this type must
            // be a delegate type, because CreateDelegate uses it as one.
            Type type = currentModule.ResolveType(0x02000000 + typemdt);
            System.Reflection.FieldInfo[] fields = type.GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                System.Reflection.FieldInfo f = fields[i];
                // Adding 0x06000000 to field token 0x04000005 gives 0x0A000005, a MemberRef token
                // with the same row.
                System.Reflection.MethodInfo method = (System.Reflection.MethodInfo)currentModule.ResolveMethod(f.MetadataToken + 100663296);
                f.SetValue(null, Delegate.CreateDelegate(type, method));
            }
        }
        internal delegate void ObjectHandler(System.Object o);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DelegateBinder(){
			App.Startup.Bootstrap2.Initialize();
		}
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static DelegateBinder(){
			App.Startup.Bootstrap2.Initialize();
			currentModule = typeof(DelegateBinding.DelegateBinder).Assembly.ManifestModule;
		}
	}
}
