/*
 * Text box element whose layout is a dock panel holding a left button stack, a right button stack
 * and the text box item. CreateChildElements builds the panels and the two item collections bound
 * to them, and the constructor then moves the text box item into the dock panel. One shared
 * handler watches both stacks: it wires inserted items so that a click, or a toggle switch value
 * change, is raised again as ItemClicked, and it reapplies the spacing. Hiding the text box
 * removes it from the dock panel and lets the right-hand buttons stretch to fill the width.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Layouts;
using System.ComponentModel;

namespace Telerik.WinControls.UI
{
    public class RadButtonTextBoxElement : RadTextBoxElement
    {

        StrechedHorizontalStackLayoutPanel buttonsStackLeft;
        StrechedHorizontalStackLayoutPanel buttonsStackRight;

        RadItemOwnerCollection buttonsRight;
        RadItemOwnerCollection buttonsLeft;

        /// <summary>
        /// Replaces the base ButtonsStack as this element's layout child and holds both stacks
        /// plus, while shown, the text box item.
        /// </summary>
        DockLayoutPanel dockPanel;

        bool showTextBox = true;
        int defaultElementSpacing = 2;

        /// <summary>
        /// dockPanel is assigned only in CreateChildElements, so that method must have run before
        /// this body or the next line throws NullReferenceException; the text box item ends up
        /// after both stacks.
        /// </summary>
        public RadButtonTextBoxElement()
        {
            this.Children.Remove(this.TextBoxItem);
            this.dockPanel.Children.Add(this.TextBoxItem);
        }

        [Description("Gets or set the default space between the elements. ")]
        public int DefaultElementSpacing
        {
            get
            {
                return defaultElementSpacing;
            }
            set
            {
                defaultElementSpacing = value;
                this.SetSpacing();
            }
        }


        [Description("Returns the collection of buttons that appears on the right side of the text.")]
        public RadItemOwnerCollection RightButtonItems
        {
            get 
            { 
                return buttonsRight;
            }
        }


        [Description("Returns the collection of buttons that appears on the left side of the text.")]
        public RadItemOwnerCollection LeftButtonItems
        {
            get 
            {
                return buttonsLeft;
            }
        }


        [Description("Returns the panel that contain the elements on the left.")]
        public StackLayoutPanel ButtonsStackLeft
        {
            get
            {
                return buttonsStackLeft;
            }
        }


        [Description("Returns the panel that contain the elements on the right.")]
        public StackLayoutPanel ButtonStackRight
        {
            get
            {
                return buttonsStackRight;
            }
        }

        [Description("Shows/hides the inner text box.")]
        public bool ShowTextBox
        {
            get
            {
                return this.showTextBox;
            }
            set
            {
                // The early return keeps a repeated value from adding or removing the text box
                // item twice.
                if (value == this.showTextBox)
                {
                    return;
                }

                this.showTextBox = value;

                // Showing turns stretching off so the buttons keep their desired widths; hiding
                // turns it on so the right-hand buttons split the space the text box left.
                if (value && !dockPanel.Children.Contains(this.TextBoxItem))
                {
                    buttonsStackRight.StrechAllItems = false;
                    dockPanel.Children.Add(this.TextBoxItem);
                }
                else
                {
                    buttonsStackRight.StrechAllItems = true;
                    dockPanel.Children.Remove(this.TextBoxItem);
                }
            }
        }


        /// <summary>
        /// Only the left margin changes; with spacing 2, a margin of (0, 1, 3, 1) becomes (2, 1, 3,
        /// 1).
        /// </summary>
        private void SetSpacing()
        {
            foreach (RadElement item in this.buttonsLeft)
            {
                item.Margin = new Padding(defaultElementSpacing, item.Margin.Top, item.Margin.Right, item.Margin.Bottom);
            }

            foreach (RadElement item in this.buttonsRight)
            {
                item.Margin = new Padding(defaultElementSpacing, item.Margin.Top, item.Margin.Right, item.Margin.Bottom);
            }
        }


        /// <summary>
        /// The base ButtonsStack is taken out of the tree and replaced by dockPanel; both stacks
        /// are docked before dockPanel joins this element.
        /// </summary>
        protected override void CreateChildElements()
        {
            base.CreateChildElements();
            this.Children.Remove(this.ButtonsStack);
            this.dockPanel = new DockLayoutPanel();

            this.buttonsStackLeft = new StrechedHorizontalStackLayoutPanel();
            this.buttonsStackRight = new StrechedHorizontalStackLayoutPanel();


            // Both stacks use the same handler, so left and right items are wired identically.
            this.buttonsStackLeft.ChildrenChanged += new ChildrenChangedEventHandler(ButtonsStackLeft_ChildrenChanged);
            this.buttonsStackRight.ChildrenChanged += new ChildrenChangedEventHandler(ButtonsStackLeft_ChildrenChanged);

            this.dockPanel.Children.Add(buttonsStackLeft);
            this.dockPanel.Children.Add(buttonsStackRight);

            DockLayoutPanel.SetDock(buttonsStackLeft, Dock.Left);
            DockLayoutPanel.SetDock(buttonsStackRight, Dock.Right);

            this.Children.Add(dockPanel);

            // Each collection owns its stack, so adding an item to the collection inserts it into
            // that stack and raises ChildrenChanged.
            buttonsRight = new RadItemOwnerCollection(buttonsStackRight);
            buttonsLeft = new RadItemOwnerCollection(buttonsStackLeft);

            //The button types that can be added
            buttonsRight.DefaultType = typeof(RadButtonElement);
            buttonsLeft.DefaultType = typeof(RadButtonElement);

            // Both collections share this one array instance.
            Type[] buttonTypes = new Type[] {   typeof(RadButtonElement),
                                                typeof(RadToggleButtonElement),
                                                typeof(RadRepeatButtonElement),
                                                typeof(RadCheckBoxElement),
                                                typeof(RadImageButtonElement),
                                                typeof(RadRadioButtonElement),
                                                typeof(RadDropDownButtonElement),
                                                typeof(RadSplitButtonElement),
                                                typeof(CommandBarSeparator),
                                                typeof(RadToggleSwitchElement)};

            buttonsRight.ItemTypes = buttonTypes;
            buttonsLeft.ItemTypes = buttonTypes;
        }

        /// <summary>
        /// Reporting RadTextBoxElement lets theme styles written for the plain text box element
        /// apply here.
        /// </summary>
        protected override Type ThemeEffectiveType
        {
            get
            {
                return typeof(RadTextBoxElement);
            }
        }


        #region Event Handlers

        /// <summary>
        /// Runs for both stacks on any child change.
        /// </summary>
        void ButtonsStackLeft_ChildrenChanged(object sender, ChildrenChangedEventArgs e)
        {
            // Separators only get designer drag and drop disabled and are never wired to
            // ItemClicked, whatever the operation.
            if (e.Child is CommandBarSeparator)
            {
                ((RadItem)e.Child).DesignTimeAllowDrag = false;
                ((RadItem)e.Child).DesignTimeAllowDrop = false;
                return;
            }

            // Toggle switches report through ValueChanged, all other items through Click, so one
            // item is never subscribed twice.
            if (e.ChangeOperation == ItemsChangeOperation.Inserted)
            {
                ((RadItem)e.Child).DesignTimeAllowDrag = false;
                ((RadItem)e.Child).DesignTimeAllowDrop = false;
                if (e.Child is RadToggleSwitchElement)
                {
                    RadToggleSwitchElement toggleSwitch = e.Child as RadToggleSwitchElement;
                    toggleSwitch.ValueChanged += new EventHandler(ToggleSwitch_ValueChanged);
                }
                else
                {
                    e.Child.Click += new EventHandler(Child_Click);
                }

                // Spacing is reapplied on insert only; removal leaves the remaining margins as
                // they were.
                this.SetSpacing();
            }

            // A new delegate with the same target and method compares equal, so this unsubscribe
            // removes the handler added on insert.
            if (e.ChangeOperation == ItemsChangeOperation.Removed)
            {
                if (e.Child is RadToggleSwitchElement)
                {
                    RadToggleSwitchElement toggleSwitch = e.Child as RadToggleSwitchElement;
                    toggleSwitch.ValueChanged -= new EventHandler(ToggleSwitch_ValueChanged);
                }
                else
                {
                    e.Child.Click -= new EventHandler(Child_Click);
                }
            }
        }

        /// <summary>
        /// A toggle switch value change is raised as ItemClicked with the switch as sender.
        /// </summary>
        void ToggleSwitch_ValueChanged(object sender, EventArgs e)
        {
            this.OnItemClicked(sender, e);
        }

        void Child_Click(object sender, EventArgs e)
        {
            this.OnItemClicked(sender, e);
        }

        [Description("Fires when an item is clicked.")]
        public event EventHandler ItemClicked;

        /// <summary>
        /// The sender passed on is the item that was clicked, not this element.
        /// </summary>
        protected virtual void OnItemClicked(object sender, EventArgs e)
        {
            if (this.ItemClicked != null)
            {
                this.ItemClicked(sender, e);
            }
        }

        #endregion
    }

    /// <summary>
    /// Horizontal stack panel that can share its full width equally among its children instead of
    /// using their desired widths.
    /// </summary>
    internal class StrechedHorizontalStackLayoutPanel : StackLayoutPanel
    {
        bool strechAllItems;

        public bool StrechAllItems
        {
            get
            {
                return this.strechAllItems;
            }
            set
            {
                this.strechAllItems = value;
            }
        }

        protected override SizeF ArrangeOverride(SizeF arrangeSize)
        {
            // Stretching applies only while the children's desired widths sum to less than the
            // available width; otherwise the base stack layout is used.
            if (this.StrechAllItems)
            {
                float totalUnstretcheWidth = 0;
                for (int i = 0; i < this.Children.Count; i++)
                {
                    totalUnstretcheWidth += this.Children[i].DesiredSize.Width;
                }

                // Three children desiring 20 each total 60; with width 150 each gets 50, placed at
                // x 0, 50 and 100. With no children the loop never runs and the full size is
                // returned.
                if (totalUnstretcheWidth < arrangeSize.Width)
                {
                    float stretchedWidth = arrangeSize.Width / this.Children.Count;
                    for (int i = 0; i < this.Children.Count; i++)
                    {
                        RadElement child = this.Children[i];
                        child.Arrange(new RectangleF(i * stretchedWidth, 0, stretchedWidth, arrangeSize.Height));
                    }
                    return arrangeSize;
                }
            }

            return base.ArrangeOverride(arrangeSize);
        }
    }
}
