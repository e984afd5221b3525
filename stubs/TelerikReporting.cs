// Stand-in for Telerik Reporting (a report renderer, not available here): only the members this
// site uses. Report definitions keep their layout settings but nothing draws them; rendering raises
// the report's NeedDataSource and returns the rows it computed as a plain-text (JSON) document.

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType
    {
        Inch,
        Point
    }

    /// <summary>A length with its unit, e.g. Unit.Inch(0.5) or Unit.Point(38).</summary>
    public struct Unit
    {
        public Unit(double value, UnitType type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }
        public UnitType Type { get; }

        public static Unit Inch(double value) => new Unit(value, UnitType.Inch);
        public static Unit Point(double value) => new Unit(value, UnitType.Point);

        public override string ToString() =>
            Value.ToString("R", System.Globalization.CultureInfo.InvariantCulture) + (Type == UnitType.Inch ? "in" : "pt");
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y)
        {
            X = x;
            Y = y;
        }

        public Unit X { get; }
        public Unit Y { get; }
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height)
        {
            Width = width;
            Height = height;
        }

        public Unit Width { get; }
        public Unit Height { get; }
    }

    public struct MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public Unit Left { get; }
        public Unit Right { get; }
        public Unit Top { get; }
        public Unit Bottom { get; }
    }

    public enum HorizontalAlign
    {
        Left,
        Center,
        Right,
        Justify
    }

    public enum VerticalAlign
    {
        Top,
        Middle,
        Bottom
    }

    public class FontSettings
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Underline { get; set; }
        public string Name { get; set; }
        public Unit Size { get; set; }
    }

    public class Padding
    {
        public Unit Left { get; set; }
        public Unit Right { get; set; }
    }

    public class Style
    {
        public System.Drawing.Color BackgroundColor { get; set; }
        public FontSettings Font { get; } = new FontSettings();
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public Padding Padding { get; } = new Padding();
    }

    public class FormattingRule
    {
        public List<Filter> Filters { get; } = new List<Filter>();
        public bool StopIfTrue { get; set; }
        public Style Style { get; } = new Style();
    }

    public interface ISelector
    {
    }

    /// <summary>Selects report items of the given type.</summary>
    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    public class StyleRule
    {
        public List<ISelector> Selectors { get; } = new List<ISelector>();
        public Style Style { get; } = new Style();
    }
}

namespace Telerik.Reporting
{
    using Telerik.Reporting.Drawing;

    public enum PageBreak
    {
        None,
        Before,
        After,
        BeforeAndAfter
    }

    public enum FilterOperator
    {
        Equal,
        NotEqual,
        GreaterThan,
        GreaterOrEqual,
        LessThan,
        LessOrEqual,
        Like,
        NotLike
    }

    /// <summary>A condition such as ("= Fields.Change.LENGTH", GreaterThan, "=6").</summary>
    public class Filter
    {
        public Filter(string expression, FilterOperator @operator, string value)
        {
            Expression = expression;
            Operator = @operator;
            Value = value;
        }

        public string Expression { get; }
        public FilterOperator Operator { get; }
        public string Value { get; }
    }

    public abstract class ReportItemBase
    {
        public string Name { get; set; }
        public Style Style { get; } = new Style();
    }

    public abstract class TextItemBase : ReportItemBase
    {
        public bool CanGrow { get; set; }
        public bool TextWrap { get; set; }
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public Unit Height => Size.Height;
        public string Value { get; set; }
        public List<FormattingRule> ConditionalFormatting { get; } = new List<FormattingRule>();
    }

    public class TextBox : TextItemBase
    {
    }

    public class HtmlTextBox : TextItemBase
    {
    }

    public class DetailSection : ReportItemBase
    {
        public Unit Height { get; set; }
        public List<ReportItemBase> Items { get; } = new List<ReportItemBase>();
        public PageBreak PageBreak { get; set; }
    }

    public class PageSettings
    {
        public bool Landscape { get; set; }
        public MarginsU Margins { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; }
    }

