/*
 * A text box element that turns off vertical stretching after every multiline change and is themed
 * like a plain RadTextBoxElement.
 */
using System;

namespace Telerik.WinControls.UI
{
	public class ChatInputTextBoxElement : RadTextBoxElement
	{
		protected override void OnMultilineChanged(EventArgs e)
		{
			base.OnMultilineChanged(e);

			this.StretchVertically = false;
		}

		protected override Type ThemeEffectiveType
		{
			get
			{
				return typeof(RadTextBoxElement);
			}
		}
	}
}
