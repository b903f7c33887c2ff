// Stand-in for the ATS II host's libraries: only what the Job Report plug-in calls; jobs are held in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using ATSIICore.Data;
using ATSIICore.JobList;
using ATSIICore.Jobs;
using ATSIICore.Report;
using ATSIICore.Report.Data;
using ATSIICore.UI;
using GenericGUI;
using Report.ReportOptions;
using XRite.Collections;
using XRite.Localization;
using XRite.Utility.IniFile;
using XRite.Utility.Reporting;

namespace ATSIICore
{
    public enum EApplicationType
    {
        Standard
    }

    public class ApplicationTypeModel
    {
        public readonly EApplicationType ApplicationType = EApplicationType.Standard;
    }

    public class KomoriApplicationLevel
    {
    }

    public class AUIUtility
    {
        public AUIUtility(KomoriApplicationLevel level, EApplicationType applicationType)
        {
        }

        public bool IsKomoriApplication()
        {
            return false;
        }
    }

    public interface IConfigurationSettings
    {
        bool IsDensityOnly();
    }

    public static class ConfigurationSettingsFactory
    {
        public static IConfigurationSettings GetConfigurationSettings(EApplicationType applicationType)
        {
            return new ConfigurationSettings();
        }

        private class ConfigurationSettings : IConfigurationSettings
        {
            public bool IsDensityOnly()
            {
                return false;
            }
        }
    }

    public static class ApplicationLoader
    {
        public static bool IsCapricorn(EApplicationType applicationType)
        {
            return false;
        }
    }
}

namespace ATSIICore.Data
{
    public class JobDataSourceFactory
    {
        public DBJobInformationDataSource CreateJobDataSource()
        {
            return new DBJobInformationDataSource();
        }
    }
}

namespace ATSIICore.JobList
{
    public class FrmJobChooser : Form
    {
    }

    public class JobListFactory
    {
        public List<int> CreateJobList()
        {
            return DBJobInformationDataSource.Rows.Select(row => row.JobId).Distinct().ToList();
        }
    }

    public class ModelJobChooser
    {
        public ModelJobChooser(List<int> jobList)
        {
        }
    }

    public class ControllerJobChooser
    {
        public ControllerJobChooser(FrmJobChooser form, ModelJobChooser model, Shower shower)
        {
        }
    }
}

namespace ATSIICore.Jobs
{
    public class JobLocker
    {
        public JobLocker(DBJobInformationDataSource dataSource, ShowerWaitDialog waitDialog)
        {
        }
    }
}

namespace ATSIICore.UI
{
    public class ShowerWaitDialog
    {
        public ShowerWaitDialog(IWin32Window owner)
        {
        }
    }
}

namespace ATSIICore.Report
{
    public interface IReport
    {
        string GetName();
        void Run(IWin32Window parent);
    }

    public interface IReportBuilder
    {
        XmlElement GenerateReport(int jobId, Set attributes);
        void PrepareForReport(string fileName);
    }

    public interface IReportBuilderFactory
    {
        IReportBuilder CreateReportBuilder(string reportFilename, DBJobInformationDataSource jobInformationDataSource,
            IDBJobReportDataSource jobReportDataSource, XmlDocument xmlDocument);
        string ReportPrefix { get; }
    }

    public interface IDBJobReportDataSource
    {
    }

    public enum EAttributeType
    {
        color, colordiff, solid, solidndotgain, ndot, dotgain, hue, strength, sharpness, contrast, slur, trap
    }

    public interface IJobInformationRow
    {
        string JobName { get; }
        string IDEParams { get; }
    }

    public class JobInformationRow : IJobInformationRow
    {
        public JobInformationRow(int jobId, bool front, string jobName, string ideParams)
        {
            JobId = jobId;
            Front = front;
            JobName = jobName;
            IDEParams = ideParams;
        }

        public int JobId { get; }
        public bool Front { get; }
        public string JobName { get; }
        public string IDEParams { get; }
    }

    public class DBJobInformationDataSource
    {
        public static readonly List<JobInformationRow> Rows = new List<JobInformationRow>();

        public IJobInformationRow ReadJobInformationRow(int jobId, bool front)
        {
            return Rows.Find(row => row.JobId == jobId && row.Front == front);
        }
    }

    public class ReportControllerHelper
    {
        public ReportControllerHelper(INIFileFactory iniFileFactory, string iniFileName)
        {
        }
    }

    public class StandardsReportController
    {
        private readonly DBJobInformationDataSource jobDataSource;
        private readonly string reportStylesPath;
        private readonly ReportGenerator reportGenerator;
        private readonly ReportDataSourceFactory reportDataSourceFactory;
        private readonly IReportBuilderFactory reportBuilderFactory;
        private readonly Dictionary<EAttributeType, bool> attributeSets;

        public StandardsReportController(FrmJobChooser frmJobChooser, DBJobInformationDataSource jobDataSource,
            string reportStylesPath, ReportGenerator reportGenerator, ReportControllerHelper helper,
            ReportDataSourceFactory reportDataSourceFactory, IReportBuilderFactory reportBuilderFactory,
            Dictionary<EAttributeType, bool> attributeSets, ReportOptionsDialogShower optionsShower,
            ReportDensityOnlyController densityOnlyController, ShowerWaitDialog waitDialog, JobLocker jobLocker)
        {
            this.jobDataSource = jobDataSource;
            this.reportStylesPath = reportStylesPath;
            this.reportGenerator = reportGenerator;
            this.reportDataSourceFactory = reportDataSourceFactory;
            this.reportBuilderFactory = reportBuilderFactory;
            this.attributeSets = attributeSets;
        }

