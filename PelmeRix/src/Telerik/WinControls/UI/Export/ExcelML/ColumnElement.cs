/*
 * Gives ElementBase the Column start tag, with a {0} placeholder to fill, and its end tag.
 */
namespace Telerik.WinControls.UI.Export.ExcelML
{
    public class ColumnElement : ElementBase
    {
        protected override string StartTag
        {

            get { return "<Column{0}>"; }
        }

        protected override string EndTag
        {
            get { return "</Column>"; }
        }
    }
}
