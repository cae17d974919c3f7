/*
 * Hosts a RadTimeSpanPickerElement inside a Windows Forms control and exposes the element's value,
 * range, format, step and popup settings as designer-visible properties, nearly all of which read
 * and write straight through to the element. CreateChildItems builds the element and keeps it in a
 * field. The constructor then subscribes to the element's text and focus notifications so the
 * control can raise its own TextChanged, GotFocus and LostFocus, and Dispose removes those
 * subscriptions. ValueChanged, the key events and the popup events store their handlers on the
 * element. Theme overrides copy the control's BackColor and ForeColor onto the element for every
 * visual state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Telerik.WinControls.Design;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Localization;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents the RadTimeSpanPicker view containing the editor primitive and spin buttons.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("ValueChanged")]
    [TelerikToolboxCategory("Editors")]
    [System.ComponentModel.LicenseProviderAttribute(typeof(Telerik.Licensing.TelerikLicenseProvider))]
	public class RadTimeSpanPicker : RadEditorControl
    {
        /// <summary>
        /// Set once in CreateChildItems from CreateTimeSpanElement; every property, event and theme
        /// override of this control dereferences it, so it must exist before any of them is used.
        /// </summary>
        private RadTimeSpanPickerElement timeSpanPickerElement;
        /// <summary>
        /// Text last reported through OnTextChanged; it starts empty, so the first non-empty text
        /// coming from the element raises TextChanged.
        /// </summary>
        private string oldText = string.Empty;

        /// <summary>
        /// Initializes a new instance of the RadTimeSpanPicker class.
        /// </summary>
        public RadTimeSpanPicker()
        {
            // Matches the DefaultValue(true) declared on the AutoSize override, so the designer
            // does not serialize the starting value.
            this.AutoSize = true;
            // The container itself is not a tab stop but stays selectable; WndProc hands incoming
            // focus on to the hosted text box.
            this.TabStop = false;
            this.SetStyle(ControlStyles.Selectable, true);
            // WireEvents dereferences TimeSpanPickerElement and its masked edit box, so both must
            // already exist when the constructor body runs.
            this.WireEvents();
        }

        /// <summary>
        /// Creates the child items for control
        /// </summary>
        protected override void CreateChildItems(RadElement parent)
        {
            // Base items are created first, and the picker element is then added to the given
            // parent.
            base.CreateChildItems(parent);
            this.timeSpanPickerElement = this.CreateTimeSpanElement();
            parent.Children.Add(this.timeSpanPickerElement);
        }

        /// <summary>
        /// Overridde it to provide custom RadTimeSpanPickerElement
        /// </summary>
        protected virtual RadTimeSpanPickerElement CreateTimeSpanElement()
        {
            // Called once from CreateChildItems; an override can return a derived element, and
            // every property and event of this control then routes to that instance.
            return new RadTimeSpanPickerElement();
        }

        /// <summary>
        /// Disconnects the handlers from element and disposes other other resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Handlers are removed before base disposal so the element no longer calls back into
            // this control while it is being torn down.
            this.UnwireEvents();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Subscribes to the element's TextChanged and the inner text box item's focus events; each
        /// call adds another subscription, so calls must stay paired with UnwireEvents.
        /// </summary>
        protected internal void WireEvents()
        {
            this.TimeSpanPickerElement.TextChanged += this.MaskEditBoxElement_TextChanged;
            this.TimeSpanPickerElement.MaskedEditBox.TextBoxItem.LostFocus += this.TextBoxItem_LostFocus;
            this.TimeSpanPickerElement.MaskedEditBox.TextBoxItem.GotFocus += this.TextBoxItem_GotFocus;
        }

        /// <summary>
        /// Removes exactly the three handlers that WireEvents added.
        /// </summary>
        protected internal void UnwireEvents()
        {
            this.TimeSpanPickerElement.TextChanged -= this.MaskEditBoxElement_TextChanged;
            this.TimeSpanPickerElement.MaskedEditBox.TextBoxItem.LostFocus -= this.TextBoxItem_LostFocus;
            this.TimeSpanPickerElement.MaskedEditBox.TextBoxItem.GotFocus -= this.TextBoxItem_GotFocus;
        }

        /// <summary>
        /// Gets the RadTimeSpanPicker element which represents the visual appearance of the RadTimeSpanPicker control.
        /// </summary>
        [Browsable(false)]
        public RadTimeSpanPickerElement TimeSpanPickerElement
        {
            get
            {
                return this.timeSpanPickerElement;
            }
        }

        /// <summary>
        /// Returns the element's popup content, the part that holds the value components.
        /// </summary>
        [Browsable(false)]
        public ITimeSpanPickerContentElement PopupContentElement
        {
            get
            {
                return this.TimeSpanPickerElement.PopupContentElement;
            }
        }

        #region Overrides

        protected override Size DefaultSize
        {
            get
            {
                // The 100 by 20 base size is passed through GetDpiScaledSize so the initial size
                // follows display scaling.
                return GetDpiScaledSize(new Size(100, 20));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control resizes itself to accommodate its contents.
        /// </summary>
        [Category("Layout")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override bool AutoSize
        {
            // Only re-declares the base property so the designer attributes above, including
            // DefaultValue(true), apply; both accessors pass straight through.
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }

        #endregion Overrides

        #region Properties

        [Description("Gets or sets the current culture associated to the RadTimeSpanPicker")]
        [Category("Behavior")]
        public CultureInfo Culture
        {
            get
            {
                return this.TimeSpanPickerElement.Culture;
            }
            set
            {
                // The comparison is by reference, so assigning an equal but separate CultureInfo
                // instance still replaces the element's culture and raises the Culture
                // notification, while assigning the same instance does nothing.
                if (!object.ReferenceEquals(value, this.TimeSpanPickerElement.Culture))
                {
                    this.TimeSpanPickerElement.Culture = value;
                    this.OnNotifyPropertyChanged("Culture");
                }
            }
        }

        /// <summary>
        /// Forwarded to the element without a property-changed notification.
        /// </summary>
        [Description("Gets or sets a value indicating how the users will edit the TimeSpan value.")]
        [DefaultValue(typeof(TimeSpanEditMode), "Combined")]
        public TimeSpanEditMode EditMode
        {
            get
            {
                return this.TimeSpanPickerElement.EditMode;
            }
            set
            {
                this.TimeSpanPickerElement.EditMode = value;
            }
        }


        [Description("Gets or sets the days step used when modifying the value.")]
        [DefaultValue(1)]
        public int DaysStep
        {
            get
            {
                return this.TimeSpanPickerElement.DaysStep;
            }
            set
            {
                // Steps below 1 throw ArgumentException before the element is touched, so zero or
                // negative steps never reach it, while 1 is accepted; HoursStep, MinutesStep,
                // SecondsStep and MillisecondsStep apply the same check.
                if (value < 1)
                {
                    throw new ArgumentException(string.Format("'{0}' is not valid. Provide value larger than '1'", value));
                }

                this.TimeSpanPickerElement.DaysStep = value;
                this.OnNotifyPropertyChanged("DaysStep");
            }
        }

        [DefaultValue(1)]
        [Description("Gets or sets the hours step used when modifying the value.")]
        public int HoursStep
        {
            get
            {
                return this.TimeSpanPickerElement.HoursStep;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException(string.Format("'{0}' is not valid. Provide value larger than '1'", value));
                }

                this.TimeSpanPickerElement.HoursStep = value;
                this.OnNotifyPropertyChanged("HoursStep");
            }
        }

        [DefaultValue(1)]
        [Description("Gets or sets the minutes step used when modifying the value.")]
        public int MinutesStep
        {
            get
            {
                return this.TimeSpanPickerElement.MinutesStep;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException(string.Format("'{0}' is not valid. Provide value larger than '1'", value));
                }

                this.TimeSpanPickerElement.MinutesStep = value;
                this.OnNotifyPropertyChanged("MinutesStep");
            }
        }

        [DefaultValue(1)]
        [Description("Gets or sets the seconds step used when modifying the value.")]
        public int SecondsStep
        {
            get
            {
                return this.TimeSpanPickerElement.SecondsStep;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException(string.Format("'{0}' is not valid. Provide value larger than '1'", value));
                }

                this.TimeSpanPickerElement.SecondsStep = value;
                this.OnNotifyPropertyChanged("SecondsStep");
            }
        }


        /// <summary>
        /// Unlike the other step properties, the declared default here is 5.
        /// </summary>
        [DefaultValue(5)]
        [Description("Gets or sets the milliseconds step used when modifying the value.")]
        public int MillisecondsStep
        {
            get
            {
                return this.TimeSpanPickerElement.MillisecondsStep;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException(string.Format("'{0}' is not valid. Provide value larger than '1'", value));
                }

                this.TimeSpanPickerElement.MillisecondsStep = value;
                this.OnNotifyPropertyChanged("MillisecondsStep");
            }
        }


        [Description("Gets or sets a value indicating whether the contents of the TextBox control can be changed.")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return this.TimeSpanPickerElement.ReadOnly;
            }
            set
            {                
                // The value is forwarded and the notification raised on every assignment, even
                // when the value is unchanged.
                this.TimeSpanPickerElement.ReadOnly = value;
                this.OnNotifyPropertyChanged("ReadOnly");
            }
        }

        /// <summary>
        /// Gets or set a value indicating whether end users can set the value to NULL.
        /// </summary>
        [DefaultValue(false)]
        [Description("Gets or set a value indicating whether end users can set the value to NULL.")]
        public virtual bool EnableNullValueInput
        {
            get
            {
                return this.TimeSpanPickerElement.EnableNullValueInput;
            }
            set
            {
                // Virtual so a derived control can change how it is stored; the flag lives on the
                // element and no notification is raised here.
                this.TimeSpanPickerElement.EnableNullValueInput = value;
            }
        }

        /// <summary>
        /// Gets or sets the text that is displayed when RadTimeSpanPicker has no text set.
        /// </summary>
        [Category("Behavior")]
        [Description("Gets or sets the text that is displayed when RadTimeSpanPicker has no text set.")]
        [Telerik.WinControls.Design.RadDescription("NullText", typeof(RadTextBoxItem))]
        [Telerik.WinControls.Design.RadDefaultValue("NullText", typeof(RadTextBoxItem))]
        [Localizable(true)]
        public string NullText
        {
            get
            {
                return this.TimeSpanPickerElement.NullText;
            }
            set
            {
                this.TimeSpanPickerElement.NullText = value;
                this.OnNotifyPropertyChanged("NullText");
            }
        }
 
        /// <summary>
        /// Gets or sets the TimeSpan value assigned to the control.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Gets or sets the time value assigned to the control.")]
        [RefreshProperties(RefreshProperties.All)]
        [Bindable(true)]
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        public TimeSpan? Value
        {
            get
            {
                // A null on the element becomes a null TimeSpan?; any other value is cast, so the
                // element must hold a TimeSpan whenever it is not null.
                if (this.TimeSpanPickerElement.Value == null)
                {
                    return null;
                }

                return (TimeSpan)this.TimeSpanPickerElement.Value;
            }
            set
            {
                this.TimeSpanPickerElement.Value = value;
                // Raised on every assignment, including null and unchanged values.
                this.OnNotifyPropertyChanged("Value");
            }
        }


        /// <summary>
        /// Gets or sets the Minimal TimeSpan value assigned to the control.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Gets or sets the Minimal TimeSpan value assigned to the control.")]
        [DefaultValue(typeof(TimeSpan), "00:00:00")]
        public TimeSpan MinValue
        {
            get
            {
                return this.TimeSpanPickerElement.MinValue;
            }
            set
            {
                this.TimeSpanPickerElement.MinValue = value;
            }
        }


        /// <summary>
        /// Gets or sets the Maximal TimeSpan value assigned to the control.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Gets or sets the Maximal TimeSpan value assigned to the control.")]
        [DefaultValue(typeof(TimeSpan), "100:00:00")]
        public TimeSpan MaxValue
        {
            get
            {
                return this.TimeSpanPickerElement.MaxValue;
            }
            set
            {
                this.TimeSpanPickerElement.MaxValue = value;
            }
        }


        /// <summary>
        /// Gets or sets the format string.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Gets or sets the format string.")]
        [DefaultValue("dd:hh:mm:ss.fff")]
        public string Format
        {
            get
            {
                return this.TimeSpanPickerElement.Format;
            }
            set
            {
                this.TimeSpanPickerElement.Format = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Hidden from the designer, browsing and serialization;
                // MaskEditBoxElement_TextChanged reads this property to detect real text changes.
                base.Text = value;
            }
        }


        /// <summary>
        /// Gets or sets a value indicating whether the spin buttons will be shown.
        /// </summary>
        [Category("Behavior")]
        [Browsable(true)]
        [Description("Gets or sets a value indicating whether the spin buttons will be shown.")]
        [DefaultValue(false)]
        public bool ShowSpinButtons
        {
            get
            {
                return this.TimeSpanPickerElement.ShowSpinButtons;
            }
            set
            {
                this.TimeSpanPickerElement.ShowSpinButtons = value;
            }
        }

        #endregion Properties

        #region Overrides

        protected override void ProcessAutoSizeChanged(bool value)
        {
            // With AutoSize on, the root stretches only horizontally so its height follows the
            // content; with it off, the root fills the control both ways. Either mode is then
            // saved as the root's default stretch mode.
            if (value)
            {
                this.RootElement.StretchHorizontally = true;
                this.RootElement.StretchVertically = false;
            }
            else
            {
                this.RootElement.StretchHorizontally = true;
                this.RootElement.StretchVertically = true;
            }
            this.RootElement.SaveCurrentStretchModeAsDefault();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The inner text box item is re-measured at the new size only while the control is
            // visible; resizes while hidden skip this.
            if (this.Visible)
            {
                this.TimeSpanPickerElement.MaskedEditBox.TextBoxItem.InvalidateMeasure();
            }
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first; when the message id is 7, focus is then moved to the
            // hosted text box control, so typing goes to the editor and not to this container.
            base.WndProc(ref m);
            if (m.Msg == 7)
            {
                this.TimeSpanPickerElement.MaskedEditBox.TextBoxItem.HostedControl.Focus();
            }
        }

        #endregion

        #region Methods

        private bool ShouldSerializeCulture()
        {
            // The designer writes the culture only when it differs from the current culture and is
            // not the invariant culture that new CultureInfo("") creates.
            return !CultureInfo.CurrentCulture.Equals(this.Culture) && !this.Culture.Equals(new CultureInfo(""));
        }

        #endregion

        #region Theming

        protected override void SetBackColorThemeOverrides()
        {
            // Theme application is suspended on the element and its masked edit box while
            // overrides are set, so both pick them all up together on resume.
            this.TimeSpanPickerElement.SuspendApplyOfThemeSettings();
            this.TimeSpanPickerElement.MaskedEditBox.SuspendApplyOfThemeSettings();
            List<string> availableStates = this.TimeSpanPickerElement.GetAvailableVisualStates();
            // The empty string is added so the override also covers the element's default state,
            // not only its named visual states.
            availableStates.Add(string.Empty);

            foreach (string state in availableStates)
            {
                this.TimeSpanPickerElement.SetThemeValueOverride(VisualElement.BackColorProperty, this.BackColor, state);
                // Each state gets the color twice on each of the two elements: once directly and
                // once with the "TimePickerFill" or "TextBoxFill" argument.
                this.TimeSpanPickerElement.SetThemeValueOverride(VisualElement.BackColorProperty, this.BackColor, state, "TimePickerFill");
                this.TimeSpanPickerElement.MaskedEditBox.SetThemeValueOverride(VisualElement.BackColorProperty, this.BackColor, state);
                this.TimeSpanPickerElement.MaskedEditBox.SetThemeValueOverride(VisualElement.BackColorProperty, this.BackColor, state, "TextBoxFill");
            }

            this.TimeSpanPickerElement.ResumeApplyOfThemeSettings();
            this.TimeSpanPickerElement.MaskedEditBox.ResumeApplyOfThemeSettings();
        }

        protected override void ResetBackColorThemeOverrides()
        {
            this.TimeSpanPickerElement.SuspendApplyOfThemeSettings();
            this.TimeSpanPickerElement.MaskedEditBox.SuspendApplyOfThemeSettings();
            // Overrides are removed and the theme is reapplied to the whole element tree before
            // resuming, so theme colors take the place of the removed overrides.
            this.TimeSpanPickerElement.ResetThemeValueOverride(VisualElement.BackColorProperty);
            this.TimeSpanPickerElement.MaskedEditBox.ResetThemeValueOverride(VisualElement.BackColorProperty);
            this.TimeSpanPickerElement.ElementTree.ApplyThemeToElementTree();
            this.TimeSpanPickerElement.ResumeApplyOfThemeSettings();
            this.TimeSpanPickerElement.MaskedEditBox.ResumeApplyOfThemeSettings();
        }

        protected override void SetForeColorThemeOverrides()
        {
            // ForeColor is overridden only on the picker element; the masked edit box gets no
            // foreground override here.
            this.TimeSpanPickerElement.SuspendApplyOfThemeSettings();
            List<string> availableStates = this.TimeSpanPickerElement.GetAvailableVisualStates();
            availableStates.Add(string.Empty);

            foreach (string state in availableStates)
            {
                this.TimeSpanPickerElement.SetThemeValueOverride(VisualElement.ForeColorProperty, this.ForeColor, state);
            }

            this.TimeSpanPickerElement.ResumeApplyOfThemeSettings();
        }

        protected override void ResetForeColorThemeOverrides()
        {
            this.TimeSpanPickerElement.SuspendApplyOfThemeSettings();
            this.TimeSpanPickerElement.ResetThemeValueOverride(VisualElement.ForeColorProperty);
            this.TimeSpanPickerElement.ElementTree.ApplyThemeToElementTree();
            this.TimeSpanPickerElement.ResumeApplyOfThemeSettings();
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the editing value is about to be changed. Cancelable.
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the editing value is about to be changed. Cancelable.")]
        public event CancelEventHandler ValueChanging
        {
            // Subscriptions are passed on to the element, so this control keeps no handler list of
            // its own; every event below works the same way.
            add
            {
                this.TimeSpanPickerElement.ValueChanging += value;
            }
            remove
            {
                this.TimeSpanPickerElement.ValueChanging -= value;
            }
        }


        /// <summary>
        /// Occurs when the editing value has been changed
        /// </summary>
        [Category("Action")]
        [Description("Occurs when the editing value has been changed")]
        public event EventHandler ValueChanged
        {
            add
            {
                this.TimeSpanPickerElement.ValueChanged += value;
            }
            remove
            {
                this.TimeSpanPickerElement.ValueChanged -= value;
            }
        }


        /// <summary>
        /// Occurs when the RadItem has focus and the user presses a key
        /// </summary>
        [Category("Key")]
        [Description("Occurs when the RadItem has focus and the user presses a key down")]
        public new event KeyEventHandler KeyDown
        {
            // Declared with new, so it replaces Control.KeyDown only when accessed through a
            // RadTimeSpanPicker reference; code that subscribes through a Control reference
            // reaches the base event instead. KeyPress and KeyUp behave the same.
            add
            {
                this.TimeSpanPickerElement.KeyDown += value;
            }
            remove
            {
                this.TimeSpanPickerElement.KeyDown -= value;
            }
        }

        /// <summary>
        /// Occurs when the RadItem has focus and the user presses a key
        /// </summary>
        [Category("Key")]
        [Description("Occurs when the RadItem has focus and the user presses a key")]
        public new event KeyPressEventHandler KeyPress
        {
            add
            {
                this.TimeSpanPickerElement.KeyPress += value;
            }
            remove
            {
                this.TimeSpanPickerElement.KeyPress -= value;
            }
        }

        /// <summary>
        /// Occurs when the RadItem has focus and the user releases
        /// a pressed key
        /// </summary>
        [Category("Key")]
        [Description("Occurs when the RadItem has focus and the user releases the pressed key up")]
        public new event KeyEventHandler KeyUp
        {
            add
            {
                this.TimeSpanPickerElement.KeyUp += value;
            }
            remove
            {
                this.TimeSpanPickerElement.KeyUp -= value;
            }
        }

        /// <summary>
        /// PopupOpening takes a CancelEventHandler, and its handlers, like those of the other popup
        /// events, are stored on the element.
        /// </summary>
        public event CancelEventHandler PopupOpening
        {
            add
            {
                this.TimeSpanPickerElement.PopupOpening += value;
            }
            remove
            {
                this.TimeSpanPickerElement.PopupOpening -= value;
            }
        }

        public event EventHandler PopupOpened
        {
            add
            {
                this.TimeSpanPickerElement.PopupOpened += value;
            }
            remove
            {
                this.TimeSpanPickerElement.PopupOpened -= value;
            }
        }

        public event RadPopupClosingEventHandler PopupClosing
        {
            add
            {
                this.TimeSpanPickerElement.PopupClosing += value;
            }
            remove
            {
                this.TimeSpanPickerElement.PopupClosing -= value;
            }
        }

        public event RadPopupClosedEventHandler PopupClosed
        {
            add
            {
                this.TimeSpanPickerElement.PopupClosed += value;
            }
            remove
            {
                this.TimeSpanPickerElement.PopupClosed -= value;
            }
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            // Only RightToLeft.Yes turns right-to-left on for the element; any other value maps to
            // false.
            this.TimeSpanPickerElement.RightToLeft = this.RightToLeft == System.Windows.Forms.RightToLeft.Yes;
        }

        #endregion

        /// <summary>
        /// Re-raises the inner text box item's focus changes as this control's GotFocus and
        /// LostFocus.
        /// </summary>
        void TextBoxItem_GotFocus(object sender, EventArgs e)
        {
            this.OnGotFocus(e);
        }

        void TextBoxItem_LostFocus(object sender, EventArgs e)
        {
            this.OnLostFocus(e);
        }

        void MaskEditBoxElement_TextChanged(object sender, EventArgs e)
        {
            // TextChanged is raised only when Text differs from the last reported text; for
            // example, two element notifications that both leave the text "01:00" raise it once.
            // oldText is updated after the handlers have run.
            if (this.Text != oldText)
            {
                this.OnTextChanged(e);
                oldText = this.Text;
            }
        }
    }
}
