/*
 * Looks up a named entry in the resources assembly's shared ResourcesImage table and casts it to
 * an image or icon.
 */
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace Valnetor.PCsKeeper.Resources
{
    public static class ResourceKpcManager
    {
        public static Image GetImage(string strImageName)
        {

            Assembly oAssembly = Assembly.Load("Valnetor.PCsKeeper.Resources");
            ResourceManager oResourceManager = new ResourceManager("Valnetor.PCsKeeper.Resources.ResourcesImage", oAssembly);
            // An unknown name yields null, while an entry of another type makes the cast throw.
            return (Image)oResourceManager.GetObject(strImageName);
        }

        public static Icon GetIcon(string strImageName)
        {
            Assembly oAssembly = Assembly.Load("Valnetor.PCsKeeper.Resources");
            ResourceManager oResourceManager = new ResourceManager("Valnetor.PCsKeeper.Resources.ResourcesImage", oAssembly);
            // Icons share the image table, so a name stored as a bitmap fails this cast.
            return (Icon)oResourceManager.GetObject(strImageName);

        }
    }
}
