using DevExpress.Utils.VisualEffects;

namespace DalteVel
{
    /// <summary>
    /// Shared badge slots for forms to assign. Each stays null until some code sets it.
    /// </summary>
    class notificationBadge
    {
        public static Badge badge4;
        public static Badge badge5;
        public static Badge badge6;
        public static Badge badge7;
        public static Badge badge8;
        public static Badge badge10;
        public static Badge badge11;
        public static Badge badge12;
        public static Badge badge13;
        public static Badge badge14;
        public static Badge badge18;
        public static Badge badge_for_noted;
    }
}
