/*
 * Supplies the job report's localized strings from a resource location. A static instance is
 * created lazily on first use and shared by GetName, the builder and GetTranslatedString;
 * KeyExists is exposed through the interface by forwarding to the base class.
 */
using NUnit.Framework;
using XRite.Localization;

namespace JobReport
{
    public class ResourceBundleJobReport : ResourceBundle, IResourceBundle
    {
        private static ResourceBundleJobReport m_resourceBundle;

        private const string RESX_LOCATION = "JobReport.JobReportStrings";

        /// <summary>
        /// Creates the shared instance on the first call and returns that same instance on every
        /// later call.
        /// </summary>
        internal static ResourceBundle GetResourceBundle()
        {
            if (m_resourceBundle == null)
            {
                m_resourceBundle = new ResourceBundleJobReport();
            }

            return m_resourceBundle;
        }

        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }

        /// <summary>
        /// The lookup goes through the shared static instance rather than this one, so every
        /// instance returns the same string for a key.
        /// </summary>
        public string GetTranslatedString(string key)
        {
            return GetResourceBundle().GetString(key);
        }

        /// <summary>
        /// The explicit interface implementation forwards to the base class, so the method is
        /// reachable through IResourceBundle.
        /// </summary>
        bool IResourceBundle.KeyExists(string key)
        {
            return base.KeyExists(key);
        }

        #region TestCase

        [TestFixture]
        public class ResourceBundleJobReportTest
        {
            [Test]
            public void TestKeyExists()
            {
                IResourceBundle resources = new ResourceBundleJobReport();
                // The test expects "Job Summary", a key the builder uses, to exist and an unused
                // key to be reported missing.
                Assert.IsTrue(resources.KeyExists("Job Summary"));
                Assert.IsFalse(resources.KeyExists("Job Details"));
            }
        }

        #endregion
    }
}
