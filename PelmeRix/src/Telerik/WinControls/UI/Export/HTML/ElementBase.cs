/*
 * Base for HTML export elements; it holds child elements, attributes and CSS style values and
 * writes itself into a shared StringBuilder. Render emits a line break, then the start tag with
 * the attributes and a style attribute folded in, then each child's Render in collection order,
 * then the end tag, so nesting in the output follows the element tree. Subclasses supply the tag
 * text.
 */
using System;
using System.Text;
using System.Collections;

namespace Telerik.WinControls.UI.Export.HTML
{
	public abstract class ElementBase : IElement
	{
        private IElementsCollection _innerElements;
        private IAttributesCollection _attributes;
        private IStyleValuesCollection _styles;

        protected ElementBase() : this(new ElementsCollection(), new AttributesCollection(), new StyleValuesCollection()) { }

        public ElementBase(IElementsCollection elements, IAttributesCollection attributes, IStyleValuesCollection styles)
        {
            this._innerElements = elements;
            this._attributes = attributes;
            this._styles = styles;
		}

        /// <summary>
        /// When no styles collection exists, the given one is adopted by reference. Otherwise its
        /// entries are added one by one through IDictionary.Add, and a null argument then throws
        /// NullReferenceException in the foreach.
        /// </summary>
        public virtual void SetStyles(IStyleValuesCollection styleValues)
        {
            if (this._styles == null)
            {
                this._styles = styleValues;
                return;
            }

            foreach (DictionaryEntry de in styleValues)
            {
                ((IDictionary)this._styles).Add(de.Key, de.Value);
            }
        }

        public virtual IAttributesCollection Attributes
        {
            get
            {
                return this._attributes;
            }
        }

		public virtual IStyleValuesCollection Styles
		{
			get
            {
                return this._styles;
			}
		}

        public virtual void Render(StringBuilder sb)
        {
            sb.AppendLine();
            AppendAttributes(sb);
            
            RenderChildElements(sb);
			
            sb.Append(this.EndTag);
        }

        protected virtual void RenderChildElements(StringBuilder sb)
        {
            foreach (IElement e in this._innerElements)
            {
                e.Render(sb);
            }
        }

        protected virtual void AppendAttributes(StringBuilder sb)
		{
            StringBuilder attributesBuilder = new StringBuilder();

            foreach (DictionaryEntry de in this._attributes)
            {
                // Keys are cast to string, and a null or whitespace-only key is skipped rather
                // than written as an empty attribute name.
                if (de.Key != null && ((string)de.Key).Trim().Length > 0)
                {
                    attributesBuilder.AppendFormat(" {0}=\"{1}\"", de.Key, de.Value);
                }
            }

            StringBuilder styleBuilder = new StringBuilder();
            foreach (DictionaryEntry de in this._styles)
            {
                if (de.Key != null && ((string)de.Key).Trim().Length > 0)
                {
                    // Each style ends in a semicolon with nothing between entries, so color red
                    // and width 10px give color: red;width: 10px;.
                    styleBuilder.AppendFormat("{0}: {1};", de.Key, de.Value);
                }
            }

            if (styleBuilder.Length > 0)
            {
                attributesBuilder.AppendFormat(" style=\"{0}\"", styleBuilder.ToString());
            }

            // StartTag serves as a format string whose {0} receives the attribute text. For
            // example, a StartTag of <td{0}> with one class attribute yields <td class="x">, and a
            // StartTag without {0} drops the attributes.
            sb.AppendFormat(this.StartTag, attributesBuilder);
		}

        protected abstract string StartTag { get; }
        protected abstract string EndTag { get; }
	}
}
