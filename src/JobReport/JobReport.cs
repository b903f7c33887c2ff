/*
 * Builds and launches the job report: Run reads the application type, derives configuration and
 * INI file locations from it, and wires a job chooser form, a report options dialog, shared data
 * sources and a report generator into a StandardsReportController, which it then runs. Any
 * exception raised while building or running the report is shown in an error box instead of
 * propagating to the caller. The nested tests fill the static job information rows, run the report
 * with no parent window and inspect the JobReport.xml file it writes.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using ATSIICore;
using ATSIICore.Data;
using ATSIICore.JobList;
using ATSIICore.Jobs;
using ATSIICore.Report;
using ATSIICore.Report.Data;
using ATSIICore.UI;
using GenericGUI;
using NUnit.Framework;
using Report;
using Report.ReportOptions;
using XRite.Collections;
using XRite.Localization;
using XRite.Utility;
using XRite.Utility.IniFile;
using XRite.Utility.Reporting;

namespace JobReport
{
    public class JobReport : IReport
    {
        /// <summary>
        /// Returns the display name by looking up the "Job Report" key in the shared resource
        /// bundle; TestGetName expects the lookup to yield exactly "Job Report".
        /// </summary>
        public string GetName()
        {
            return ResourceBundleJobReport.GetResourceBundle().GetString("Job Report");
        }

        public void Run(IWin32Window parent)
        {
            try
            {
                // The application type is read once and drives the application-level check, the
                // configuration settings and the three flags that decide where FileLocationHelper
                // looks for INI files.
                EApplicationType applicationType = new ApplicationTypeModel().ApplicationType;
                bool isKomori = new AUIUtility(new KomoriApplicationLevel(), applicationType).IsKomoriApplication();
                IConfigurationSettings configurationSettings = ConfigurationSettingsFactory.GetConfigurationSettings(applicationType);
                var iniFileFactory =
                    new INIFileFactory(
                        new FileLocationHelper(isKomori, ApplicationLoader.IsCapricorn(applicationType),
                                              configurationSettings.IsDensityOnly()));

                // The controller's reference is discarded after construction; it is created to
                // connect the chooser form, the model built from the job list and the shower.
                var frmJobChooser = new FrmJobChooser();
                var jobChooserShower = new Shower(frmJobChooser);
                var jobChooserModel = new ModelJobChooser(new JobListFactory().CreateJobList());
                new ControllerJobChooser(frmJobChooser, jobChooserModel, jobChooserShower);

                var resourceBundle = new ResourceBundleJobReport();
                var dlgReportOptions = new DlgReportOptions(resourceBundle);
                // The wait dialog is created with a null owner and is shared by the job locker and
                // the report controller.
                var waitDialogShower = new ShowerWaitDialog(null);


                var jobDataSourceFactory = new JobDataSourceFactory();
                var reportGenerator = new ReportGenerator("JobReport");
                // The helper and the options file both name "JobReport.ini", so options saved
                // through the dialog and the settings the helper reads come from the same file;
                // renaming one means renaming both.
                var reportControllerHelper = new ReportControllerHelper(iniFileFactory, "JobReport.ini");
                var reportDataSourceFactory = new ReportDataSourceFactory();
                var jobReportBuilderFactory = new JobReportBuilderFactory(resourceBundle);
                // All twelve attribute types start enabled. The same dictionary instance is given
                // to the options dialog shower and to the controller, so changes made through the
                // dialog are visible to the controller.
                var attributeSets = new Dictionary<EAttributeType, bool>();
                attributeSets.Add(EAttributeType.color, true);
                attributeSets.Add(EAttributeType.colordiff, true);
                attributeSets.Add(EAttributeType.solid, true);
                attributeSets.Add(EAttributeType.solidndotgain, true);
                attributeSets.Add(EAttributeType.ndot, true);
                attributeSets.Add(EAttributeType.dotgain, true);
                attributeSets.Add(EAttributeType.hue, true);
                attributeSets.Add(EAttributeType.strength, true);
                attributeSets.Add(EAttributeType.sharpness, true);
                attributeSets.Add(EAttributeType.contrast, true);
                attributeSets.Add(EAttributeType.slur, true);
                attributeSets.Add(EAttributeType.trap, true);
                var dlgOptionsModel = new ReportOptionsModel();
                var reportOptionsFile = iniFileFactory.CreateINIFile("JobReport.ini");
                var reportOptionsDialogShower = new ReportOptionsDialogShower(attributeSets, dlgOptionsModel, dlgReportOptions, reportOptionsFile, parent);
                var reportDensityOnlyController = new ReportDensityOnlyController(dlgReportOptions.DensityOnlyAttributes, jobDataSourceFactory);
                // A single job data source is created and shared by the job locker and the
                // controller, so both work against the same source.
                var jobDataSource = jobDataSourceFactory.CreateJobDataSource();
                var jobLocker = new JobLocker(jobDataSource, waitDialogShower);

                // Run starts the whole report flow; in TestRun this produces JobReport.xml with
                // one JobName per job.
                new StandardsReportController(frmJobChooser, jobDataSource, FileFinder.GetReportStylesFullPath(),
                                              reportGenerator, reportControllerHelper, reportDataSourceFactory,
                                              jobReportBuilderFactory, attributeSets,
                                              reportOptionsDialogShower, reportDensityOnlyController, waitDialogShower, jobLocker).Run();
            }
            catch (System.Exception e)
            {
                // Catching every exception keeps Run from throwing; TestRunCatchesError depends on
                // this.
                Shower.PopupErrorMessageBox(e.Message, e);
            }
        }

        #region TestCase

        [TestFixture]
        public class ReportTest
        {
            private JobReport m_report;

            [SetUp]
            public void SetUp()
            {
                m_report = new JobReport();
            }

            [Test]
            public void TestGetName()
            {
                Assert.AreEqual("Job Report", m_report.GetName());
            }

            [Test]
            public void TestRun()
            {
                // Rows is static and shared across tests, so it is cleared first to keep rows from
                // earlier tests out of the report.
                DBJobInformationDataSource.Rows.Clear();
                DBJobInformationDataSource.Rows.Add(new JobInformationRow(1, true, "Brochure", "ISO12647-2"));
                DBJobInformationDataSource.Rows.Add(new JobInformationRow(2, true, "Flyer", "ISO12647-2"));
                // The old output is deleted so that a successful Load proves the file was written
                // by this run.
                File.Delete("JobReport.xml");
                m_report.Run(null);
                var document = new XmlDocument();
                document.Load("JobReport.xml");
                // Expects one JobName node per job, in the order the rows were added.
                XmlNodeList jobNames = document.SelectNodes("/Reports/JobReport/JobName");
                Assert.AreEqual(2, jobNames.Count);
                Assert.AreEqual("Brochure", jobNames[0].InnerText);
                Assert.AreEqual("Flyer", jobNames[1].InnerText);
            }

            [Test]
            public void TestRunCatchesError()
            {
                DBJobInformationDataSource.Rows.Clear();
                // Sets up a single job whose only row has its flag false; the test asserts only
                // that Run does not throw.
                DBJobInformationDataSource.Rows.Add(new JobInformationRow(1, false, "Brochure", "GRACoL"));
                Assert.DoesNotThrow(() => m_report.Run(null));
            }
        }

        #endregion
    }
}