    /// <summary>A report definition. Subclasses fill it in their InitializeComponent.</summary>
    public class Report : ReportItemBase, ISupportInitialize
    {
        public List<ReportItemBase> Items { get; } = new List<ReportItemBase>();
        public PageSettings PageSettings { get; } = new PageSettings();
        public List<StyleRule> StyleSheet { get; } = new List<StyleRule>();
        public Unit Width { get; set; }
        public object DataSource { get; set; }

        /// <summary>Raised when the report is processed, with the processing-time
        /// Telerik.Reporting.Processing.Report as the sender.</summary>
        public event EventHandler NeedDataSource;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }

        internal void RaiseNeedDataSource(Processing.Report processingReport)
        {
            NeedDataSource?.Invoke(processingReport, EventArgs.Empty);
        }
    }
}

namespace Telerik.Reporting.Processing
{
    /// <summary>The processing-time instance of a report definition.</summary>
    public class Report
    {
        internal Report(Telerik.Reporting.Report definition)
        {
            ItemDefinition = definition;
        }

        public Telerik.Reporting.Report ItemDefinition { get; }
        public object DataSource { get; set; }
    }

    public class RenderingResult
    {
        internal RenderingResult(byte[] documentBytes, string mimeType)
        {
            DocumentBytes = documentBytes;
            MimeType = mimeType;
        }

        public byte[] DocumentBytes { get; }
        public string MimeType { get; }
    }

    public class ReportProcessor
    {
        // How many object levels below a row are opened: a row's scalar members, and the scalar
        // members of the objects (or collections of objects) it holds, are written; anything
        // deeper is not even read, so Entity Framework entities do not lazy-load object graphs.
        private const int MaxObjectDepth = 1;

        /// <summary>
        /// Processes the report and returns its rows as UTF-8 text, one indented JSON value per row.
        /// The format argument is accepted but every document is plain text. Exceptions thrown by
        /// the report's NeedDataSource handler reach the caller unchanged.
        /// </summary>
        public RenderingResult RenderReport(string format, Telerik.Reporting.Report report, Hashtable deviceInfo)
        {
            if (report == null)
                throw new ArgumentNullException(nameof(report));

            var processing = new Report(report);
            report.RaiseNeedDataSource(processing);
            object data = processing.DataSource ?? report.DataSource;

            var text = new StringBuilder();
            foreach (object row in Rows(data))
            {
                JToken token = ToToken(row, MaxObjectDepth);
                text.Append(token.ToString(Formatting.Indented)).Append('\n');
            }
            return new RenderingResult(new UTF8Encoding(false).GetBytes(text.ToString()), "text/plain");
        }

        private static IEnumerable<object> Rows(object data)
        {
            if (data == null)
                yield break;
            if (data is IEnumerable items && !(data is string))
            {
                foreach (object item in items)
                    yield return item;
            }
            else
            {
                yield return data;
            }
        }

        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(TimeSpan)
                || type == typeof(Guid) || type == typeof(byte[]);
        }

        // depth counts the object levels that may still be opened below this value; a property
        // whose declared type is not scalar is read only while depth allows it.
        private static JToken ToToken(object value, int depth)
        {
            if (value == null)
                return JValue.CreateNull();
            Type type = value.GetType();
            if (IsScalar(type))
                return JToken.FromObject(value);

            if (value is IEnumerable items)
            {
                var array = new JArray();
                foreach (object item in items)
                    array.Add(ToToken(item, depth));
                return array;
            }

            var obj = new JObject();
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                if (IsScalar(property.PropertyType))
                    obj[property.Name] = ToToken(Read(property, value), depth);
                else if (depth > 0)
                    obj[property.Name] = ToToken(Read(property, value), depth - 1);
            }
            return obj;
        }

        // A getter's own exception (e.g. a failed lazy load) is rethrown as it is.
        private static object Read(PropertyInfo property, object target)
        {
            try
            {
                return property.GetValue(target);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }
    }
}
