// Does the ATS II host's part: fills the stand-in's jobs database from the arguments, names the report, runs it.
using System;
using ATSIICore.Report;

namespace ReportHost
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                // Each argument is "id:name:front" with an optional ":back"; fewer than three
                // fields, or a non-numeric id, throws.
                string[] fields = arg.Split(':');
                int jobId = int.Parse(fields[0]);
                DBJobInformationDataSource.Rows.Add(new JobInformationRow(jobId, true, fields[1], fields[2]));
                // A fourth field adds a back-side row under the same id and job name.
                if (fields.Length > 3)
                {
                    DBJobInformationDataSource.Rows.Add(new JobInformationRow(jobId, false, fields[1], fields[3]));
                }
            }

            IReport report = new JobReport.JobReport();
            Console.WriteLine(report.GetName());
            report.Run(null);
        }
    }
}
