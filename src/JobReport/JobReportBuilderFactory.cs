/*
 * Creates a JobReportBuilder for each request, giving each one a new ReportBuilderHelper bound to
 * the supplied document and resources, with its own averager and calculator.
 */
using System.Xml;
using ATSIICore;
using ATSIICore.Report;
using Report;
using XRite.Localization;

namespace JobReport
{
    public class JobReportBuilderFactory : IReportBuilderFactory
    {
        private readonly IResourceBundle resources;

        public JobReportBuilderFactory(IResourceBundle resources)
        {
            this.resources = resources;
        }

        public IReportBuilder CreateReportBuilder(string reportFilename,
            DBJobInformationDataSource jobInformationDataSource,
            IDBJobReportDataSource jobReportDataSource,
            XmlDocument xmlDocument)
        {
            // Every call builds new helper, averager and calculator objects, so builders share no
            // calculation state.
            return new JobReportBuilder(
                new ReportBuilderHelper(xmlDocument, resources, jobReportDataSource,
                                        new JobColorResultsAverager(), new JobColorResultCalculator()),
                resources,
                jobInformationDataSource,
                xmlDocument);
        }

        public string ReportPrefix
        {
            // The job report adds no prefix.
            get { return string.Empty; }
        }
    }
}
