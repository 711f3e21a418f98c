namespace FileJsonParser.App.Properties
{
    /// <summary>
    /// Strongly typed access to the images and icons of Properties/Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("FileJsonParser.App.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap FileJsonParserImage
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("FileJsonParserImage"); }
        }

        internal static global::System.Drawing.Bitmap circleWait
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("circleWait"); }
        }

        internal static global::System.Drawing.Icon NoCheck
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("NoCheck"); }
        }

        internal static global::System.Drawing.Icon Equal
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Equal"); }
        }

        internal static global::System.Drawing.Icon Plus
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Plus"); }
        }

        internal static global::System.Drawing.Icon Different
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Different"); }
        }

        internal static global::System.Drawing.Icon ValuesDiff
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("ValuesDiff"); }
        }

        internal static global::System.Drawing.Icon PlusKey
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("PlusKey"); }
        }
    }
}
