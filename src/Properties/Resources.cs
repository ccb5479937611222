namespace DalteVel.Properties
{
    // The program icon: a blank placeholder image.
    internal class Resources
    {
        internal static System.Drawing.Bitmap dalviria1
        {
            get { return new System.Drawing.Bitmap(32, 32); }
        }
    }
}
