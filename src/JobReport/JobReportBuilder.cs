/*
 * Turns one job into an XML report element: localized title texts, a job summary, a front
 * sheet-side section and, when a back row exists, a back section, then a colors element under each
 * side. Whether a back side exists depends only on whether the data source returns a back row for
 * the job. The side-building step stores the front and back nodes in fields, and the color step
 * appends to those fields, so the two steps must run in that order. Every node is created from the
 * document passed in at construction.
 */
using System.Xml;
using ATSIICore;
using ATSIICore.Report;
using GenericGUI;
using NUnit.Framework;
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
        /// <summary>
        /// Set by BuildSheetSideInformationSections and read by BuildColorSections. backElement
        /// keeps its value from an earlier job, but it is only used when the current job has a back
        /// side.
        /// </summary>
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
            // The root comes from the shared document, so the caller has to insert it into that
            // same document.
            var jobReportRoot = xmlDocument.CreateElement("JobReport");
            jobReportRoot.AppendChild(helper.CreateValueElement("JobReport_text",
                resources.GetTranslatedString("Job Report")));
            jobReportRoot.AppendChild(helper.CreateValueElement("JobSummary_text",
                resources.GetTranslatedString("Job Summary")));

            // The flag selects the side: true reads the front row and false reads the back row. A
            // null back row means the job is single-sided, which leaves out both the back section
            // and its colors.
            IJobInformationRow frontRow = jobInformationDataSource.ReadJobInformationRow(jobId, true);
            IJobInformationRow backRow = jobInformationDataSource.ReadJobInformationRow(jobId, false);
            bool hasBackSide = backRow != null;
            BuildJobSummarySection(jobReportRoot, frontRow);
            BuildSheetSideInformationSections(jobReportRoot, backRow, frontRow, hasBackSide);
            BuildColorSections(jobId, frontRow, hasBackSide, attributes);

            return jobReportRoot;
        }

        /// <summary>
        /// The builder needs no per-file preparation, so this does nothing.
        /// </summary>
        public void PrepareForReport(string fileName)
        {}

        private void BuildJobSummarySection(XmlNode jobReportRoot, IJobInformationRow frontRow)
        {
            jobReportRoot.AppendChild(helper.GenerateJobInformationElement(frontRow));
        }

        private void BuildSheetSideInformationSections(XmlNode jobReportRoot, IJobInformationRow backRow, IJobInformationRow frontRow, bool hasBackSide)
        {
            // The front node is stored before BuildColorSections runs, because that method appends
            // the colors to it.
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
            // The final argument marks the side, true for the front and false for the back. Both
            // calls pass the front row's IDEParams, and the test expects the back Colors element
            // to carry that front value.
            frontElement.AppendChild(helper.GenerateColorsElement(jobId, attributes, frontRow.IDEParams, true));
            if (hasBackSide)
            {
                backElement.AppendChild(helper.GenerateColorsElement(jobId, attributes, frontRow.IDEParams, false));
            }
        }

        #region TestCase

        [TestFixture]
        public class JobReportBuilderTest
        {
            [Test]
            public void TestGenerateReport()
            {
                // Job 1 has only a front row and job 2 has both, which covers the single-sided and
                // double-sided paths.
                DBJobInformationDataSource.Rows.Clear();
                DBJobInformationDataSource.Rows.Add(new JobInformationRow(1, true, "Flyer", "ISO12647-2"));
                DBJobInformationDataSource.Rows.Add(new JobInformationRow(2, true, "Brochure", "ISO12647-2"));
                DBJobInformationDataSource.Rows.Add(new JobInformationRow(2, false, "Brochure", "GRACoL"));
                var attributes = new Set();
                attributes.Add(EAttributeType.solid);
                // Passes null for the report data source and a fresh document, so the builder's
                // helper runs without a job report data source.
                IReportBuilder builder = new JobReportBuilderFactory(new ResourceBundleJobReport())
                    .CreateReportBuilder("JobReport", new DBJobInformationDataSource(), null, new XmlDocument());
                XmlElement frontOnly = builder.GenerateReport(1, attributes);
                Assert.AreEqual("Job Report", frontOnly["JobReport_text"].InnerText);
                Assert.AreEqual("Job Summary", frontOnly["JobSummary_text"].InnerText);
                Assert.AreEqual("Flyer", frontOnly["JobName"].InnerText);
                Assert.IsNotNull(frontOnly["Front"]["Colors"]);
                Assert.IsNull(frontOnly["Back"]);
                XmlElement back = builder.GenerateReport(2, attributes)["Back"];
                Assert.AreEqual("GRACoL", back.InnerText);
                Assert.AreEqual("ISO12647-2", back["Colors"].GetAttribute("IDEParams"));
                Assert.IsNotNull(back["Colors"]["solid"]);
            }
        }

        #endregion
    }
}
