/*
 * Builds and drives the popup content of a time span picker: one component per day, hour, minute,
 * second or millisecond part of the owner's mask, laid out side by side above a footer with a
 * close button. PrepareContent must run before use, because it copies the owner provider's range
 * and rebuilds the components when the owner's format changes. SetValue and SetSelected push a
 * TimeSpan into every component, while UpdateOwnerValue sums the components' ticks back into the
 * provider's Value. Mouse input goes to the component under the pointer, and ComponentCreated lets
 * handlers adjust or replace each new component.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls.Design;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Localization;
using Telerik.WinControls.Paint;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.RenderHelpers;
using Telerik.WinControls.UI.Localization;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Represents the content element of the RadTimeSpanPicker
    /// </summary>
    public class RadTimeSpanPickerContentElement : LightVisualElement, ITimeSpanPickerContentElement, ITimeSpanPickerComponentMouse
    {
        /// <summary>
        /// Supplies format, mask parts, steps, range and culture through its TimeSpanProvider and
        /// receives chosen values; set once in the constructor.
        /// </summary>
        private ITimeSpanPickerContentElementOwner owner;
        private RadItemOwnerCollection components;
        private StackLayoutElement mainStack;
        private StackLayoutElement componentsStack;
        private TimeSpanPickerDoneButtonElement buttonPanel;
        private int buttonHeight = 35;
        private TimeSpan value;
        private TimeSpan minValue;
        private TimeSpan maxValue;
        /// <summary>
        /// Format that the current components were built from; PrepareContent compares it with the
        /// owner's format to decide whether to rebuild.
        /// </summary>
        private string format = string.Empty;
        /// <summary>
        /// When true, the Value setter ignores assignments and SetValueAndClose(TimeSpan?) only
        /// closes the popup.
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Initializes a new instance of the RadTimeSpanPickerContentElement class.
        /// </summary>
        public RadTimeSpanPickerContentElement(ITimeSpanPickerContentElementOwner owner)
        {
            this.owner = owner;
        }

        protected override void InitializeFields()
        {
            base.InitializeFields();
            // Starts with a range of zero to 100 days; PrepareContent replaces both bounds with
            // the owner provider's range.
            this.MinValue = TimeSpan.Zero;
            this.MaxValue = TimeSpan.FromDays(100);
        }

        #region Subelements

        protected override void CreateChildElements()
        {
            base.CreateChildElements();

            // mainStack stacks componentsStack above the footer button panel, and componentsStack
            // places the components horizontally.
            this.buttonPanel = new TimeSpanPickerDoneButtonElement(this);

            this.componentsStack = new StackLayoutElement();
            this.componentsStack.Class = "TimePickerClockAndTablesStack";
            this.componentsStack.FitInAvailableSize = true;
            this.componentsStack.StretchHorizontally = true;
            this.componentsStack.StretchVertically = true;
            this.componentsStack.Orientation = Orientation.Horizontal;

            this.mainStack = new StackLayoutElement();
            this.mainStack.Class = "TimePickerClockAndTablesStack";
            this.mainStack.FitInAvailableSize = true;
            this.mainStack.StretchVertically = true;
            this.mainStack.StretchHorizontally = true;
            this.mainStack.Orientation = Orientation.Vertical;
            this.mainStack.Children.Add(this.componentsStack);
            this.mainStack.Children.Add(this.buttonPanel);
            this.Children.Add(this.mainStack);

            // Bound to componentsStack, so each component added through Components is placed in
            // that horizontal stack.
            this.components = new RadItemOwnerCollection(this.componentsStack);
        }

        #endregion

        protected override Type ThemeEffectiveType
        {
            get
            {
                // The theme styles this element as RadTimePickerContentElement, so it shares that
                // element's settings.
                return typeof(RadTimePickerContentElement);
            }
        }

        /// <summary>
        /// Gets the collection containing the items compoising the picker.
        /// </summary>
        public RadItemOwnerCollection Components
        {
            get
            {
                return this.components;
            }
        }

        /// <summary>
        /// Gets or sets the height of the footer element
        /// </summary>
        public int ButtonPanelHeight
        {
            get
            {
                return this.buttonHeight;
            }
            set
            {
                this.buttonHeight = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the contents of the TextBox control can be changed.
        /// </summary>
        public virtual bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {                
                this.readOnly = value;
            }
        }

        public TimeSpanPickerDoneButtonElement FooterPanel
        {
            get
            {
                return this.buttonPanel;
            }
        }

        internal ITimeSpanPickerContentElementOwner Owner
        {
            get
            {
                return this.owner;
            }
        }

        public TimeSpan Value
        {
            get
            {
                return this.value;
            }
            set
            {
                // Read-only content drops the assignment, leaving both the field and the owner's
                // value unchanged. Otherwise the value is stored and pushed to the owner; the
                // components are not updated here.
                if (readOnly)
                {
                    return;
                }

                this.value = value;
                this.Owner.Value = value;

                var culture = this.Owner.Culture;
            }
        }

        public TimeSpan MinValue
        {
            get
            {
                return this.minValue;
            }
            set
            {
                this.minValue = value;
            }
        }

        public TimeSpan MaxValue
        {
            get
            {
                return this.maxValue;
            }
            set
            {
                this.maxValue = value;
            }
        }

        /// <summary>
        /// Clears the selection in current date component.
        /// </summary>
        public virtual void ClearSelection()
        {
            foreach (ITimeSpanPickerComponent component in this.Components)
            {
                // Clearing sets every component to MinValue rather than to an empty state.
                component.SetValue(this.MinValue);
            }
        }

        /// <summary>
        /// Sets the current selected date as value of the content element and closes the popup.
        /// </summary>
        public virtual void SetValueAndClose()
        {
            // Assigns nothing and only asks the owner to close its popup.
            this.Owner.CloseOwnerPopup();
        }

        /// <summary>
        /// Sets passed TimeSpan value as value of the content element and closes the popup.
        /// </summary>
        public virtual void SetValueAndClose(TimeSpan? value)
        {
            // Read-only content closes without assigning; otherwise the owner receives the value,
            // which may be null, before the popup closes.
            if (readOnly)
            {
                this.Owner.CloseOwnerPopup();
                return;
            }
            this.Owner.Value = value;
            this.Owner.CloseOwnerPopup();
        }

        #region Spcialized Events

        private TimeSpanPickerComponentCreatedEventHandler componentCreated;
        public event TimeSpanPickerComponentCreatedEventHandler ComponentCreated
        {
            add
            {
                // The new delegate is composed from a snapshot and swapped in only if the field
                // still holds that snapshot; if another thread changed it in between, the loop
                // retries with the value it found. Remove and ComponentsCreated use the same
                // lock-free pattern.
                TimeSpanPickerComponentCreatedEventHandler current = this.componentCreated;
                while (true)
                {
                    TimeSpanPickerComponentCreatedEventHandler initial = current;
                    TimeSpanPickerComponentCreatedEventHandler composed = initial + value;
                    current = Interlocked.CompareExchange(ref componentCreated, composed, initial);

                    if ((object)current == (object)initial)
                    {
                        break;
                    }
                }
            }
            remove
            {
                TimeSpanPickerComponentCreatedEventHandler current = this.componentCreated;
                while (true)
                {
                    TimeSpanPickerComponentCreatedEventHandler initial = current;
                    TimeSpanPickerComponentCreatedEventHandler composed = initial - value;
                    current = Interlocked.CompareExchange(ref componentCreated, composed, initial);

                    if ((object)current == (object)initial)
                    {
                        break;
                    }
                }
            }
        }

        public void OnComponentCreated(TimeSpanPickerComponentCreatedEventArgs args)
        {
            // Handlers get the args object and may replace args.Component; CreateTimeSpanComponent
            // reads it back after this call.
            if (this.componentCreated != null)
            {
                this.componentCreated(this, args);
            }
        }

        private EventHandler componentsCreated;
        public event EventHandler ComponentsCreated
        {
            add
            {
                EventHandler current = this.componentsCreated;
                while (true)
                {
                    EventHandler initial = current;
                    EventHandler composed = initial + value;
                    current = Interlocked.CompareExchange(ref componentsCreated, composed, initial);

                    if ((object)current == (object)initial)
                    {
                        break;
                    }
                }
            }
            remove
            {
                EventHandler current = this.componentsCreated;
                while (true)
                {
                    EventHandler initial = current;
                    EventHandler composed = initial - value;
                    current = Interlocked.CompareExchange(ref componentsCreated, composed, initial);

                    if ((object)current == (object)initial)
                    {
                        break;
                    }
                }
            }
        }

        public void OnComponentsCreated()
        {
            if (this.componentsCreated != null)
            {
                this.componentsCreated(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Mouse Method Wrappers

        public void CallOnMouseDown(MouseEventArgs e)
        {
            // The element tree is hit-tested at the pointer for a component, and the event goes to
            // its UI part; events outside any component are dropped. MouseUp and MouseMove route
            // the same way.
            ITimeSpanPickerComponent component = ElementTree.GetElementAtPoint<ITimeSpanPickerComponent>(e.Location);
            if (component != null)
            {
                component.TimeSpanPickerUIComponent.CallOnMouseDown(e);
            }
        }

        public void CallOnMouseUp(MouseEventArgs e)
        {
            ITimeSpanPickerComponent component = ElementTree.GetElementAtPoint<ITimeSpanPickerComponent>(e.Location);
            if (component != null)
            {
                component.TimeSpanPickerUIComponent.CallOnMouseUp(e);
            }
        }

        public void CallOnMouseMove(MouseEventArgs e)
        {
            ITimeSpanPickerComponent component = ElementTree.GetElementAtPoint<ITimeSpanPickerComponent>(e.Location);
            if (component != null)
            {
                component.TimeSpanPickerUIComponent.CallOnMouseMove(e);
            }
        }

        public bool CallOnMouseWheel(MouseEventArgs e)
        {
            ITimeSpanPickerComponent component = ElementTree.GetElementAtPoint<ITimeSpanPickerComponent>(e.Location);
            // Returns false when no component is under the pointer, otherwise whatever the
            // component's wheel handler reports.
            return component == null ? false : component.TimeSpanPickerUIComponent.CallOnMouseWheel(e);
        }

        #endregion

        public void UpdateOwnerValue()
        {
            // Sums the ticks every component reports; for example, 1 day (864,000,000,000 ticks)
            // plus 2 hours (72,000,000,000) gives 936,000,000,000, which FromTicks turns into
            // 1.02:00:00. The result goes to the provider's Value, not to Owner.Value.
            long ticks = 0;

            foreach (ITimeSpanPickerComponent component in this.Components)
            {
                ticks += component.GetValueInTicks();
            }

            this.Owner.TimeSpanProvider.Value = TimeSpan.FromTicks(ticks);
        }

        public Size GetDesiredSize(bool invalidate)
        {
            if (invalidate)
            {
                // On request, the cached measure is invalidated first so that changed components
                // are measured again.
                this.InvalidateMeasure(true);
            }

            // Measuring against infinite space gives the content's natural size, which ToSize
            // converts to whole pixels.
            this.Measure(new SizeF(Single.PositiveInfinity, Single.PositiveInfinity));
            return this.DesiredSize.ToSize();
        }

        public void SetValue(TimeSpan value)
        {
            // Every component receives the whole TimeSpan, not a part split out in advance.
            foreach (ITimeSpanPickerComponent component in this.Components)
            {
                component.SetValue(value);
            }
        }

        public void PrepareContent()
        {
          
                // The range is refreshed from the provider on every call, even when the existing
                // components are reused.
                this.MinValue = this.Owner.TimeSpanProvider.Minimum;
                this.MaxValue = this.Owner.TimeSpanProvider.Maximum;

                // Components are kept when the format is unchanged and some already exist, and
                // only their texts are relocalized. Otherwise all components are cleared and
                // rebuilt from the provider's mask parts, and each then builds its items source.
                if (this.Owner.Format == this.format && this.Components.Count > 0)
                {
                    this.UpdateLocalization();
                    return;
                }

                this.format = this.Owner.Format;
                this.Components.Clear();

                this.CreateComponents(this.Owner.TimeSpanProvider.MaskParts);

                foreach (ITimeSpanPickerComponent item in this.Components)
                {
                    item.TimeSpanPickerUIComponent.CreateItemsSource();
                }

                this.UpdateLocalization();
       
        }


        public void SetSelected(TimeSpan? timeSpan)
        {
            // A null selection resets every component to MinValue through ClearSelection.
            if (timeSpan == null)
            {
                this.ClearSelection();
                return;
            }

            this.SetValue((TimeSpan)timeSpan);
        }

        protected static int GetGroupLengthByMask(string mask)
        {
            // Returns the length of the leading run of the mask's first character: "hhh:mm" gives
            // 3, "m" gives 1, and an empty mask gives 0 without being indexed.
            for (int i = 1; i < mask.Length; i++)
            {
                if (mask[i] != mask[0])
                {
                    return i;
                }
            }

            return mask.Length;
        }

        public virtual void CreateComponents(IList<TimeSpanMaskPart> parts)
        {
            // Mask parts that yield no component are skipped; ComponentsCreated is raised once
            // after the loop, even when nothing was added.
            foreach (TimeSpanMaskPart maskPart in parts)
            {
                BaseTimeSpanPickerComponent component = CreateTimeSpanComponent(maskPart);

                if (component != null)
                {
                    this.Components.Add(component);
                }
            }

            this.OnComponentsCreated();
        }

        protected virtual BaseTimeSpanPickerComponent CreateTimeSpanComponent(TimeSpanMaskPart maskPart)
        {
            BaseTimeSpanPickerComponent component = null;

            // Only day, hour, minute, second and millisecond parts produce a component, and each
            // takes its step from the provider; ReadOnly, Character and any other part type give
            // null.
            switch (maskPart.Type)
            {
                case TimeSpanPartType.Day:
                    component = new DayTimeSpanPickerComponent(this);
                    component.Step = this.Owner.TimeSpanProvider.DaysStep;
                    break;
                case TimeSpanPartType.Hour:
                    component = new HourTimeSpanPickerComponent(this);
                    component.Step = Owner.TimeSpanProvider.HoursStep;
                    break;
                case TimeSpanPartType.Minute:
                    component = new MinuteTimeSpanPickerComponent(this);
                    component.Step = Owner.TimeSpanProvider.MinutesStep;
                    break;
                case TimeSpanPartType.Second:
                    component = new SecondTimeSpanPickerComponent(this);
                    component.Step = Owner.TimeSpanProvider.SecondsStep;
                    break;
                case TimeSpanPartType.Millisecond:
                    component = new MillisecondTimeSpanPickerComponent(this);
                    component.Step = this.Owner.TimeSpanProvider.MillisecondsStep;
                    break;
                case TimeSpanPartType.ReadOnly:
                    break;
                case TimeSpanPartType.Character:
                    break;
                default:
                    break;
            }

            if (component != null)
            {
                // The component's range comes from its mask part. ComponentCreated handlers may
                // hand back a different component or null, and CreateComponents skips a null.
                component.Minimum = maskPart.Minimum;
                component.Maximum = maskPart.Maximum;

                TimeSpanPickerComponentCreatedEventArgs args = new TimeSpanPickerComponentCreatedEventArgs(component);
                this.OnComponentCreated(args);
                component = args.Component;
            }

            return component;
        }

        public void UpdateLocalization()
        {
            // The close button text comes from the RadTimePickerLocalizationProvider string
            // "CloseButtonText", and each component then updates its own texts.
            this.FooterPanel.ButtonElement.Text = LocalizationProvider<RadTimePickerLocalizationProvider>.CurrentProvider.GetLocalizedString("CloseButtonText");

            foreach (ITimeSpanPickerComponent component in this.Components)
            {
                component.UpdateLocalization();                
            }
        }
    }
}
