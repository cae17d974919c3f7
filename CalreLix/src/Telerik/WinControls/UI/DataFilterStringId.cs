/*
 * Defines the string keys under which the data filter's localized texts are looked up: logical
 * operator names, null texts for the field and value editors, add-new button captions, the dialog
 * title and buttons, an error dialog for adding nodes, and one key per filter function.
 */
namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Being const, these values are copied at compile time into every assembly that uses them, so
    /// changing a value requires rebuilding those assemblies.
    /// </summary>
    public static class DataFilterStringId
    {
        public const string LogicalOperatorAnd = "LogicalOperatorAnd";
        public const string LogicalOperatorOr = "LogicalOperatorOr";
        public const string LogicalOperatorDescription = "LogicalOperatorDescription";

        public const string FieldNullText = "FieldNullText";
        /// <summary>
        /// The key differs from the constant's name; lookups use the value, so a string provider
        /// must be keyed on ValueElementNullText.
        /// </summary>
        public const string ValueNullText = "ValueElementNullText";
        public const string AddNewButtonText = "AddNewButtonText";
        public const string AddNewButtonExpression = "AddNewButtonExpression";
        public const string AddNewButtonGroup = "AddNewButtonGroup";

        public const string DialogTitle = "DialogTitle";
        public const string DialogOKButton = "DialogOKButton";
        public const string DialogCancelButton = "DialogCancelButton";
        public const string DialogApplyButton = "DialogApplyButton";

        public const string ErrorAddNodeDialogTitle = "ErrorAddNodeDialogTitle";
        public const string ErrorAddNodeDialogText = "ErrorAddNodeDialogText";

        /// <summary>
        /// The key is FilterFunctionsBetween, with the plural prefix, unlike the constant name; any
        /// string provider must use this exact value.
        /// </summary>
        public const string FilterFunctionBetween = "FilterFunctionsBetween";
        public const string FilterFunctionContains = "FilterFunctionContains";
        public const string FilterFunctionDoesNotContain = "FilterFunctionDoesNotContain";
        public const string FilterFunctionIsContainedIn = "FilterFunctionIsContainedIn";
        public const string FilterFunctionIsNotContainedIn = "FilterFunctionIsNotContainedIn";
        public const string FilterFunctionEndsWith = "FilterFunctionEndsWith";
        public const string FilterFunctionEqualTo = "FilterFunctionEqualTo";
        public const string FilterFunctionGreaterThan = "FilterFunctionGreaterThan";
        public const string FilterFunctionGreaterThanOrEqualTo = "FilterFunctionGreaterThanOrEqualTo";
        public const string FilterFunctionIsEmpty = "FilterFunctionIsEmpty";
        public const string FilterFunctionIsNull = "FilterFunctionIsNull";
        public const string FilterFunctionLessThan = "FilterFunctionLessThan";
        public const string FilterFunctionLessThanOrEqualTo = "FilterFunctionLessThanOrEqualTo";
        public const string FilterFunctionNoFilter = "FilterFunctionNoFilter";
        public const string FilterFunctionNotBetween = "FilterFunctionNotBetween";
        public const string FilterFunctionNotEqualTo = "FilterFunctionNotEqualTo";
        public const string FilterFunctionNotIsEmpty = "FilterFunctionNotIsEmpty";
        public const string FilterFunctionNotIsNull = "FilterFunctionNotIsNull";
        public const string FilterFunctionStartsWith = "FilterFunctionStartsWith";
        /// <summary>
        /// Like FilterFunctionBetween, this key uses the plural FilterFunctions prefix rather than
        /// the constant's name.
        /// </summary>
        public const string FilterFunctionCustom = "FilterFunctionsCustom";
    }
}
