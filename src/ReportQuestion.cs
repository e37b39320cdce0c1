/*
 * Reads one question element's attributes and answer children into fields and keeps links to its
 * description and section. ReportSection builds each question and asks populatedInInspectionReport
 * whether the report holds a value for it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace TelveDex
{
    /// <summary>
    /// One question of a report section: a "Text" field with its quick answers, or an
    /// "ImageGroup" of four pictures stored under variable + "1" to "4".
    /// </summary>
    public class ReportQuestion
    {
        public string type;
        public string variable;
        public string description;
        public int lines;
        public List<string> answers = new List<string>();

        public ReportDescription reportDescription;
        public ReportSection reportSection;

        public ReportQuestion(ReportDescription reportDescription, ReportSection reportSection, XmlElement questionElement)
        {
            this.reportDescription = reportDescription;
            this.reportSection = reportSection;

            // GetAttribute returns an empty string for a missing attribute, so these three fields
            // are never null.
            this.type = questionElement.GetAttribute("type");
            this.variable = questionElement.GetAttribute("variable");
            this.description = questionElement.GetAttribute("description");

            // A question without a lines attribute gets a one-line field.
            this.lines = 1;
            if (questionElement.HasAttribute("lines"))
                this.lines = Convert.ToInt32(questionElement.GetAttribute("lines"));

            foreach (XmlElement answerElement in questionElement.SelectNodes("answer"))
            {
                this.answers.Add(answerElement.InnerText);
            }
        }

        public bool populatedInInspectionReport(InspectionReport inspectionReport)
        {
            if (this.type == "ImageGroup")
            {
                // With variable "pic" this checks pic1, pic2, pic3 and pic4, stopping at the first
                // one with a value.
                for (int i = 1; i <= 4; i++)
                {
                    if (inspectionReport.getFieldValue(this.variable + i) != null)
                        return true;
                }
                return false;
            }

            // Any other type counts as populated when its value is not null, so an empty string
            // still counts.
            return inspectionReport.getFieldValue(this.variable) != null;
        }
    }
}
