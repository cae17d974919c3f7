/*
 * Holds the page layout, font, permission and document-information options for a PDF export in the
 * nested PDF class. Its fields start with defaults and change only through plain property setters.
 * None of the setters validates a value or relates it to another, so a width smaller than the two
 * side margins, or a negative margin, is stored as given. Keywords are created on demand: either
 * reading Keywords or calling AddKeyword builds the collection once, and both then work on that
 * same instance.
 */
using System.Collections.Specialized;

namespace Telerik.WinControls.UI.Export
{  
    /// <summary>
    /// Has no members of its own besides the constructor; the options live in the nested PDF type,
    /// which callers instantiate separately as ExportSettings.PDF.
    /// </summary>
    public class ExportSettings
    {

        #region Constructor.

        public ExportSettings()
        {

        }
        #endregion

        #region PDF Settings

        /// <summary>
        /// Each instance starts as an A4 portrait page with 10 mm side margins and embedded fonts,
        /// with printing allowed and adding, copying and modifying denied.
        /// </summary>
        public class PDF
        {
            #region Fields

            /// <summary>
            /// 210 by 297 mm is the ISO A4 sheet in portrait orientation; swapping the two values
            /// gives landscape.
            /// </summary>
            int _pageWidth = 210;
            int _pageHeight = 297;
            /// <summary>
            /// Only the left and right margins default to 10 mm; the top, bottom, header and footer
            /// margins below start at 0.
            /// </summary>
            int _pageLeftMargin = 10;
            int _pageRightMargin = 10;
            int _pageTopMargin = 0;
            int _pageBottomMargin = 0;
            int _pageHeaderMargin = 0;
            int _pageFooterMargin = 0;
            /// <summary>
            /// Fonts are embedded unless FontType is set to another value.
            /// </summary>
            Apoc.Render.Pdf.FontType _pdfFontType = Apoc.Render.Pdf.FontType.Embed;
            /// <summary>
            /// Of the four permission flags, only printing starts enabled.
            /// </summary>
            bool _pdfEnablePrinting = true;
            bool _pdfEnableAdd = false;
            bool _pdfEnableCopy = false;
            bool _pdfEnableModify = false;
            /// <summary>
            /// The document information strings stay null until set; the class supplies no fallback
            /// text.
            /// </summary>
            string _pdfAuthor = null;
            string _pdfTitle = null;
            string _pdfSubject = null;
            string _pdfCreator = null;
            string _pdfProducer = null;
            /// <summary>
            /// Left null so that no collection is allocated until keywords are read or added.
            /// </summary>
            StringCollection _pdfKeywords = null;

            #endregion

