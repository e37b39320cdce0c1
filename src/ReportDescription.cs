using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TelveDex
{
    /// <summary>
    /// One report part (a heading on the main form and a printed section), read from a
    /// ReportDescription_*.xml file in the program's folder.
    /// </summary>
    public class ReportDescription
    {
        public string title;
        public string subtitle;
        public string description;
        public List<ReportSection> sectionsInOrder = new List<ReportSection>();

        public ReportDescription(string fileName)
        {
            XmlDocument document = new XmlDocument();
            document.Load(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), fileName));

            XmlElement root = document.DocumentElement;
            this.title = root.GetAttribute("title");
            this.subtitle = root.GetAttribute("subtitle");
            this.description = root.GetAttribute("description");

            foreach (XmlElement sectionElement in root.SelectNodes("section"))
            {
                this.sectionsInOrder.Add(new ReportSection(this, sectionElement));
            }
        }

        /// <summary>
        /// True when any question of any section holds a value in the report.
        /// </summary>
        public bool populatedInInspectionReport(InspectionReport inspectionReport)
        {
            foreach (ReportSection section in this.sectionsInOrder)
            {
                if (section.populatedInInspectionReport(inspectionReport))
                    return true;
            }
            return false;
        }
    }
}
