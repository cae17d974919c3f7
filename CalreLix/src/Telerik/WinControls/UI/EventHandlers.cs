/*
 * Declares the four chat message positions and the delegate types for chat toolbar, card, item
 * element, send message, suggested action and time separator events, each taking a sender and its
 * typed event args.
 */
using System;

namespace Telerik.WinControls.UI
{
    #region Chat Enums

    public enum ChatMessageType
    { First, Middle, Last, Single };
    #endregion



    #region Delegates

    public delegate void ToolbarActionEventHandler(object sender, ToolbarActionEventArgs e);
    public delegate void CardActionEventHandler(object sender, CardActionEventArgs e);
    public delegate void ChatItemElementEventHandler(object sender, ChatItemElementEventArgs e);
    public delegate void SendMessageEventHandler(object sender, SendMessageEventArgs e);
    public delegate void SuggestedActionEventHandler(object sender, SuggestedActionEventArgs e);
    public delegate void TimeSeparatorEventHandler(object sender, TimeSeparatorEventArgs e);
    #endregion


}