            #region Properties
            /// <summary>
            /// Gets or sets the Page Width in mm
            /// </summary>
            public int PageWidth
            {
                get
                {
                    return this._pageWidth;
                }
                set
                {
                    // Stored as given, with no check against zero, PageHeight or the margins.
                    this._pageWidth = value;
                }
            }
            /// <summary>
            /// Gets or sets the Page Height in mm
            /// </summary>
            public int PageHeight
            {
                get
                {
                    return this._pageHeight;
                }
                set
                {
                    this._pageHeight = value;
                }
            }
            /// <summary>
            /// Gets or sets the Page Top Margin in mm
            /// </summary>
            public int PageTopMargin
            {
                get
                {
                    return this._pageTopMargin;
                }
                set
                {
                    this._pageTopMargin = value;
                }
            }
            /// <summary>
            /// Gets or sets the Page Bottom Margin in mm
            /// </summary>
            public int PageBottomMargin
            {
                get
                {
                    return this._pageBottomMargin;
                }
                set
                {
                    this._pageBottomMargin = value;
                }
            }
            /// <summary>
            /// Gets or sets the Page Left Margin in mm
            /// </summary>
            public int PageLeftMargin
            {
                get
                {
                    return this._pageLeftMargin;
                }
                set
                {
                    // Margins are independent of the page size here, so left plus right may exceed
                    // PageWidth without error.
                    this._pageLeftMargin = value;
                }
            }
            /// <summary>
            /// Gets or sets the Page Right Margin in mm
            /// </summary>
            public int PageRightMargin
            {
                get
                {
                    return this._pageRightMargin;
                }
                set
                {
                    this._pageRightMargin = value;
                }
            }
            /// <summary>
            /// Gets or sets the Page Header Margin in mm
            /// </summary>
            public int PageHeaderMargin
            {
                get
                {
                    return this._pageHeaderMargin;
                }
                set
                {
                    this._pageHeaderMargin = value;
                }
            }
            /// <summary>
            /// Gets or sets the Page Footer Margin in mm
            /// </summary>
            public int PageFooterMargin
            {
                // Header and footer margins also default to 0 and are not checked against the top
                // and bottom margins.
                get
                {
                    return this._pageFooterMargin;
                }
                set
                {
                    this._pageFooterMargin = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF FontType
            /// </summary>
            public Apoc.Render.Pdf.FontType FontType
            {
                get
                {
                    return this._pdfFontType;
                }
                // Any FontType value is accepted; nothing else in the class changes with it.
                set
                {
                    this._pdfFontType = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF EnableAdd
            /// </summary>
            public bool EnableAdd
            {
                get
                {
                    return this._pdfEnableAdd;
                }
                set
                {
                    this._pdfEnableAdd = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF EnableCopy.
            /// </summary>
            public bool EnableCopy
            {
                get
                {
                    return this._pdfEnableCopy;
                }
                set
                {
                    this._pdfEnableCopy = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF EnableModify.
            /// </summary>
            public bool EnableModify
            {
                get
                {
                    return this._pdfEnableModify;
                }
                set
                {
                    this._pdfEnableModify = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF EnablePrinting.
            /// </summary>
            public bool EnablePrinting
            {
                get
                {
                    return this._pdfEnablePrinting;
                }
                set
                {
                    // Each permission flag is independent; enabling printing does not change the
                    // add, copy or modify flags.
                    this._pdfEnablePrinting = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF Author
            /// </summary>
            public string Author
            {
                get
                {
                    return this._pdfAuthor;
                }
                set
                {
                    // A null or empty author is stored as is, the same as for the other document
                    // information strings.
                    this._pdfAuthor = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF Title
            /// </summary>
            public string Title
            {
                get
                {
                    return this._pdfTitle;
                }
                set
                {
                    this._pdfTitle = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF Subject
            /// </summary>
            public string Subject
            {
                get
                {
                    return this._pdfSubject;
                }
                set
                {
                    this._pdfSubject = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF Creator
            /// </summary>
            public string Creator
            {
                get
                {
                    return this._pdfCreator;
                }
                set
                {
                    this._pdfCreator = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF Producer
            /// </summary>
            public string Producer
            {
                get
                {
                    return this._pdfProducer;
                }
                set
                {
                    this._pdfProducer = value;
                }
            }
            /// <summary>
            /// Gets/Sets PDF Keywords
            /// </summary>
            public System.Collections.Specialized.StringCollection Keywords
            {
                // Read-only property: callers cannot replace the collection, only add to or remove
                // from the one returned.
                get
                {
                    // The first read creates an empty StringCollection, so this getter never
                    // returns null.
                    if (this._pdfKeywords == null)
                    {
                        this._pdfKeywords = new StringCollection();
                    }

                    return this._pdfKeywords;
                }
            }
            /// <summary>
            /// Adds a new keyword to collection
            /// </summary>
            /// <param name="keyword"></param>
            public void AddKeyword(string keyword)
            {
                // Same lazy creation as the Keywords getter, so keywords may be added before
                // Keywords is ever read, and they will appear there.
                if (this._pdfKeywords == null)
                {
                    this._pdfKeywords = new StringCollection();
                }

                // StringCollection keeps duplicates and null entries, so adding the same keyword
                // twice stores it twice.
                this._pdfKeywords.Add(keyword);
            }
            #endregion
        }

        #endregion

    }
}
