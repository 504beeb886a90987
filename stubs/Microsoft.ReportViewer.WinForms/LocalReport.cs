// Stand-in for Microsoft.Reporting.WinForms.LocalReport (see ReportViewer.cs): it checks the
// parameters and data sources against the definition and lays out their values as plain text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public class LocalReport
    {
        private XDocument _definition;
        private readonly Dictionary<string, string> _parameters = new Dictionary<string, string>();

        public List<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
        /// <summary>
        /// This stub stores the flag and never reads it, whereas the real LocalReport uses it to
        /// allow or refuse images referenced by path or URL.
        /// </summary>
        public bool EnableExternalImages { get; set; }

        public void LoadReportDefinition(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException(nameof(stream), "The report definition was not found.");
            _definition = XDocument.Load(stream);
            _parameters.Clear();
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            var declared = Elements("ReportParameter").Select(p => (string)p.Attribute("Name")).ToList();
            foreach (var parameter in parameters)
            {
                if (!declared.Contains(parameter.Name))
                    throw new ArgumentException($"The report parameter '{parameter.Name}' is not declared in the report definition.");
                _parameters[parameter.Name] = parameter.Value;
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            // Only PDF is accepted and deviceInfo is ignored here, while the real LocalReport also
            // renders formats such as Excel, Word and images, and reads page settings from
            // deviceInfo.
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase))
                throw new NotSupportedException($"Rendering to {format} is not supported.");
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return Pdf(LayOut());
        }

        /// <summary>
        /// Writes each declared parameter and each data set's field values as lines of text,
        /// whereas the real LocalReport draws the report's own layout of text boxes, tables and
        /// images.
        /// </summary>
        internal List<string> LayOut()
        {
            if (_definition == null) throw new InvalidOperationException("No report definition has been loaded.");
            var lines = Elements("ReportParameter")
                .Select(p => (string)p.Attribute("Name"))
                .Select(name => name + ": " + (_parameters.TryGetValue(name, out var value) ? value : ""))
                .ToList();
            foreach (var dataSet in Elements("DataSet"))
            {
                var name = (string)dataSet.Attribute("Name");
                var source = DataSources.FirstOrDefault(d => d.Name == name)
                    ?? throw new InvalidOperationException($"A data source instance has not been supplied for the data source '{name}'.");
                var fields = dataSet.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).ToList();
                foreach (var row in Rows(source.Value))
                    lines.Add(string.Join("  ", fields.Select(field => Format(row(field)))));
            }
            return lines;
        }

        private IEnumerable<XElement> Elements(string localName)
        {
            return _definition.Descendants().Where(e => e.Name.LocalName == localName);
        }

        private static IEnumerable<Func<string, object>> Rows(object value)
        {
            if (value is DataTable table)
            {
                foreach (DataRow row in table.Rows)
                    yield return field => table.Columns.Contains(field) ? row[field] : null;
            }
            else if (value is IEnumerable items)
            {
                foreach (var item in items)
                    yield return field => item?.GetType().GetProperty(field)?.GetValue(item);
            }
        }

        private static string Format(object value)
        {
            if (value is byte[] bytes) return $"[image, {bytes.Length} bytes]";
            return value == null || value is DBNull ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A minimal PDF: A4 pages of Helvetica text lines, long lines wrapped.
        /// </summary>
        private static byte[] Pdf(List<string> lines)
        {
            const int width = 95, perPage = 60;
            var wrapped = new List<string>();
            foreach (var line in lines)
            {
                for (int i = 0; i < line.Length; i += width)
                    wrapped.Add(line.Substring(i, Math.Min(width, line.Length - i)));
                if (line.Length == 0) wrapped.Add("");
            }
            int pageCount = Math.Max(1, (wrapped.Count + perPage - 1) / perPage);

            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pageCount).Select(i => $"{4 + 2 * i} 0 R")) + $"] /Count {pageCount} >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            for (int page = 0; page < pageCount; page++)
            {
                var content = new StringBuilder("BT /F1 9 Tf 12 TL 40 800 Td\n");
                foreach (var line in wrapped.Skip(page * perPage).Take(perPage))
                    content.Append('(').Append(Escape(line)).Append(") Tj T*\n");
                content.Append("ET");
                objects.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * page} 0 R >>");
                objects.Add($"<< /Length {content.Length} >>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objects.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.GetEncoding("ISO-8859-1").GetBytes(pdf.ToString());
        }

        private static string Escape(string line)
        {
            var sb = new StringBuilder();
            foreach (var c in line)
            {
                if (c == '\\' || c == '(' || c == ')') sb.Append('\\');
                sb.Append(c > 255 ? '?' : c);
            }
            return sb.ToString();
        }
    }
}
