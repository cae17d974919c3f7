/*
 * Delegate type that handlers of the expression editor form created event must match.
 */
namespace Telerik.WinControls.UI
{
    public delegate void ExpressionEditorFormCreatedEventHandler(object sender, ExpressionEditorFormCreatedEventArgs e);
}
