namespace DalteVel.Properties
{
    // The program icon: a blank placeholder image (the original art is not among these files).
    internal class Resources
    {
        internal static System.Drawing.Bitmap dalviria1
        {
            get { return new System.Drawing.Bitmap(32, 32); }
        }
    }
}
