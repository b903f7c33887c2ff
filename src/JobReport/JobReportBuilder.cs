using System.Xml;
using ATSIICore;
using ATSIICore.Report;
using GenericGUI;
using Report;
using XRite.Collections;
using XRite.Localization;
using XRite.Utility;
using XRite.Utility.Reporting;

namespace JobReport
{
    internal class JobReportBuilder : IReportBuilder
    {
        private readonly ReportBuilderHelper helper;
        private readonly DBJobInformationDataSource jobInformationDataSource;
        private readonly IResourceBundle resources;
        private readonly XmlDocument xmlDocument;
        private XmlNode frontElement;
        private XmlNode backElement;

        internal JobReportBuilder(ReportBuilderHelper helper,  IResourceBundle resources, DBJobInformationDataSource jobInformationDataSource, XmlDocument xmlDocument)
        {
            this.helper = helper;
            this.resources = resources;
            this.jobInformationDataSource = jobInformationDataSource;
            this.xmlDocument = xmlDocument;
        }

        public XmlElement GenerateReport(int jobId, Set attributes)
        {
            var jobReportRoot = xmlDocument.CreateElement("JobReport");
            jobReportRoot.AppendChild(helper.CreateValueElement("JobReport_text",
                resources.GetTranslatedString("Job Report")));
            jobReportRoot.AppendChild(helper.CreateValueElement("JobSummary_text",
                resources.GetTranslatedString("Job Summary")));

            IJobInformationRow frontRow = jobInformationDataSource.ReadJobInformationRow(jobId, true);
            IJobInformationRow backRow = jobInformationDataSource.ReadJobInformationRow(jobId, false);
            bool hasBackSide = backRow != null;
            BuildJobSummarySection(jobReportRoot, frontRow);
            BuildSheetSideInformationSections(jobReportRoot, backRow, frontRow, hasBackSide);
            BuildColorSections(jobId, frontRow, hasBackSide, attributes);

            return jobReportRoot;
        }

        public void PrepareForReport(string fileName)
        {}

        private void BuildJobSummarySection(XmlNode jobReportRoot, IJobInformationRow frontRow)
        {
            jobReportRoot.AppendChild(helper.GenerateJobInformationElement(frontRow));
        }

        private void BuildSheetSideInformationSections(XmlNode jobReportRoot, IJobInformationRow backRow, IJobInformationRow frontRow, bool hasBackSide)
        {
            frontElement = helper.GenerateFrontSheetSideInformation(frontRow);
            jobReportRoot.AppendChild(frontElement);
            if (hasBackSide)
            {
                backElement = helper.GenerateBackSheetSideInformation(backRow);
                jobReportRoot.AppendChild(backElement);
            }
        }

        private void BuildColorSections(int jobId, IJobInformationRow frontRow, bool hasBackSide, Set attributes)
        {
            frontElement.AppendChild(helper.GenerateColorsElement(jobId, attributes, frontRow.IDEParams, true));
            if (hasBackSide)
            {
                backElement.AppendChild(helper.GenerateColorsElement(jobId, attributes, frontRow.IDEParams, false));
            }
        }
    }
}
