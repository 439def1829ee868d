// Strongly typed access to the images of Properties/Resources.resx, which are blank placeholders.
namespace µLeechDotNet.Properties
{
    using System.Drawing;

    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("µLeechDotNet.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap connect_creating { get { return (Bitmap)ResourceManager.GetObject("connect_creating"); } }
        internal static Bitmap connect_no { get { return (Bitmap)ResourceManager.GetObject("connect_no"); } }
        internal static Bitmap bookmark { get { return (Bitmap)ResourceManager.GetObject("bookmark"); } }
        internal static Bitmap upload1 { get { return (Bitmap)ResourceManager.GetObject("upload1"); } }
        internal static Bitmap download { get { return (Bitmap)ResourceManager.GetObject("download"); } }
        internal static Bitmap cancel { get { return (Bitmap)ResourceManager.GetObject("cancel"); } }
        internal static Bitmap txt { get { return (Bitmap)ResourceManager.GetObject("txt"); } }
        internal static Bitmap binary1 { get { return (Bitmap)ResourceManager.GetObject("binary1"); } }
        internal static Bitmap auto { get { return (Bitmap)ResourceManager.GetObject("auto"); } }
        internal static Bitmap resumeon { get { return (Bitmap)ResourceManager.GetObject("resumeon"); } }
        internal static Bitmap cmd { get { return (Bitmap)ResourceManager.GetObject("cmd"); } }
        internal static Bitmap scheduler { get { return (Bitmap)ResourceManager.GetObject("scheduler"); } }
        internal static Bitmap configure { get { return (Bitmap)ResourceManager.GetObject("configure"); } }
        internal static Bitmap systray { get { return (Bitmap)ResourceManager.GetObject("systray"); } }
        internal static Bitmap about_from_axialis { get { return (Bitmap)ResourceManager.GetObject("about_from_axialis"); } }
        internal static Bitmap colorize { get { return (Bitmap)ResourceManager.GetObject("colorize"); } }
    }
}
