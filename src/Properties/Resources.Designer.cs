namespace RenteLix.Properties
{
    /// <summary>
    /// The LED images of the main window, read from Resources.resx.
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
                    resourceMan = new global::System.Resources.ResourceManager("RenteLix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap led_circle_green_bright
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("led_circle_green_bright")));
            }
        }

        internal static global::System.Drawing.Bitmap led_circle_green_dark
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("led_circle_green_dark")));
            }
        }

        internal static global::System.Drawing.Bitmap led_circle_yellow_bright
        {
            get
            {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("led_circle_yellow_bright")));
            }
        }
    }
}
