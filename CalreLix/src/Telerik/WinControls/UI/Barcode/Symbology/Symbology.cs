/*
 * Declares the contract for barcode symbologies, which draw themselves through an IElementFactory
 * into given bounds and report property changes, plus enums for encoding modes, text submodes, MSI
 * check schemes, code modes, error correction levels and FNC1 placement.
 */
using Telerik.Reporting;
using Telerik.Reporting.Barcodes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Barcode;

namespace Telerik.WinControls.UI.Barcode.Symbology
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public interface ISymbology : INotifyPropertyChanged
    {
        void CreateElements(IElementFactory factory, Rectangle bounds);
    }

    public enum EncodingMode
    {
        Auto,
        Byte,
        Text,
        Numeric
    }

    public enum TextSubMode
    {
        Upper,
        Lower,
        Mixed,
        Punctuation
    }

    public enum CheckMSI
    {
        Modulo10,
        Modulo11,
        Modulo1010,
        Modulo1110
    }

    public enum CodeMode
    {
        Byte,
        Numeric,
        Alphanumeric,
        Kanji
    }

    public enum ErrorCorrectionLevel
    {
        /// <summary>
        /// Levels are numbered explicitly, so casting to int gives 1 for L up to 4 for H.
        /// </summary>
        L = 1,
        M = 2,
        Q = 3,
        H = 4
    }

    public enum FNC1Mode
    {
        None,
        FirstPosition,
        SecondPosition
    }
}
