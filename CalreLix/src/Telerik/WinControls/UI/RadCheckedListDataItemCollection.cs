/*
 * Turns every add into a RadCheckedListDataItem: text is wrapped in a new checked item, and a
 * plain RadListDataItem is copied into one before it reaches the base collection. The typed
 * indexer then casts stored items back to RadCheckedListDataItem.
 */
using System.Collections.Generic;

namespace Telerik.WinControls.UI
{
	public class RadCheckedListDataItemCollection : RadListDataItemCollection
	{
		RadCheckedDropDownListElement owner;

		public RadCheckedListDataItemCollection(RadCheckedDropDownListElement owner, ListDataLayer dataLayer, RadListElement ownerListElement)
			: base(dataLayer, ownerListElement)
		{
			this.owner = owner;
		}

		public void Add(RadCheckedListDataItem item)
		{
			base.Add(item);
		}

		public override void Add(string text)
		{
			RadCheckedListDataItem item = new RadCheckedListDataItem(text);
			base.Add(item);
		}

		public void Add(string text, bool check)
		{
			RadCheckedListDataItem item = new RadCheckedListDataItem(text, check);
			base.Add(item);
		}

		public override void AddRange(IEnumerable<string> textStrings)
		{
			foreach (string val in textStrings)
			{
				// Each string is wrapped one at a time, so the base collection sees one Add per
				// string.
				base.Add(new RadCheckedListDataItem(val));
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Description("Use Add(RadCheckedListDataItem item) method instead.")]
		public override void Add(RadListDataItem item)
		{
			if (item is RadCheckedListDataItem)
			{
				base.Add(item);
			}
			else
			{
				// The caller's item is not stored itself; the copy stands in for it.
				RadCheckedListDataItem checkedItem = CreateCheckedListDataItem(item);
				base.Add(checkedItem);
			}
		}

		/// <summary>
		/// Subclasses can override this to copy more properties, or other ones, when wrapping a
		/// plain item.
		/// </summary>
		protected virtual RadCheckedListDataItem CreateCheckedListDataItem(RadListDataItem item)
		{
			// The copy always starts unchecked, whatever the source item showed.
			return new RadCheckedListDataItem(item.Text, false) {
				Value = item.Value,
				Tag = item.Tag,
				Height = item.Height,
				Image = item.Image,
				ImageAlignment = item.ImageAlignment,
				TextAlignment = item.TextAlignment,
				TextImageRelation = item.TextImageRelation,
				TextWrap = item.TextWrap,
				TextOrientation = item.TextOrientation,
			};
		}

		public new RadCheckedListDataItem this[int index]
		{
			get
			{
                // The cast throws InvalidCastException if the slot holds an item that is not a
                // RadCheckedListDataItem.
                return (RadCheckedListDataItem)base[index];
			}
			set
			{
                base[index] = value;
			}
		}
	}
}