        public void Run()
        {
            var xmlDocument = new XmlDocument();
            XmlNode reports = xmlDocument.AppendChild(xmlDocument.CreateElement("Reports"));
            IReportBuilder builder = reportBuilderFactory.CreateReportBuilder(reportStylesPath, jobDataSource,
                reportDataSourceFactory.CreateJobReportDataSource(), xmlDocument);
            builder.PrepareForReport(reportStylesPath);
            var attributes = new Set();
            attributes.UnionWith(attributeSets.Where(pair => pair.Value).Select(pair => (object)pair.Key));

            foreach (int jobId in new JobListFactory().CreateJobList())
            {
                reports.AppendChild(builder.GenerateReport(jobId, attributes));
            }

            reportGenerator.Generate(xmlDocument);
        }
    }
}

namespace ATSIICore.Report.Data
{
    public class ReportDataSourceFactory
    {
        public IDBJobReportDataSource CreateJobReportDataSource()
        {
            return new DBJobReportDataSource();
        }

        private class DBJobReportDataSource : IDBJobReportDataSource
        {
        }
    }
}

namespace GenericGUI
{
    public class Shower
    {
        public Shower(Form form)
        {
        }

        public static void PopupErrorMessageBox(string message, Exception exception)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace Report
{
    public class JobColorResultsAverager
    {
    }

    public class JobColorResultCalculator
    {
    }

    public class ReportBuilderHelper
    {
        private readonly XmlDocument xmlDocument;

        public ReportBuilderHelper(XmlDocument xmlDocument, IResourceBundle resources, IDBJobReportDataSource dataSource,
            JobColorResultsAverager averager, JobColorResultCalculator calculator)
        {
            this.xmlDocument = xmlDocument;
        }

        public XmlElement CreateValueElement(string name, string value)
        {
            XmlElement element = xmlDocument.CreateElement(name);
            element.InnerText = value;
            return element;
        }

        public XmlElement GenerateJobInformationElement(IJobInformationRow row)
        {
            return CreateValueElement("JobName", row.JobName);
        }

        public XmlElement GenerateFrontSheetSideInformation(IJobInformationRow row)
        {
            return CreateValueElement("Front", row.IDEParams);
        }

        public XmlElement GenerateBackSheetSideInformation(IJobInformationRow row)
        {
            return CreateValueElement("Back", row.IDEParams);
        }

        public XmlElement GenerateColorsElement(int jobId, Set attributes, string ideParams, bool front)
        {
            XmlElement colors = xmlDocument.CreateElement("Colors");
            colors.SetAttribute("IDEParams", ideParams);
            foreach (object attribute in attributes)
            {
                colors.AppendChild(xmlDocument.CreateElement(attribute.ToString()));
            }

            return colors;
        }
    }
}

namespace Report.ReportOptions
{
    public class DlgReportOptions : Form
    {
        public readonly CheckedListBox DensityOnlyAttributes = new CheckedListBox();

        public DlgReportOptions(IResourceBundle resources)
        {
        }
    }

    public class ReportOptionsModel
    {
    }

    public class ReportOptionsDialogShower
    {
        public ReportOptionsDialogShower(Dictionary<EAttributeType, bool> attributeSets, ReportOptionsModel model,
            DlgReportOptions dialog, INIFile iniFile, IWin32Window parent)
        {
        }
    }

    public class ReportDensityOnlyController
    {
        public ReportDensityOnlyController(CheckedListBox attributes, JobDataSourceFactory factory)
        {
        }
    }
}

namespace XRite.Collections
{
    public class Set : HashSet<object>
    {
    }
}

namespace XRite.Localization
{
    public interface IResourceBundle
    {
        string GetTranslatedString(string key);
        bool KeyExists(string key);
    }

    public abstract class ResourceBundle
    {
        protected abstract string GetResXStringLocation();

        public string GetString(string key)
        {
            return new ResourceManager(GetResXStringLocation(), GetType().Assembly).GetString(key);
        }

        public bool KeyExists(string key)
        {
            return GetString(key) != null;
        }
    }
}

namespace XRite.Utility
{
    public static class FileFinder
    {
        public static string GetReportStylesFullPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}

namespace XRite.Utility.IniFile
{
    public class FileLocationHelper
    {
        public FileLocationHelper(bool isKomori, bool isCapricorn, bool isDensityOnly)
        {
        }
    }

    public class INIFile
    {
    }

    public class INIFileFactory
    {
        public INIFileFactory(FileLocationHelper fileLocationHelper)
        {
        }

        public INIFile CreateINIFile(string fileName)
        {
            return new INIFile();
        }
    }
}

namespace XRite.Utility.Reporting
{
    public class ReportGenerator
    {
        private readonly string reportName;

        public ReportGenerator(string reportName)
        {
            this.reportName = reportName;
        }

        public void Generate(XmlDocument xmlDocument)
        {
            string fileName = reportName + ".xml";
            xmlDocument.Save(fileName);
            Console.WriteLine(fileName);
        }
    }
}
