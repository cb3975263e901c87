/*
 * Fetches named images and icons from the ResourcesImage set of the Valnetor.PCsKeeper.Resources
 * assembly, loading the assembly and building a new ResourceManager on every call.
 */
namespace Valnetor.PCsKeeper.Resources
{
    using System.Reflection;
    using System.Resources;
    using System.Drawing;

    public class ResourceSkpeeperManager
    {
        public static System.Drawing.Image GetImage(string strImageName)
        {
            Assembly thisAssembly = System.Reflection.Assembly.Load("Valnetor.PCsKeeper.Resources");
            ResourceManager resourceManager = new ResourceManager("Valnetor.PCsKeeper.Resources.ResourcesImage", thisAssembly);
            // An unknown name gives null, and an entry stored as another type throws
            // InvalidCastException.
            return (System.Drawing.Image)resourceManager.GetObject(strImageName);
        }

        public static System.Drawing.Icon GetIcon(string strImageName)
        {
            Assembly thisAssembly = System.Reflection.Assembly.Load("Valnetor.PCsKeeper.Resources");
            ResourceManager resourceManager = new ResourceManager("Valnetor.PCsKeeper.Resources.ResourcesImage", thisAssembly);
            // The same rule holds here, so an entry that is not an Icon throws.
            return (System.Drawing.Icon)resourceManager.GetObject(strImageName);
        }
    }
 }
