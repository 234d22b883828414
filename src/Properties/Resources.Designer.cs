namespace NSFCalendarToICS.Properties
{
    /// <summary>
    /// Typed access to Resources.resx, in the form the resource designer writes.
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
                    resourceMan = new global::System.Resources.ResourceManager("NSFCalendarToICS.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap back
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("back", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap back3
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("back3", resourceCulture))); }
        }
    }
}
