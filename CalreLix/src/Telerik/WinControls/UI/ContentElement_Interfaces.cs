/*
 * Contracts for the time span picker: an owner that exposes value, culture, format and a way to
 * close its popup; a content element that holds components and the current, minimum and maximum
 * TimeSpan; components with a numeric range and step that build their visual element; and an
 * optional mouse interface through which a popup forwards raw mouse input.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public interface ITimeSpanPickerContentElementOwner
    {
        MaskTimeSpanProvider TimeSpanProvider { get; }

        object Value { get; set; }
        CultureInfo Culture { get; set; }

        string Format { get; set; }

        void CloseOwnerPopup();
    }

    public delegate void TimeSpanPickerComponentCreatedEventHandler(object sender, TimeSpanPickerComponentCreatedEventArgs e);

    public interface ITimeSpanPickerContentElement
    {
        event TimeSpanPickerComponentCreatedEventHandler ComponentCreated;
        event EventHandler ComponentsCreated;

        RadItemOwnerCollection Components { get; }

        TimeSpan Value { get; set; }
        TimeSpan MinValue { get; set; }
        TimeSpan MaxValue { get; set; }

        bool ReadOnly { get; set; }

        Size GetDesiredSize(bool invalidate);
        void SetValue(TimeSpan value);
        void SetSelected(TimeSpan? value);

        void ClearSelection();

        void UpdateOwnerValue();

        void PrepareContent();

        void UpdateLocalization();
    }

    public interface ITimeSpanPickerComponent
    {
        double Minimum { get; set; }
        double Maximum { get; set; }
        double Step { get; set; }

        ITimeSpanPickerContentElement Owner { get; }
        BaseTimeSpanPickerUIComponent TimeSpanPickerUIComponent { get; }

        BaseTimeSpanPickerUIComponent CreateVisualElement();

        void SetValue(TimeSpan value);

        long GetValueInTicks();

        void UpdateLocalization();
    }

    public interface ITimeSpanPickerComponentMouse
    {
        void CallOnMouseDown(MouseEventArgs e);
        void CallOnMouseUp(MouseEventArgs e);
        void CallOnMouseMove(MouseEventArgs e);
        /// <summary>
        /// RadTimeSpanPickerPopup returns this result directly from its OnMouseWheel override and
        /// skips its base wheel handling whenever the content implements this interface.
        /// </summary>
        bool CallOnMouseWheel(MouseEventArgs e);
    }
}
