/*
 * Defines a fixed set of application pages as shared static instances, each tagged with a distinct
 * integer value.
 */
namespace Common.DataModels
{
    public class ApplicationPage
    {
        public static readonly ApplicationPage SettingsPage = new ApplicationPage(1);
        public static readonly ApplicationPage AboutPage = new ApplicationPage(2);
        public static readonly ApplicationPage UserManual = new ApplicationPage(3);

        /// <summary>
        /// Protected, so only subclasses can add further pages.
        /// </summary>
        protected ApplicationPage (int value)
        {
            Value = value;
        }

        public int Value { get; }
    }

}
