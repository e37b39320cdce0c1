using System;
using System.Collections.Generic;
using System.Xml;

namespace TelveDex
{
    /// <summary>
    /// A sub-heading of a report description and the questions under it.
    /// </summary>
    public class ReportSection
    {
        public string title;
        public List<ReportQuestion> questionsInOrder = new List<ReportQuestion>();

        public ReportSection(ReportDescription reportDescription, XmlElement sectionElement)
        {
            this.title = sectionElement.GetAttribute("title");

            foreach (XmlElement questionElement in sectionElement.SelectNodes("question"))
            {
                this.questionsInOrder.Add(new ReportQuestion(reportDescription, this, questionElement));
            }
        }

        /// <summary>
        /// True when any of its questions holds a value in the report.
        /// </summary>
        public bool populatedInInspectionReport(InspectionReport inspectionReport)
        {
            foreach (ReportQuestion question in this.questionsInOrder)
            {
                if (question.populatedInInspectionReport(inspectionReport))
                    return true;
            }
            return false;
        }
    }
}
