namespace TSFileTransfer.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up the images and the icon in Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("TSFileTransfer.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap BuilderDialog_add
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BuilderDialog_add", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ScrollLeft
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ScrollLeft", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ScrollRight
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ScrollRight", resourceCulture); }
        }

        internal static global::System.Drawing.Icon TSFileTransfer
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("TSFileTransfer", resourceCulture); }
        }
    }
}
