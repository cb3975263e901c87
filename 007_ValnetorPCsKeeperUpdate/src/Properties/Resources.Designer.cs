using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Valnetor.PCsKeeper.Update.Properties {

  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources {
    
    private static System.Resources.ResourceManager resourceMan;
    
    private static System.Globalization.CultureInfo resourceCulture;

        [MethodImpl (MethodImplOptions.NoInlining)]
    internal Resources() {
        }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Resources.ResourceManager ResourceManagerCache {
            [MethodImpl (MethodImplOptions.NoInlining)]
      get {
                if (resourceMan == null) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Valnetor.PCsKeeper.Update.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static System.Globalization.CultureInfo ResourceCulture {
            [MethodImpl (MethodImplOptions.NoInlining)]
      get {
        return resourceCulture;
      }
            [MethodImpl (MethodImplOptions.NoInlining)]
            set {
                resourceCulture = value;
            }
        }

    [MethodImpl (MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
    internal static System.Drawing.Bitmap GetIconBitmap() {
      object obj = ResourceManagerCache.GetObject("loading", resourceCulture);
      return ((System.Drawing.Bitmap)(obj));
    }
  }
}
