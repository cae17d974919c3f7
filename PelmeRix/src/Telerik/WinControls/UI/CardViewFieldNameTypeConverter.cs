/*
 * Supplies a fixed drop-down list of field names for a card view item's property, taken from the
 * list view element of the RadCardView that hosts the item's element tree, with an empty entry
 * first.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace Telerik.WinControls.UI
{
    public class CardViewFieldNameTypeConverter : TypeConverter
    {
        #region Overrides

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive means only the listed names are accepted, not free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            List<string> fieldNames = new List<string>();

            // Only instances that are both ICardViewBoundItem and LayoutControlItemBase get names;
            // anything else yields an empty list.
            LayoutControlItemBase wrapper = context.Instance is ICardViewBoundItem ? context.Instance as LayoutControlItemBase : null;
            if (wrapper != null && wrapper.ElementTree != null && wrapper.ElementTree.Control != null && wrapper.ElementTree.Control.Parent != null &&
                wrapper.ElementTree.Control.Parent is RadCardView)
            {
                RadCardView cardView = wrapper.ElementTree.Control.Parent as RadCardView;
                CardListViewElement viewElement = cardView.CardViewElement.ViewElement as CardListViewElement;
                if (viewElement != null)
                {
                    // The empty string is added only when a view element exists, ahead of the
                    // view's field names.
                    fieldNames.Add(string.Empty);
                    foreach (KeyValuePair<string, Type> pair in viewElement.GetFieldNames())
                    {
                        fieldNames.Add(pair.Key);
                    }
                }
            }

            // If no hosting RadCardView or list view element is found, the collection is empty.
            return new TypeConverter.StandardValuesCollection(fieldNames);
        }

        #endregion
    }
}
